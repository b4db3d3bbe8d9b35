/*
 * Turns award events into in-game results: queued awards become spawned physics items and pop-up
 * effects, and gold pickups become a coin-count animation, while the class also drives the
 * background element modes and the shake power gauge. Update takes one award at a time from
 * StaticData.panAwardPack, shows the award canvas at once, and calls showAward two seconds later;
 * showAward either spawns pooled prefabs through CreateDaoJu and LoadCallback or changes
 * StaticData counters directly. GetCount feeds nDropCount, which Update clears after each
 * interval, and ShowTheCoinEffect reads it to pick and swap coin prefabs. Most state lives in
 * StaticData, and shake gauge changes are saved through SaveData.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 奖励 获得处理 逻辑
/// </summary>
public class ExchangeAward : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so Instance is null until this component has woken.
    /// </summary>
    private static ExchangeAward mInstance;
    public static ExchangeAward Instance
    {
        get { return ExchangeAward.mInstance; }
    }

    // 玩家拍震站台物体实例
    private GameObject _shakePanel           = null;

    public GameObject gameObjectSingleCoin;
    public GameObject gameObjectDoubleCoin;
    public GameObject gameObjectTripleCoin;
    public GameObject gameObjectMoreCoin;
    public GameObject gameObjectSlots;
    public GameObject gameObjectWheel;
    /// <summary>
    /// Unused by the shown code.
    /// </summary>
    private float StartTime;
    public string TopEventName = "top";
    /// <summary>
    /// Milliseconds; coinIntervalTime clamps values of zero or less back to 500.
    /// </summary>
    public int coinIntervalTimeInMS = 500;
    /// <summary>
    /// Gold pickups counted within the current interval window; GetCount raises it and Update
    /// clears it once the window has passed.
    /// </summary>
    private int nDropCount;
    /// <summary>
    /// Seconds since the current drop window began; GetCount resets it on the first gold pickup of
    /// a window.
    /// </summary>
    private float DropTime;
    private float coinIntervalTime
    {
        get
        {
            if (coinIntervalTimeInMS <= 0)
            {
                coinIntervalTimeInMS = 500;
            }
            // Converts milliseconds to seconds, for example 500 becomes 0.5.
            return (float)(coinIntervalTimeInMS / 1000.0);
        }
    }

    void Awake()
    {
        mInstance       = this;
        // Overwrites any value set on the public parentUI field in the inspector; every coin, slot
        // and wheel effect is parented here.
        parentUI        = GameObject.Find("Canvas");

        // The shake panel is looked up two seconds after Awake, so _shakePanel stays null until
        // then.
        Invoke("FindshakePanel", 2f);
    }

    private void FindshakePanel()
    {
        _shakePanel     = GameObject.FindGameObjectWithTag(ObjectName.ShakePanelTag).gameObject;
    }

    private bool isPanAwardPacking      = false;
    private AwardPack p                 = null;
    // Update is called once per frame
    void Update()
    {
        DropTime        += Time.deltaTime;
        // Closes a drop window: once more than coinIntervalTime has passed and at least one gold
        // pickup was counted, the count and timer start again from zero.
        if (DropTime > coinIntervalTime)
        {
            if (nDropCount > 0)
            {
                nDropCount      = 0;
                DropTime        = 0;
            }
        }

        if (StaticData.panAwardPack.Count > 0)
        {
            // Awards wait in the queue while the turntable canvas is shown or while the previous
            // award is still within its three second hold.
            if (Canvas_Turntable.Instance.gameObject.activeSelf || isPanAwardPacking)
            {
                // 如果大转盘活跃
                // 延迟执行
            }
            else
            {
                // The flag blocks further dequeues until waite clears it, so awards start at least
                // three seconds apart.
                isPanAwardPacking   = true;
                p                   = StaticData.panAwardPack.Dequeue();
                // 延迟执行
                StartCoroutine(Create_delay(p.daoJuType, p.daoJuCount));
                PlayAnimator(p.daoJuType);

                Invoke("waite", 3f);
            }
        }

        // A two-finger touch opens the GM canvas, but only when GameLogic debug is on.
        if (Input.touchCount == 2)
        {
            if (!MonoBehaviourSingleton<GameLogic>.Instance.debug)
            {
                return;
            }
        
            // Opens on the frame either finger begins, not on every frame both are down.
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
            {
                ViewMgr.Instance.ShowView(ObjectName._Canvas_GM, null, null, true);
                StaticData.currentGameState = StaticData.GameState.Canvas_GM;
            }
        }  
    }

    public void ChangeBG()
    {
        Canvas_BG.Instance.ChangeSprite_BG();
        Canvas_Panel.Instance.ChangeSprite_panel();
    }

    /// <summary>
    /// While any element mode is active the background is kept and only the effect UI is hidden;
    /// otherwise every element count and flag is cleared and background type 1 is restored.
    /// </summary>
    public void NormalBG()
    {
        if (StaticData.isWater || StaticData.isFire || StaticData.isWind || StaticData.isAll)
        {
            Canvas_GameUI.Instance.hideXiaoGuoUI();
            return;
        }
        
        ResetBG();
        StaticData.BGType = 1;
        ChangeBG();
        Canvas_GameUI.Instance.hideXiaoGuoUI();
    }

    private void ResetBG()
    {
        // Clears counters and flags for the three single elements only; isAll is left as is.
        StaticData.waterCount   = 0;
        StaticData.fireCount    = 0;
        StaticData.windCount    = 0;

        StaticData.isWater      = false;
        StaticData.isFire       = false;
        StaticData.isWind       = false;
    }

    /// <summary>
    /// Under the all-elements mode only the water flag is set and its count restarted, keeping
    /// background 5. Otherwise the other elements are cleared and background type 3 is shown.
    /// </summary>
    public void WaterBG()
    {
        if (StaticData.isAll)
        {
            StaticData.waterCount   = 0;
            StaticData.isWater      = true;
            Canvas_GameUI.Instance.showXiaoGuoUI();
            return;
        }

        ResetBG();
        if (!StaticData.isAll)
        {
            StaticData.BGType = 3;
            ChangeBG();
        }
        StaticData.isWater  = true;
        Canvas_GameUI.Instance.showXiaoGuoUI();
    }

    /// <summary>
    /// Same pattern as WaterBG for fire, with background type 4; fireCount is counted up by the
    /// item cases in showAward.
    /// </summary>
    public void FireBG()
    {
        if (StaticData.isAll)
        {
            StaticData.fireCount    = 0;
            StaticData.isFire       = true;
            Canvas_GameUI.Instance.showXiaoGuoUI();
            return;
        }

        ResetBG();
        if (!StaticData.isAll)
        {
            StaticData.BGType = 4;
            ChangeBG();
        }
        StaticData.isFire   = true;
        Canvas_GameUI.Instance.showXiaoGuoUI();
    }

    /// <summary>
    /// Same pattern as WaterBG for wind, with background type 2.
    /// </summary>
    public void WindBG()
    {
        if (StaticData.isAll)
        {
            StaticData.windCount    = 0;
            StaticData.isWind       = true;
            Canvas_GameUI.Instance.showXiaoGuoUI();
            return;
        }

        ResetBG();
        if (!StaticData.isAll)
        {
            StaticData.BGType = 2;
            ChangeBG();
        }
        StaticData.isWind   = true;
        Canvas_GameUI.Instance.showXiaoGuoUI();
    }

    /// <summary>
    /// Switches to background type 5 with all three element flags set, and starts polling StopAll
    /// once a second.
    /// </summary>
    public void AllBG()
    {
        ResetBG();
        StaticData.BGType   = 5;
        ChangeBG();
        StaticData.isWater  = true;
        StaticData.isFire   = true;
        StaticData.isWind   = true;
        StaticData.isAll    = true;
        Canvas_GameUI.Instance.showXiaoGuoUI();

        // First check after one second, then every second until StopAll cancels it.
        InvokeRepeating("StopAll", 1, 1);
    }

    /// <summary>
    /// Ends the all-elements mode once each of the three flags has been cleared. isAll is cleared
    /// before NormalBG so that NormalBG passes its guard and restores background 1.
    /// </summary>
    void StopAll()
    {
        if (!StaticData.isWind && !StaticData.isFire && !StaticData.isWater)
        {
            CancelInvoke("StopAll");
            StaticData.isAll    = false;
            NormalBG();
        }
    }

    /// <summary>
    /// The two second wait lets the award canvas from PlayAnimator show before the items arrive.
    /// </summary>
    public IEnumerator Create_delay(int type, int count)
    {
 
        //延迟时间，单位：秒s  
        yield return new WaitForSeconds(2f);
 
        showAward(type, count);
    }

    void waite()
    {
        isPanAwardPacking   = false;
    }


    // 获得一个奖励特效 动画的趴
    public GameObject gameObjectGainCoin;
    private AutoHide ah;
    /// <summary>
    /// Picks the coin prefab by count, for example 2 gives the double coin and 7 gives the
    /// many-coin prefab. Callers pass a positive count; ShowTheCoinEffect calls it only when
    /// nDropCount is above zero.
    /// </summary>
    public GameObject newGameObjectByNum(int num)
    {
        GameObject go = null;
        if (num == 1)
        {
            go = Instantiate(gameObjectSingleCoin);
        }
        else if (num == 2)
        {
            go = Instantiate(gameObjectDoubleCoin);
        }
        else if (num == 3)
        {
            go = Instantiate(gameObjectTripleCoin);
        }
        else if (num > 3)
        {
            go = Instantiate(gameObjectMoreCoin);
        }
        go.transform.SetParent(parentUI.transform, false);
        return go;
    }

    // 添加摇晃充能
    public void addShakePowerGauge(int number)
    {
        // Caps the gauge at shakePowerGaugeNum full gears; if the limit were 100 and the gear
        // count 3, adding 80 to 250 would give 330, cut to 300.
        StaticData.shakePowerGauge += number;
        // 获取顶端档位
        int topGongXiang = StaticData.shakePowerGaugeNum * StaticData.shakePowerGaugeLimit;
        // 限制充能最高量
        if (StaticData.shakePowerGauge > topGongXiang)
        {
            StaticData.shakePowerGauge = topGongXiang;
        }

        // 刷新界面上的数值

        Canvas_GameUI.Instance.SetShakeButtonState();

        // 保存
        SaveData.Instance._saveData_one("shakePowerGauge", StaticData.shakePowerGauge);
    }


    // 玩家摇晃站台
    public void shakePlatform()
    {
        // is_Shakeperiod is set here and blocks repeat presses; this class never clears it.
        if (StaticData.is_Shakeperiod)
        {
            // 摇晃期间按钮点击无效
            return;
        }
        StaticData.is_Shakeperiod = true;

        // 摇晃站台
        _shakePanel.GetComponent<ShakePlatform>().ShakePanel(3, GetShakeGears());

        // Only gears 1 to 3 log an event; gear 0 or a higher gear shakes without logging.
        if (GetShakeGears() == 1)
        {
            GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "shake01", 0);
        }
        else if (GetShakeGears() == 2)
        {
            GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "shake02", 0);
        }
        else if (GetShakeGears() == 3)
        {
            GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "shake03", 0);
        }
        // 消耗充能量
        StaticData.shakePowerGauge = 0;
        // 刷新界面上的数值
        Canvas_GameUI.Instance.SetShakeButtonState();
 

        // 保存
        SaveData.Instance._saveData_one("shakePowerGauge", StaticData.shakePowerGauge);
    }

    // 获得当前摇晃档位
    public int GetShakeGears()
    {
        // Integer division gives whole gears, for example gauge 250 with limit 100 is gear 2, and
        // any gauge below the limit is gear 0.
        return StaticData.shakePowerGauge / StaticData.shakePowerGaugeLimit;
    }

    public GameObject gameObjectThankYouRewardButton;
    public GameObject gameObjectThankYouRewardMagicButton;
    // 产生随机谢谢惠顾的奖品
    public void ShowThankYouReward()
    {
        // The integer overload returns 0 to 9, so the magic button appears for 0 only, one time in
        // ten, and each other value gives the normal button.
        int i = Random.Range(0, 10);
       


        GameObject go = null;
        if (i >= 1)
        {
             go = Instantiate(gameObjectThankYouRewardButton);
        }
        else if(i < 1)
        {
            go = Instantiate(gameObjectThankYouRewardMagicButton);
        }
        if (go != null && Canvas_GameUI.Instance != null)
        {
            go.transform.SetParent(Canvas_GameUI.Instance.gameObject.transform, false);
        }
        
        GainThankYouReward gain = go.GetComponent<GainThankYouReward>();
        // The integer overloads give whole-number offsets, and the button is placed on the game UI
        // canvas with a random tilt of -15 to 14 degrees.
        float r = Random.Range(-115, 115);
        float y = Random.Range(-120, -205);
        float z = Random.Range(-15, 15);
        // Type 1 marks the normal reward and Type 2 the magic one, matching the prefab chosen
        // above.
        if (i >= 1)
        {
            gain.Type = 1;
        }
        else if (i < 1)
        {
            gain.Type = 2;
        }
        
        go.transform.localPosition = new Vector3(r, y, 0);
        go.transform.localEulerAngles = new Vector3(0, 0, z);
    }
    
    int _goldNumber;
    public void SetGoldNumber(int goldNumber)
    {
        _goldNumber     = goldNumber;
    }

    /// <summary>
    /// Shows _goldNumber times the pickups in the current window, for example 10 times 3 pickups
    /// shows 30. One AutoHide is created on first use and reused by later calls.
    /// </summary>
    public void ShowGainCoinNum()
    {
        if (ah == null)
        {
            GameObject go = null;
            go = Instantiate(gameObjectGainCoin);
            go.transform.SetParent(parentUI.transform, false);
            go.transform.localPosition  = new Vector3(-354, 658, 0);

            ah = go.GetComponent<AutoHide>();
  
            ah.Initialize(_goldNumber * nDropCount);
        }
        else
        {
            ah.Initialize(_goldNumber * nDropCount);
        }
    }

    public void ShowSlotEffect()
    {
        GameObject go = null;
        go = Instantiate(gameObjectSlots);
        go.transform.SetParent(parentUI.transform, false);
    }

    public void ShowWheelEffect()
    {
        GameObject go = null;
        go = Instantiate(gameObjectWheel);
        go.transform.SetParent(parentUI.transform, false);
    }

    public string CoinAnimationName = "getCount_coin";
    public float AnimationLife = 1f;

    /// <summary>
    /// Keeps the coin animation continuous when the prefab is swapped: once the old one has fired
    /// TopEventName, its recorded event progress is used, otherwise its current normalized time.
    /// </summary>
    public void SetAnimationProgress(Animation ani, Animation lastAnimation)
    {
        AnimationEventTriggerInfo eventTrigger = lastAnimation.GetComponent<AnimationEventTriggerInfo>();
        float time = 0f;
        if (eventTrigger.IsEventTriggered(TopEventName))
        {
            time = eventTrigger.GetEventProgress(TopEventName);
        }
        else
        {
            time = lastAnimation[CoinAnimationName].normalizedTime;

        }
        ani[CoinAnimationName].normalizedTime = time;
    }
    
    bool bAnimateCoinEffect = false;
    /// <summary>
    /// Runs once per burst; bAnimateCoinEffect stops GetCount from starting a second copy. Each
    /// frame it checks for a changed, positive nDropCount, refreshes the gain number, spawns the
    /// prefab for that count, aligns its animation and drops the previous one.
    /// </summary>
    IEnumerator ShowTheCoinEffect()
    {
        bAnimateCoinEffect = true;
        int lastDropCount = 0;
        Animation lastAnimation = null;
        GameObject lastGameObject = null;
        float startTime = Time.timeSinceLevelLoad;
        bool hasanimate = true;
        while (hasanimate)
        {
            // GetCount raises nDropCount before starting this coroutine, so the first pass always
            // spawns an object and lastAnimation is set before it is read below.
            if (nDropCount != lastDropCount && nDropCount > 0)
            {
                lastDropCount = nDropCount;
                //有新的掉落
 
                Animation ani = null;
                ShowGainCoinNum();
                GameObject go = newGameObjectByNum(nDropCount);
                if (go == null)
                {
                    break;
                }
                ani = go.GetComponent<Animation>();
                if (ani == null)
                {
                    Destroy(go);
                    // Leaving the loop here still runs the clean-up below and clears
                    // bAnimateCoinEffect.
                    break;
                }
                float param = 0f;
                if (lastAnimation != null)
                {
                    SetAnimationProgress(ani,lastAnimation);
                    lastAnimation = ani;
                }
                else
                {
                    ani[CoinAnimationName].normalizedTime = 0f;
                    lastAnimation = ani;
                }
                if (lastGameObject != null)
                {
                    // The short delay lets the new prefab appear before the old one is removed.
                    DestroyObject(lastGameObject,0.1f);
                    lastGameObject = null;
                }
                lastGameObject = go;
            }
            yield return 0;
            AnimationState state = lastAnimation[CoinAnimationName];
            // The loop ends when the newest coin animation stops playing.
            hasanimate = lastAnimation.isPlaying;
        }
        if (lastGameObject != null)
        {
            Destroy(lastGameObject);
        }
        bAnimateCoinEffect = false;
    }


    /// <summary>
    /// 播放增加奖励特效
    /// </summary>
    /// <param name="go"></param>
    public void GetCount(GameObject go)
    {
        // Any exception from the effect player is swallowed so the pickup counting below still
        // runs.
        try
        {
            EffectPlayer ep = go.GetComponent<EffectPlayer>();
            if (ep != null)
            {
                ep.PlayEffect();
            }
        }
        catch (System.Exception e)
        { }
        if (go.CompareTag("gold"))
        {
            // The first gold pickup of a window restarts the window timer.
            if (nDropCount == 0 )
            {
                DropTime = 0;
            }
            nDropCount++;
            // The coin animation starts only if the pickup falls inside the window and no
            // animation is running; later pickups are picked up by the running coroutine through
            // nDropCount.
            if (DropTime < coinIntervalTime && !bAnimateCoinEffect)
            {
                StartCoroutine(ShowTheCoinEffect());
            }
        }
        
        if (go.CompareTag(ObjectName.CoinTag))
        {
            // Coin-tagged objects also get a pooled count pop-up placed over their screen
            // position.
            MyPool.GetObject(ObjectName._getCount, new LoadCallbackGetCoun(go));
        }

        // The particle effect is skipped when the target frame rate is 30 or less.
        if (Application.targetFrameRate > 30)
        {
            MyPool.GetObject(ObjectName._PS_pre, new LoadCallbackPS());
        }
    }

    /// <summary>
    /// Maps an award type to the pool name of its prefab and spawns awardCount copies; types with
    /// no case do nothing.
    /// </summary>
    public void showAward(int _type,int awardCount)
    {
        switch (_type)
        {
            // 金币
            case (int)AwardType.Coin1:
                StartCoroutine(CreateDaoJu("Coin_1", awardCount));

                break;
            case (int)AwardType.Coin2:
                StartCoroutine(CreateDaoJu("Coin_2", awardCount));

                break;
            case (int)AwardType.Coin3:
                StartCoroutine(CreateDaoJu("Coin_3", awardCount));
                break;
            case (int)AwardType.Coin5:
                StartCoroutine(CreateDaoJu("Coin_5", awardCount));
                break;
            case (int)AwardType.Coin10:
                StartCoroutine(CreateDaoJu("Coin_10", awardCount));
                break;



            // 魔法金币
            case (int)AwardType.MagicCoin1:
                StartCoroutine(CreateDaoJu("MagicCoin_1", awardCount));
                break;
            case (int)AwardType.MagicCoin2:
                StartCoroutine(CreateDaoJu("MagicCoin_2", awardCount));
                break;
            case (int)AwardType.MagicCoin3:
                StartCoroutine(CreateDaoJu("MagicCoin_3", awardCount));
                break;
            case (int)AwardType.MagicCoin5:
                StartCoroutine(CreateDaoJu("MagicCoin_5", awardCount));
                break;
            case (int)AwardType.MagicCoin10:
                StartCoroutine(CreateDaoJu("MagicCoin_10", awardCount));
                break;
            case (int)AwardType.MagicCoin15:
                StartCoroutine(CreateDaoJu("MagicCoin_15", awardCount));
                break;

            
            // 吃食物
            case (int)AwardType.BigMac:
                StartCoroutine(CreateDaoJu(ObjectName._Cake4, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            case (int)AwardType.Doughnut:
                StartCoroutine(CreateDaoJu(ObjectName._Cake3, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            case (int)AwardType.Waffle:
                StartCoroutine(CreateDaoJu(ObjectName._Cake1, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            case (int)AwardType.FiletOFish:
                StartCoroutine(CreateDaoJu(ObjectName._Cake2, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            case (int)AwardType.Sandwich:
                StartCoroutine(CreateDaoJu(ObjectName._Cake5, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;

            // **转盘槽机 道具
	        case (int)AwardType.Slot:
                StartCoroutine(CreateDaoJu("Item_Slot", awardCount));
                break;
            // 体力比例
	        case (int)AwardType.Energy1:
                StartCoroutine(CreateDaoJu("Energy_01", awardCount));
                break;
	        case (int)AwardType.Energy2:
                StartCoroutine(CreateDaoJu("Energy_02", awardCount));
                break;
	        case (int)AwardType.Energy3:
                StartCoroutine(CreateDaoJu("Energy_03", awardCount));
                break;
            // 经验点数
	        case (int)AwardType.EXP1:
                StartCoroutine(CreateDaoJu("Exp_01", awardCount));
                break;
	        case (int)AwardType.EXP2:
                StartCoroutine(CreateDaoJu("Exp_02", awardCount));
                break;
	        case (int)AwardType.EXP3:
                StartCoroutine(CreateDaoJu("Exp_03", awardCount));
                break;
            // 紫晶石
	        case (int)AwardType.GemstoneBlue:
                StartCoroutine(CreateDaoJu("diamond_blue", awardCount));
                break;
            // 齿轮
	        case (int)AwardType.GemstoneGreen:
                StartCoroutine(CreateDaoJu("diamond_green", awardCount));
                break;
            // 钻石
	        case (int)AwardType.GemstoneRed:
                StartCoroutine(CreateDaoJu("diamond_red", awardCount));
                break;

            // 幸运大宝箱
            case (int)AwardType.Box:
                StartCoroutine(CreateDaoJu("Item_Box", awardCount));
                break;



            // 大转盘
            case (int)AwardType.Turntable:
                // The turntable and the red magic crystal both spawn Pebble_1.
                StartCoroutine(CreateDaoJu("Pebble_1", awardCount));
                break;
            // 墙壁
            case (int)AwardType.Wall:

                // The wall, push and basket awards change counters instead of spawning items,
                // adding one each time and ignoring awardCount. While fire is active they add one
                // extra, and the third such award ends fire; for example with fireCount at 2 a
                // wall award adds 2 boards, makes fireCount 3 and returns to the normal
                // background.
                if (StaticData.isFire)
                {
                    StaticData.boardCount++;
                    StaticData.fireCount++;
                    if (StaticData.fireCount >= 3)
                    {
                        StaticData.isFire = false;
                        StaticData.fireCount = 0;
                        NormalBG();
                    }
                }
                StaticData.boardCount++;
                Canvas_GameUI.Instance.showDaoJuCount(1);
                PlayerAnimator.Instance.playLaugh();
                break;
            // 推板
            case (int)AwardType.Push:
                Debug.Log("加长推板: " + StaticData.movePanelCount);
                if(StaticData.isFire)
                {
                    StaticData.movePanelCount++;
                    StaticData.fireCount++;
                    if(StaticData.fireCount >= 3)
                    {
                        StaticData.isFire = false;
                        StaticData.fireCount = 0;
                        NormalBG();
                    }
                }
                StaticData.movePanelCount++;
                Canvas_GameUI.Instance.showDaoJuCount(2);
                PlayerAnimator.Instance.playLaugh();
                Debug.Log("加长推板: " + StaticData.movePanelCount);
                break;
            // 接收箱增宽
            case (int)AwardType.接收箱增宽:
                if(StaticData.isFire)
                {
                    StaticData.basketCount++;
                    StaticData.fireCount++;
                    if(StaticData.fireCount >= 3)
                    {
                        StaticData.isFire = false;
                        StaticData.fireCount = 0;
                        NormalBG();
                    }
                }
                StaticData.basketCount++;
                Canvas_GameUI.Instance.showDaoJuCount(3);

                PlayerAnimator.Instance.playLaugh();
                break;
            // 隕石
            case (int)AwardType.Meteorite:
                StartCoroutine(CreateDaoJu(ObjectName._daoJu_meteorolite, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            // 吸盘
            case (int)AwardType.Magnet:
                StartCoroutine(CreateDaoJu(ObjectName._daoJu_Inhale, awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;

            // 魔法红水晶
            case (int)AwardType.魔法红水晶:
                StartCoroutine(CreateDaoJu("Pebble_1", awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            // 魔法黄水晶
            case (int)AwardType.魔法黄水晶:
                StartCoroutine(CreateDaoJu("Pebble_2", awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            //魔法紫水晶
            case (int)AwardType.魔法紫水晶:
                StartCoroutine(CreateDaoJu("Pebble_3", awardCount));
                PlayerAnimator.Instance.playLaugh();
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// 获得道具的类型
    /// </summary>
    public enum AwardType
    {
        BigMac = 1,         // 汉堡大
        Doughnut = 2,
        Waffle = 3,
        FiletOFish = 4,
        Sandwich = 5,
        Coin1 = 6,
        Coin2 = 7,
        Coin3 = 8,
        Coin5 = 9,
        Coin10 = 10,
        MagicCoin1 = 11,
        MagicCoin2 = 12,
        MagicCoin3 = 13,
        MagicCoin5 = 14,
        MagicCoin10 = 15,
        MagicCoin15 = 16,

        Turntable = 17,     // 大转盘
        Push = 18,          // 推板
        Wall = 19,          // 墙壁
        Magnet = 20,        // 磁铁
        Meteorite = 21,     // 隕石
        Slot = 22,          //转盘槽机道具
        接收箱增宽 = 23,      // 接收箱增宽
        魔法红水晶 = 24,      // 魔法红水晶(大转盘 魔法齿轮)
        魔法黄水晶 = 25,      // 魔法黄水晶
        魔法紫水晶 = 26,      // 魔法紫水晶(大转盘 钻石)

        Box = 27,           //幸运大宝箱

        Energy1 = 28,       // 体力比例1
        Energy2 = 29,
        Energy3 = 30,
        EXP1 = 31,          // 经验点数1
        EXP2 = 32,
        EXP3 = 33,
        GemstoneBlue = 34,  // 紫晶石
        GemstoneGreen = 35, // 齿轮
        GemstoneRed = 36,   // 钻石

    }

    /// <summary>
    /// Activates the pooled particle effect and nothing more.
    /// </summary>
    public class LoadCallbackPS : MyPool.IGetAssetListener
    {

        public void Succeed(GameObject go)
        {
            go.SetActive(true);
        }

        public void Failure()
        {

        }
    }

    /// <summary>
    /// Carries the award type so the award canvas can show the sprite for it once loaded.
    /// </summary>
    public class LoadCanvasMainOptionsCallback : ViewMgr.IShowViewListener
    {

        public int type = 0;

        public LoadCanvasMainOptionsCallback(int type)
        {
            this.type = type;
        }

        public void Failure()
        {
            
        }

        public void Succeed(BaseUI view)
        {
            // Views with any other name are ignored.
            if (view.viewName.CompareTo(ObjectName._canvas_GetDaoJu) == 0)
            {
                view.GetComponent<Canvas_GetDaoJu>().ChangeSprite(type);
            }
        }
    }

    /// <summary>
    /// Places a pooled award item at the given spawn point and lets it drop.
    /// </summary>
    public class LoadCallback : MyPool.IGetAssetListener
    {
        public Vector3 pos;
        public LoadCallback(Vector3 _pos)
        {
            pos = _pos;
        }

        public void Succeed(GameObject go)
        {
            Rigidbody rb = go.GetComponent<Rigidbody>();
            // Kinematic while being moved so the teleport and rotation are not handled by physics;
            // it is released below once mass is set.
            rb.isKinematic = true;
            go.SetActive(true);
            go.transform.position = pos;
            go.transform.localEulerAngles = new Vector3(270, 0, 0);
            // Only objects named exactly Coin_1 are added to the coin list and given mass 100;
            // other coins and magic coins get 200.
            if (go.name.CompareTo("Coin_1") == 0)
            {
                StaticData.currentToltalCoinList.Add(go);
                rb.mass = 100;
            }

            else if (go.CompareTag(ObjectName.CoinTag) || go.CompareTag(ObjectName.MagicCoinTag))
            {
                rb.mass = 200;
            }

            rb.isKinematic = false;

            if (go.CompareTag("Cake") || go.CompareTag("Pebble"))
            {
                go.transform.localEulerAngles = new Vector3(270, 0, 0);
            }
            if (go.CompareTag("Cake") ||
                go.CompareTag("meteorolite") || go.CompareTag("Inhale"))
            {
                AudioManager.Instance.PlayAudio(Audio_Type.Biscuit, go.transform.position, 1.0f);
            }
            if (go.CompareTag("Pebble"))
            {
                AudioManager.Instance.PlayAudio(Audio_Type.stoneFall, go.transform.position, 5.0f);
            }
            if (go.CompareTag(ObjectName.MagicCoinTag) || go.CompareTag(ObjectName.CoinTag))
            {
                // Reads the value after the first underscore in the name, for example Coin_5 gives
                // 5 and the big drop sound, Coin_1 gives the small one. Coin names must therefore
                // carry a number in that place.
                if (int.Parse(go.gameObject.name.Split('_')[1]) >= 2)
                {
                    AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_big, go.transform.position, 0.6f);
                }
                else
                {
                    AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_small, go.transform.position, 0.5f);
                }
                
                
            }
        }

        public void Failure()
        {

        }
    }


    public class LoadCallbackGetCoun : MyPool.IGetAssetListener 
    {
        public GameObject mGo;
        public LoadCallbackGetCoun(GameObject go)
        {
            mGo = go;
        }
        /// <summary>
        /// Places the pop-up at the coin's screen x with y fixed at 350, then tweens it up to a y
        /// of 360 to 429 over 0.5 to 0.8 seconds.
        /// </summary>
        public void Succeed(GameObject go)
        {
            go.SetActive(true);
            Vector3 _pos = Camera.main.WorldToScreenPoint(mGo.transform.position);
            go.transform.position = new Vector3(_pos.x, 350f, _pos.z);
            go.GetComponentInChildren<GetCount>().Show(mGo);
            iTween.MoveTo(go, new Vector3(go.transform.position.x, Random.Range(360, 430), 0),
                Random.Range(0.5f, 0.8f));
        }

        public void Failure()
        {

        }
    }

    public void PlayAnimator(int type)
    {
        // The callback sets the award canvas sprite for this type once the view is shown.
        ViewMgr.Instance.ShowView(ObjectName._canvas_GetDaoJu, null, new LoadCanvasMainOptionsCallback(type));
    }

    /// <summary>
    /// Spawns count items 0.05 seconds apart, so 5 items take about a quarter second; a count of 0
    /// spawns none.
    /// </summary>
    IEnumerator CreateDaoJu(string name, int count)
    {
        for (int i = 0; i < count; i++ )
        {
            // x ranges from -1.5 to 1.5 and y from 4 to 6; Random.Range(6, 6) returns 6, so z is
            // always 6.
            MyPool.GetObject(name, new LoadCallback(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4f, 6f), Random.Range(6, 6))));
            yield return new WaitForSeconds(0.05f);
        }
    }


    public GameObject parentUI;

    /// <summary>
    /// Reverse of showAward for spawned item names, returning 0 when no name matches; Pebble_1 maps
    /// to Turntable, not to the red magic crystal.
    /// </summary>
    public int ObjectNameGetItemId(string objectName)
    {
        if (objectName.CompareTo(ObjectName._Cake4) == 0)
        {
            return (int)AwardType.BigMac;
        }
        else if (objectName.CompareTo(ObjectName._Cake3) == 0)
        {
            return (int)AwardType.Doughnut;
        }
        else if (objectName.CompareTo(ObjectName._Cake1) == 0)
        {
            return (int)AwardType.Waffle;
        }
        else if (objectName.CompareTo(ObjectName._Cake2) == 0)
        {
            return (int)AwardType.FiletOFish;
        }
        else if (objectName.CompareTo(ObjectName._Cake5) == 0)
        {
            return (int)AwardType.Sandwich;
        }
        else if (objectName.CompareTo("Coin_1") == 0)
        {
            return (int)AwardType.Coin1;
        }
        else if (objectName.CompareTo("Coin_2") == 0)
        {
            return (int)AwardType.Coin2;
        }
        else if (objectName.CompareTo("Coin_3") == 0)
        {
            return (int)AwardType.Coin3;
        }
        else if (objectName.CompareTo("Coin_5") == 0)
        {
            return (int)AwardType.Coin5;
        }
        else if (objectName.CompareTo("Coin_10") == 0)
        {
            return (int)AwardType.Coin10;
        }
        else if (objectName.CompareTo("MagicCoin_1") == 0)
        {
            return (int)AwardType.MagicCoin1;
        }
        else if (objectName.CompareTo("MagicCoin_2") == 0)
        {
            return (int)AwardType.MagicCoin2;
        }
        else if (objectName.CompareTo("MagicCoin_3") == 0)
        {
            return (int)AwardType.MagicCoin3;
        }
        else if (objectName.CompareTo("MagicCoin_5") == 0)
        {
            return (int)AwardType.MagicCoin5;
        }
        else if (objectName.CompareTo("MagicCoin_10") == 0)
        {
            return (int)AwardType.MagicCoin10;
        }
        else if (objectName.CompareTo("MagicCoin_15") == 0)
        {
            return (int)AwardType.MagicCoin15;
        }
        else if (objectName.CompareTo("Pebble_1") == 0)
        {
            return (int)AwardType.Turntable;
        }
        else if (objectName.CompareTo("Item_Push") == 0)
        {
            return (int)AwardType.Push;
        }
        else if (objectName.CompareTo("Item_Wall") == 0)
        {
            return (int)AwardType.Wall;
        }
        else if (objectName.CompareTo("Item_Magnet") == 0)
        {
            return (int)AwardType.Magnet;
        }
        else if (objectName.CompareTo(ObjectName.meteoroliteName) == 0)
        {
            return (int)AwardType.Meteorite;
        }
        else if (objectName.CompareTo("Item_Slot") == 0)
        {
            return (int)AwardType.Slot;
        }
        else if (objectName.CompareTo("Item_PrizeBox") == 0)
        {
            return (int)AwardType.Box;  // 幸运大宝箱
        }

        // Zero is not an AwardType value, so callers can tell an unknown name from a known one.
        return 0;
    }
}
