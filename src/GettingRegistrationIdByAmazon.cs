/*
 * Obtains an Android device ID and, on the googleplay store, registers the device for push
 * messages once per app version. Start runs registerTheDeviceWithGCM, which restores the ID from
 * obscured prefs or reads it from Android secure settings and caches it. Registration with GCM
 * happens only when the version saved under "cv" differs from AppInfo.VersionCode. The GCM
 * callback stores the registration ID and starts a coroutine that posts it to the PHP server. Only
 * a successful reply saves the current version, so failures are retried on later launches.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SimpleJSON;
using System.Collections;
using UnityEngine;

public class GettingRegistrationIdByAmazon : MonoBehaviour
{
    /// <summary>
    /// Stays 0 when no "cv" key exists, so a first install registers unless VersionCode is 0.
    /// </summary>
    private int _currentSavedVersion;
    private string GoogleConsoleProjectId;

    protected void Awake()
    {
        // Kept across scene loads so the registration coroutine started on this object is not
        // stopped by a scene change.
        DontDestroyOnLoad(base.gameObject);
    }

    private void Start()
    {
        this.registerTheDeviceWithGCM();
    }

    public void registerTheDeviceWithGCM()
    {
        this.GoogleConsoleProjectId = AppInfo.senderID;
        if (ObscuredPrefs.HasKey("setdeviceid"))
        {
            AppInfo.DeviceID = ObscuredPrefs.GetString("setdeviceid");
        }
        if (AppInfo.DeviceID == string.Empty)
        {
            this.GetDeviceId();
        }
        if (CONTROLLER.STORE == "googleplay")
        {
            if (ObscuredPrefs.HasKey("cv"))
            {
                this._currentSavedVersion = ObscuredPrefs.GetInt("cv");
            }
            if (this._currentSavedVersion != AppInfo.VersionCode)
            {
                this.RegisterDevice();
            }
        }
    }

    private void RegisterDevice()
    {
        // Without a sender ID from AppInfo, no registration is attempted and "cv" is never
        // written.
        if (string.IsNullOrEmpty(this.GoogleConsoleProjectId))
        {
            return;
        }
        GCM.Register(registrationId => 
        {
            // A null or empty registration ID is ignored, so nothing is sent to the server.
            if (string.IsNullOrEmpty(registrationId))
            {
                return ;
            }
            AppInfo.deviceRegistrationID = registrationId;
            if (AppInfo.deviceRegistrationID != string.Empty)
            {
                StartCoroutine(RegisterUserDevice());
            }
        }, new string[] { this.GoogleConsoleProjectId });
    }

    private void GetDeviceId()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass secureSettings = new AndroidJavaClass("android.provider.Settings$Secure");
        AppInfo.DeviceID = secureSettings.CallStatic<string>("getString", contentResolver, "android_id");
        ObscuredPrefs.SetString("setdeviceid", AppInfo.DeviceID);
    }

    private IEnumerator RegisterUserDevice()
    {
        string PHPBaseURL = PHPManager.Instance.GetPHPURL;
        WWWForm form = new WWWForm();
        form.AddField("action", "PushNotificationRegister");
        form.AddField("deviceid", AppInfo.DeviceID);
        form.AddField("platform", AppInfo.Platform);
        form.AddField("deviceregistrationid", AppInfo.deviceRegistrationID);
        form.AddField("buildnum", AppInfo.VersionCode);

        WWW download = new WWW(PHPBaseURL, form);
        yield return download;

        // On error "cv" is not written, so the version check in registerTheDeviceWithGCM triggers
        // registration again on the next launch.
        if (!string.IsNullOrEmpty(download.error))
        {
        }
        else
        {
            var node = JSON.Parse(download.text);
            ObscuredPrefs.SetInt("cv", AppInfo.VersionCode);
        }
    }
}
