/*
 * Runs the main menu panel. It shows lock overlays on the slots and turntable buttons according to
 * the player's level, and opens other views through ViewMgr when their buttons are clicked. Each
 * view it opens is also logged to GoogleAnalyticsV4 and followed by a call to AdManager's
 * RandomShowInterstitialAd2. A tap on a locked or empty feature shows a short tip instead. While
 * enabled it holds StaticData.currentGameState at NewCanvas, and Close hands the state back to
 * GameUI.
 */
using UnityEngine.UI;
using UnityEngine;
using Holoville.HOTween;

public class Canvas_Menu : BaseUI
{
    /// <summary>
    /// Set in Awake, so Instance returns null until this component has woken.
    /// </summary>
    public static Canvas_Menu instance;

    public GameObject go_Tips;
    public Text text_Tips;

    public GameObject SlotLock;
    public GameObject SpinLock;

    /// <summary>
    /// Level at which the turntable unlocks. The slots threshold comes from RewardManager instead.
    /// </summary>
    private int SpinLockLevel = 4;




    public static Canvas_Menu Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;

    }

    // Use this for initialization  
    void Start()
    {


    }

    // Update is called once per frame  
    void Update()
    {
        // This runs every frame while the menu is active. Any other state written in the meantime,
        // such as Canvas_NewTurntable from OnClickTurntable, is replaced with NewCanvas on the
        // next frame.
        StaticData.currentGameState = StaticData.GameState.NewCanvas;
       
    }

    public void OnEnable()
    {
        StaticData.currentGameState = StaticData.GameState.NewCanvas;
        // Refreshes the lock overlays each time the menu is reopened, so a level gained elsewhere
        // shows up without extra calls.
        OnUpdatePlayerLevel();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }

    public void OnClickOpenCollection()
    {
        ViewMgr.Instance.ShowView(ObjectName._Canvas_Collection,null,null,true);

        //打点
        GoogleAnalyticsV4.instance.LogEvent("buttons", "mainmenu", "prizes", 0);
        //广告
        MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();

    }

    public void OnClickOpenShop()
    {
        ViewMgr.Instance.ShowView(ObjectName._Canvas_Shop, null, null, true);

        //打点
        GoogleAnalyticsV4.instance.LogEvent("buttons", "mainmenu", "buymagic", 0);
        //广告
        MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();

    }

    public void OnUpdatePlayerLevel()
    {
        // The slots unlock at the first entry of slotPlayerLevels. The lock overlay is shown
        // whenever the player's level is below it.
        if (StaticData.myPlayer.level >= RewardManager.inst.slotPlayerLevels[0])
        {
            SlotLock.SetActive(false);
        }
        else
        {
            SlotLock.SetActive(true);
        }
        // With SpinLockLevel at 4, a level 3 player sees SpinLock, and a level 4 player does not.
        if (StaticData.myPlayer.level >= this.SpinLockLevel)
        {
            SpinLock.SetActive(false);
        }
        else
        {
            SpinLock.SetActive(true);
        }
    }

    public void OnClickNewSlots()
    {
        // While StaticData.isBreak is set, the click is ignored silently, with no tip.
        if (StaticData.isBreak)
        {
            return;
        }
        if (StaticData.myPlayer.level >= RewardManager.inst.slotPlayerLevels[0])
        {
            // The callback passed here has empty Succeed and Failure methods, so loading the view
            // triggers nothing further.
            ViewMgr.Instance.ShowView(ObjectName._Canvas_NewSlots, null, new LoadCanvasMainOptionsCallback(), true);
            GoogleAnalyticsV4.instance.LogEvent("buttons", "game", "newslots", 0);
            MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();

        }
        else
        {
            ShowTips("Open this function you need level <color=#FF0000FF>" + RewardManager.inst.slotPlayerLevels[0] + "</Color>");
        }
    }

    public void ShowTips(string content)
    {
        if (go_Tips != null && text_Tips != null)
        {
            // Stops any tween still running on the tip, so a new tip starts again from full scale.
            HOTween.Kill(go_Tips.transform);
            go_Tips.SetActive(true);
            go_Tips.gameObject.transform.localScale = new Vector3(1, 1, 1);
            text_Tips.text = content;
            TweenParms tweenParms = new TweenParms();
            tweenParms.Prop("localScale", Vector3.zero);
            tweenParms.Ease(EaseType.EaseOutCubic);
            tweenParms.Delay(1f);
            // The tip stays at full size for the one-second delay, then shrinks to zero over 0.01
            // seconds, which in effect hides it.
            HOTween.To(go_Tips.transform, 0.01f, tweenParms);
        }

    }

    public void OnClickTurntable()
    {
        if (StaticData.myPlayer.level >= SpinLockLevel)
        {
            // The level gate is checked first. A player who is high enough but has no spins left
            // gets the "not enough" tip.
            if (StaticData.turntableCount > 0)
            {
                ViewMgr.Instance.ShowView(ObjectName._Canvas_NewTurntable, null, null, true);
                StaticData.currentGameState = StaticData.GameState.Canvas_NewTurntable;

                //打点
                GoogleAnalyticsV4.instance.LogEvent("buttons", "game", "turntable", 0);
                //广告
                MonoBehaviourSingleton<AdManager>.Instance.RandomShowInterstitialAd2();

            }
            else
            {
                ShowTips("Turntable is not enough !");
            }
        }
        else
        {
            ShowTips(string.Format("Open this function you need level <color=#FF0000FF>" + this.SpinLockLevel + "</color>"));
        }
    }

    /// <summary>
    /// Both listener methods are empty. This type only fills the listener argument of ShowView.
    /// </summary>
    public class LoadCanvasMainOptionsCallback : ViewMgr.IShowViewListener
    {

        public void Failure() { }
        public void Succeed(BaseUI view)
        {
        }
    }

}
