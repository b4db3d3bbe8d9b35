/*
 * Bridges game code to ad, store and analytics methods on the current Android activity. Each
 * wrapper looks up the activity through the UnityPlayer class and calls the Java method of the
 * same name with its arguments. An interstitial is two native calls. The random variants gate
 * those calls on percentage rates from CommonConfig, and the delayed variant splits them with a
 * coroutine. When the activity reports a newly added package that matches the one GameLogic is
 * waiting for, the player gets coins and the package is recorded in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;
using System.Text;

public class AdManager : MonoBehaviourSingleton<AdManager>
{

    /// <summary>
    /// Set from outside through IsShowAd; Update adds frame time to mTime while this is set and
    /// clears it once mTime reaches 5 seconds.
    /// </summary>
    bool mIsShowAd = false;
    float mTime = 0.0f;
    public bool IsShowAd
    {
        set
        {
            mIsShowAd = value;
        }
    }

    public void showGameAd0()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showGameAd0");
    }

    public void showGameAd1()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showGameAd1");
    }

    //横幅广告
    public void showBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showBanner");
    }

    public void hideBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("hideBanner");
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public bool ShowInterstitialAd()
    {
        // Fires both native ad calls back to back, then grants the thank-you reward; the result is
        // true whatever the native side did.
        showGameAd0();
        showGameAd1();

        ExchangeAward.Instance.ShowThankYouReward();

        return true;
    }
    public void RandomShowInterstitialAd()
    {
        // Range(0, 100) on ints yields 0 to 99, so AdRate acts as a percentage: with AdRate 30 the
        // values 0 to 29 pass, a 30% chance; 0 or less never shows, 100 or more always does.
        if (UnityEngine.Random.Range(0, 100) < CommonConfig.AdRate)
            ShowInterstitialAd();
    }

    public void RandomShowInterstitialAd2()
    {
        // Same percentage test, against AdRate2.
        if (UnityEngine.Random.Range(0, 100) < CommonConfig.AdRate2)
            ShowInterstitialAd();
    }

    public void RandomShowInterstitialAd3()
    {
        // Same percentage test, against AdRate3.
        if (UnityEngine.Random.Range(0, 100) < CommonConfig.AdRate3)
            ShowInterstitialAd();
    }

    public void ShowBannerAd()
    {
        showBanner();
    }

    public void GoogleAnalyticsScreen(string screenName)
    {
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen(screenName);
        }
    }

    public void GoogleAnalyticsStartSession()
    {
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.StartSession();
        }
    }

    public void DelayShowInterstitialAd(int delayTime)
    {
        // The first ad call happens at once and the second after delayTime seconds of unscaled
        // time, so Time.timeScale does not stretch the wait; the coroutine runs on this component
        // and stops if it is disabled or destroyed.
        showGameAd0();
        StartCoroutine(DelayShowInterstitialAd_(delayTime));
    }

    IEnumerator DelayShowInterstitialAd_(int delayTime)
    {
        yield return new WaitForSecondsRealtime(delayTime);
        showGameAd1();
    }

    void ShowAdReward()
    {
        ExchangeAward.Instance.ShowThankYouReward();
    }

    public bool CheckPackage(params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Passes on whatever bool the Java CheckPackage returns for the forwarded args.
        bool isok = jo.Call<bool>("CheckPackage", args);
        if (isok)
            return true;

        return false;
    }

    public void OpenGooglePlay(params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OpenGooglePlay", args);
    }

    public void SaveDataToFireBase(params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SaveDataToFireBase", args);
    }

    public void SetClientID(params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetClientID", args);
    }

    public void OnReceiveAddedPackage(string packageName)
    {
        // Replace removes every "package:" occurrence, e.g. "package:com.a.b" becomes "com.a.b",
        // so it can match the stored name.
        packageName = packageName.Replace("package:", string.Empty);
        // Nothing is being awaited, so the notification is ignored.
        if (string.IsNullOrEmpty(GameLogic.Instance.WaitDownloadPackageName))
            return;

        // Rewards only on an exact match and only while the game UI canvas exists.
        if (GameLogic.Instance.WaitDownloadPackageName.CompareTo(packageName) == 0 && Canvas_GameUI.Instance != null)
        {
            // 这里完成下载之后进行金币的奖励;            
            GoogleAnalyticsV4.instance.LogEvent("Download", "Download", "DownloadGameFinish", 0);

            // Adds 100 coins and shows a tip for the same amount; the two numbers must change
            // together.
            CalculateTotalCoin.addMagicOrCoin((Int16)CoinImgType.MoneraCoin, 100);
            ViewMgr.Instance.ShowView(ObjectName._Canvas_RewardTips, null, new Canvas_RewardTips.LoadRewardTipsCallback((Int16)RewardState.ReceiveCoin, 100), true);

            // HaveMoreGame holds a comma-separated list of rewarded packages, growing e.g. from
            // "com.a" to "com.a,com.b".
            if (PlayerPrefs.HasKey("HaveMoreGame"))
            {
                string havedApckage = PlayerPrefs.GetString("HaveMoreGame");
                havedApckage += ("," + GameLogic.Instance.WaitDownloadPackageName);
                PlayerPrefs.SetString("HaveMoreGame", havedApckage);
            }
            else
            {
                PlayerPrefs.SetString("HaveMoreGame", GameLogic.Instance.WaitDownloadPackageName);
            }

            // Clearing the awaited name makes a repeat notification for the same package stop at
            // the empty check above, so the reward is paid once.
            GameLogic.Instance.WaitDownloadPackageName = string.Empty;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Sums frame time only while the flag is set.
        if (mIsShowAd)
        {
            mTime += Time.deltaTime;
            if (mTime >= 5.0f)
                mIsShowAd = false;
        }
    }
}
