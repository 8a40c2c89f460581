using UnityEngine;
using System.Collections;

/// <summary>
/// Polls screen size and orientation every CheckDelay seconds and raises static events when either
/// changes.
/// </summary>
public class ResolutionEventScript : MonoBehaviour
{
    public static float CheckDelay = 0.01f;
    private static UnityEngine.Vector2 resolution;
    private static UnityEngine.DeviceOrientation orientation;

    /// <summary>
    /// Each instance's own, so destroying one ends its poll loop alone.
    /// </summary>
    private bool isAlive = true;

    public static float standardScale = 0.002604167f;   // (1/384), we made the horizontal panel's width 384, based on the designer.
    public static float portraitScale;   // This is the ui root's scale when our screen is in portrait.
    public static float scaleRatio;

    public static bool portraitScaleCaptured = false;

    public static event System.Action<UnityEngine.Vector2> OnResolutionChange;
    public static event System.Action<UnityEngine.DeviceOrientation> OnOrientationChange;

    IEnumerator Start()
    {
        StartCoroutine(CheckForChange());
        yield return new WaitForSeconds(0.1f);
        // Subscribed 0.1 s after polling starts, so a change within that window never reaches
        // ResolutionChanged.
        OnResolutionChange += ResolutionChanged;
    }

    IEnumerator CheckForChange()
    {
        resolution = new UnityEngine.Vector2(Screen.width, Screen.height);
        orientation = Input.deviceOrientation;
        while (isAlive)
        {
            // Check for a Resolution Change
            if (resolution.x != Screen.width || resolution.y != Screen.height)
            {
                resolution = new UnityEngine.Vector2(Screen.width, Screen.height);
                if (OnResolutionChange != null)
                    OnResolutionChange(resolution);
            }

            // Check for an Orientation Change
            switch (Input.deviceOrientation)
            {
                // Flat or unknown readings are ignored, so the last real orientation is kept and
                // no event fires.
                case DeviceOrientation.Unknown:  //            The orientation of the device cannot be determined. For example when the device is rotate diagonally.
                case DeviceOrientation.FaceUp:   //            The device is in portrait mode, with the device held flat towards the sky.
                case DeviceOrientation.FaceDown: //            The device is in portrait mode, with the device held flat towards the ground.
                    break;
                default:
                    if (orientation != Input.deviceOrientation)
                    {
                        orientation = Input.deviceOrientation;
                        if (OnOrientationChange != null)
                            OnOrientationChange(orientation);
                    }
                    break;
            }
            yield return new WaitForSeconds(CheckDelay);
        }
    }

    void SetScaleRatio()
    {
        // Equals portraitScale × 384. For example, 0.0013020835 gives 0.5.
        scaleRatio = portraitScale / standardScale;
    }

    //Post event
    public void ResolutionChanged(UnityEngine.Vector2 resolution)
    {
        // The UI Root scale is captured only once, on the first change seen while in portrait.
        // portraitScaleCaptured is static, so it holds for the session. An object named "UI Root" must exist.
        if((!portraitScaleCaptured) && Screen.width < Screen.height)
        {
            GameObject root = GameObject.Find("UI Root");
			portraitScale = root.transform.localScale.x;
			portraitScaleCaptured = true;
            SetScaleRatio();
            Debug.Log("RES CHANGED");
        }
    }
    void OnDestroy()
    {
        isAlive = false;
        OnResolutionChange -= ResolutionChanged;
    }
}
