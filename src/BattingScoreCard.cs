using UnityEngine;

/// <summary>
/// Batting scorecard page of the Ground scene.
/// </summary>
public class BattingScoreCard : MonoBehaviour
{
	public static BattingScoreCard instance;

	void Awake ()
	{
		instance = this;
	}

	public void HideMe ()
	{
		NGUITools.SetActive (gameObject, false);
	}
}
