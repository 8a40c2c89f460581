/*
 * Slides an emoticon panel in and out with one position tween and, each time the tween finishes,
 * swaps which of the smiley and close buttons is active.
 */
using UnityEngine;

public class Emoticons : MonoBehaviour
{
    public GameObject smileyBtn;
    public GameObject closeBtn;

    public TweenPosition posi;

    bool isShown = false;

    public void OpenEmoticons()
    {
        posi.PlayForward();
    }

    public void CloseEmoticons()
    {
        posi.PlayReverse();
    }

    /// <summary>
    /// isShown starts false, so the first finished tween counts as opening.
    /// </summary>
    public void TweenCompleted()
    {
        if (isShown)
        {
            isShown = false;
            NGUITools.SetActive(smileyBtn, true);
            NGUITools.SetActive(closeBtn, false);
        }
        else
        {
            isShown = true;
            NGUITools.SetActive(smileyBtn, false);
            NGUITools.SetActive(closeBtn, true);
        }
    }
}
