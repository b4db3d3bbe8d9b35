/*
 * Forwards Google Analytics and shared key-value calls to methods of the same name on the current
 * Android activity. Awake publishes the component as the static instance and at once initialises
 * the native tracker with the Android tracking code, app details and session timeout. Callers
 * therefore need Awake to have run before they use instance. SetShareValue also mirrors each write
 * to Firebase through AdManager.
 */
using UnityEngine;
using System;

public class GoogleAnalyticsV4 : MonoBehaviour
{

    [Tooltip("The tracking code to be used for Android. Example value: UA-XXXX-Y.")]
    public string androidTrackingCode = "UA-00000000-0";

    [Tooltip("The tracking code to be used for iOS. Example value: UA-XXXX-Y.")]
    public string IOSTrackingCode;

    [Tooltip("The tracking code to be used for platforms other than Android and iOS. Example value: UA-XXXX-Y.")]
    public string otherTrackingCode;

    [Tooltip("The application name. This value should be modified in the Unity Player Settings.")]
    public string productName = "CoinPusher";

    [Tooltip("The application identifier. Example value: com.company.app.")]
    public string bundleIdentifier = "com.ZM.CoinPusher";

    [Tooltip("The application version. Example value: 1.2")]
    public string bundleVersion = "1.0";

    /// <summary>
    /// Read only during Awake, when it is passed to the native SetSessionTimeout.
    /// </summary>
    [Tooltip("The amount of time in seconds your application can stay inthe background before the session is ended. Default is 30 minutes (1800 seconds). A value of -1 will disable session management.")]
    public int sessionTimeout = 1800;

    /// <summary>
    /// Set by every Awake with no duplicate check, so the most recently woken component wins; null
    /// until then.
    /// </summary>
    public static GoogleAnalyticsV4 instance = null;

    public void Awake()
    {
        instance = this;
        initAnalytics();
    }


    /// <summary>
    /// Resolves the activity anew on each call and invokes a void Java method, with the params
    /// array as its arguments in order.
    /// </summary>
    public void ActivityCall(string methodname, params object[] args)
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(methodname, args);
    }


    public void LogScreen(string scrname)
    {
        ActivityCall("LogScreen", scrname);
    }

    public void StartSession()
    {
        ActivityCall("StartSession");
    }

    private void initAnalytics()
    {
        ActivityCall("InitGoogleAnalyticsTracker", androidTrackingCode, productName, bundleIdentifier, bundleVersion);
        ActivityCall("SetSessionTimeout", sessionTimeout);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        // value stays a long so it reaches Java as a long argument.
        ActivityCall("LogEvent", eventCategory, eventAction, eventLabel, value);
    }

    public bool IsShareValueExist(string key)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<bool>("IsShareValueExist", key);
    }

    public void SetShareValue(string key, int value)
    {
        // The native write comes first; the Firebase copy follows only when an AdManager exists,
        // and Unity's bool test treats a destroyed one as absent.
        ActivityCall("SetShareValue", key, value);

        if (MonoBehaviourSingleton<AdManager>.Instance)
        {
            // Sends the user ID, the local date as yyyy-MM-dd, the key with every "Count" removed
            // and the value as text: key "PlayCount" with 3 becomes "Play" and "3".
            MonoBehaviourSingleton<AdManager>.Instance.SaveDataToFireBase(
                    StaticData.userID,
                    DateTime.Now.ToString("yyyy-MM-dd"),
                    key.Replace("Count", string.Empty),
                    value.ToString());
        }
    }

    public int GetShareValue(string key, int defaultvalue = 0)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The default is passed to the Java side, which decides when to return it.
        return jo.Call<int>("GetShareValue", key, defaultvalue);
    }

    public void InsertShareValue(string key, int value)
    {
        ActivityCall("InsertShareValue", key, value);
    }

    public string GetLaunchParam()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("GetLaunchParam");
    }

}
