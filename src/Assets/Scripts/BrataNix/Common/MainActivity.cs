/*
 * Bridges C# to methods on the running Android activity. Each wrapper packs its arguments into an
 * object array and passes a method name to ActivityCall, or to ActivityCallRet when a value comes
 * back. Those two look up the current activity through Unity's player class on every call and
 * invoke the named Java method, so the Java side must declare a method with that name and matching
 * parameter types.
 */
using UnityEngine;

public class MainActivity : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public static void SetUserProperty (string keyname, int value)
	{
		string strValue = value.ToString ();
		SetUserProperty (keyname, strValue);
	}

	public static void SetUserProperty (string keyname, string value)
	{
		// The object array is handed to the params parameter as is, not wrapped in another array,
		// so the Java method receives two separate arguments.
		ActivityCall ("SetUserProperty", new object[] { keyname, value });
	}

	public static long GetAndroidLocalTime (int year, int month, int day, int hour, int minute, int second)
	{
		return ActivityCallRet<long> ("GetAndroidLocalTime", new object[] { year, month, day, hour, minute, second });
	}

	public static void AddLocalNotification (string notifyName, long timeTrigger, string title, string content)
	{
		ActivityCall ("AddLocalNotification", new object[] { notifyName, timeTrigger, title, content });
	}

	public static void ClearNotification (string notifyName)
	{
		ActivityCall ("ClearNotification", new object[] { notifyName });
	}

	public static void AddRepeatLocalNotification (string notifyName, long timeTrigger, long repeat, string title, string content)
	{
		ActivityCall ("AddRepeatLocalNotification", new object[] { notifyName, timeTrigger, repeat, title, content });
	}

	public static void ActivityCall (string methodname, params object[] args)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call (methodname, args);
	}

	public static T ActivityCallRet<T> (string methodname, params object[] args)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		return activity.Call<T> (methodname, args);
	}
}
