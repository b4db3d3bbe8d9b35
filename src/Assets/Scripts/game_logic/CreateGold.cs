/*
 * Spawns coins from the shared object pool, either one per tap on the create panel or in timed
 * bursts for rewards. A tap costs coins plus one charge from StaticData.currentGoldCount.
 * AddGoldCount refills the charges every two seconds: normally one at a time, and four at a time
 * after they run out. Each frame, Update also takes one value from StaticData.expendGoldQueue and
 * dispatches it. Burst methods schedule spawn helpers by name with Invoke and set
 * StaticData.isMaxCreate until a scheduled stopMaxCreate clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateGold : MonoBehaviour
{

	/// <summary>
	/// Set in Start rather than Awake, so Instance stays null until this component's Start has run.
	/// </summary>
	private static CreateGold mInstance;
	public static CreateGold Instance
	{
		get { return mInstance; }
	}

    Ray ray;
    /// <summary>
    /// Filled by the raycast in create and read by ClickCreate for the spawn x position, so
    /// ClickCreate depends on being called right after a successful raycast.
    /// </summary>
    RaycastHit hit;
    int clickCount;
    int randomCount;

    public float _heigh = 6;
    public float _posZ = 3;

    /// <summary>
    /// Refill mode: true adds one charge per tick up to the maximum, false adds four per tick; it
    /// turns false when charges hit zero and true again at the maximum.
    /// </summary>
    bool isCDType = true;//true:回复8个  false:4*2倍率获取金币

    void Start()
    {
        mInstance = this;
        StaticData.currentGoldCount = StaticConstant.maxGoldCount;
        // The first refill runs immediately, then every two seconds of scaled time, so refills
        // stop while timeScale is zero.
        InvokeRepeating("AddGoldCount", 0, 2f);

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            create();
        }

        // Only one queued value is handled per frame, so several queued values are spread over
        // that many frames.
        expendGold_award();
    }

    //点击创建金币
    void create()
    {
        // Each guard drops the tap without cost: isBreak set, a target frame rate of 15 or less,
        // any state other than GameUI, fewer coins than the tap cost, the loading canvas still
        // active, or a zero time scale.
        if (StaticData.isBreak)
        {
            return;
        }

        //FPS低于15
        if (Application.targetFrameRate <= 15)
        {
            return;
        }

        if (StaticData.currentGameState != StaticData.GameState.GameUI)
        {
            return;
        }

        //币数量不足
        if (StaticData.currentTotalCoins < (int)GameLogic.Instance.CurDoubleType)
        {
            return;
        }

        //当没有加载Loading界面
        if (Canvas_Loading.Instance.gameObject.activeInHierarchy)
        {
            return;
        }

        if (Time.timeScale == 0)
        {
            return;
        }

        //可产生金币个数大于0时创建
        if (StaticData.currentGoldCount > 0)
        {
            // Needs a camera tagged MainCamera; a tap that hits nothing, or any object other than
            // createPanel, spends nothing.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name == "createPanel")
                {

                    // A successful tap puts refill back into one-per-tick mode, even if
                    // AddGoldCount had switched to four per tick.
                    isCDType = true;

                    // Spends one charge here and then the integer value of CurDoubleType in coins,
                    // passed as a negative short. Example: with a cost of 2 and 5 coins held, the
                    // tap leaves 3 coins and one charge fewer.
                    StaticData.currentGoldCount--;
                    Canvas_BG.Instance.showCreateCD();

                    //扣除产生金币需要的金币数量
                    CalculateTotalCoin.returnMagicOrCoin(0, (short)(-1 * (int)GameLogic.Instance.CurDoubleType));
                    StaticData.statisticsExpendGoldTotalCount();
                    ClickCreate();
                }
            }
        }
    }

    void ClickCreate()
    {
        clickCount++;

        // The coin drops at the tapped x position, with the fixed _heigh and _posZ values for y
        // and z.
        MyPool.GetObject("Coin_1", new LoadCallback(new Vector3(hit.point.x, _heigh, _posZ)));
        AudioManager.Instance.PlayAudio(1, new Vector3(hit.point.x, _heigh, _posZ), 0.05f);

        //刷新上一次在线时间
        if (GameLogic.Instance)
        {
            GameLogic.Instance.SaveOnlineTime();
        }

        //引导
        if (Canvas_GameUI.Instance != null)
        {
            Canvas_GameUI.Instance.CloseGuide();
        }

        // Every 20th tap grants a sampled reward and every 100th shows an interstitial ad, so the
        // 100th tap does both.
        if (clickCount % 20 == 0)
        {
            RewardItemForClick();
        }
        if (clickCount % 100 == 0)
        {
            AdManager.Instance.ShowInterstitialAd();
        }

    }

    void RewardItem(int itemtype, int count)
    {

    }

    //点击创建金币奖励
    void RewardItemForClick()
    {
        // The reward table is chosen by the tap cost; for example, a CurDoubleType value of 2
        // looks up click_reward2. A null result grants nothing.
        string name = "click_reward" + (int)GameLogic.Instance.CurDoubleType;

        RewardInfo result = RewardManager.GetRewardInfoByName(name);
        if (result != null)
        {
            string tableName = string.Empty;
            int tableNumber = 0;
            result.Sample(ref tableName, ref tableNumber);

            // The sampled table name carries the award item id as text; int.Parse throws if it is
            // not a whole number.
            int awardId = int.Parse(tableName);

            ExchangeAward.Instance.showAward(awardId, tableNumber);
        }
    }

    void expendGold_award()
    {
        if (StaticData.expendGoldQueue.Count > 0)
        {
            int value = StaticData.expendGoldQueue.Dequeue();
            // Values other than 100, 150 and 300 are dequeued and dropped.
            switch (value)
            {
                case 100:
                    RandomCreateGold();
                    break;
                case 150:
                    StaticData.isS_award_cd = true;
                    break;
                case 300:
                    StaticData.isB_award_cd = true;
                    break;
                default:
                    break;
            }
        }
    }

    void RandomCreateGold()
    {
        // The integer Random.Range excludes its maximum, giving 5 to 9 coins; with 7, they spawn
        // at 0, 0.1, and so on up to 0.6 seconds.
        randomCount = Random.Range(5, 10);
        for (int i = 0; i < randomCount; i++)
        {
            Invoke("waiteCreate", i * 0.1f);
        }
    }

    //创建收集金币道具
    public void CreateCoin_ShouJi(int count)
    {
        StaticData.isMaxCreate = true;
        // Spawns count / 10 Coin_10 objects, dropping the remainder. For a count of 55, that is 5
        // coins at 0.09 s steps, while isMaxCreate is cleared at 55 × 0.07 = 3.85 s.
        for (int i = 0; i < count / 10; i++)
        {
            Invoke("NewWaiteCreate", i * 0.09f);
        }
        Invoke("stopMaxCreate", count * 0.07f);
    }

    public void CreateManyCoin(int count)
    {
        StaticData.isMaxCreate = true;
        for (int i = 0; i < count; i++)
        {
            // The last coin is scheduled at (count - 1) × 0.09 s and stopMaxCreate at count × 0.09
            // s, one step later.
            Invoke("waiteCreate", i * 0.09f);
        }
        Invoke("stopMaxCreate", count * 0.09f);
    }

    //创建奖励金币
    public void CreateManyCoin(ExchangeAward.AwardType type, int count)
    {
        // An award type with no branch spawns nothing, but isMaxCreate is still set and then
        // cleared after count × 0.09 s.
        StaticData.isMaxCreate = true;
        if (type == ExchangeAward.AwardType.Coin1)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateCoin1", i * 0.09f);
            }
        }
        else if (type == ExchangeAward.AwardType.Coin2)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateCoin2", i * 0.09f);
            }
        }
        else if (type == ExchangeAward.AwardType.Coin3)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateCoin3", i * 0.09f);
            }
        }
        else if (type == ExchangeAward.AwardType.Coin5)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateCoin5", i * 0.09f);
            }
        }
        else if (type == ExchangeAward.AwardType.Coin10)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateCoin10", i * 0.09f);
            }
        }
        else if (type == ExchangeAward.AwardType.MagicCoin1)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateMagicCoin1", i * 0.09f);
            }
        }
        else if (type == ExchangeAward.AwardType.MagicCoin10)
        {
            for (int i = 0; i < count; i++)
            {
                Invoke("WaiteCreateMagicCoin10", i * 0.09f);
            }
        }
        Invoke("stopMaxCreate", count * 0.09f);
    }

    void stopMaxCreate()
    {
        StaticData.isMaxCreate = false;
    }

    //实例化
    void waiteCreate()
    {
        // z uses the int overload of Random.Range, so it is 3 or 4, while x and y are any float in
        // their ranges; the helpers below share this spread and differ only in the pooled object
        // name.
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_1", new LoadCallback(_pos));
    }
    void NewWaiteCreate()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_10", new LoadCallback(_pos));
    }
    void WaiteCreateCoin1()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_1", new LoadCallback(_pos));
    }
    void WaiteCreateCoin2()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_2", new LoadCallback(_pos));
    }
    void WaiteCreateCoin3()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_3", new LoadCallback(_pos));
    }
    void WaiteCreateCoin5()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_5", new LoadCallback(_pos));
    }
    void WaiteCreateCoin10()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("Coin_10", new LoadCallback(_pos));
    }
    void WaiteCreateMagicCoin1()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("MagicCoin_1", new LoadCallback(_pos));
    }
    void WaiteCreateMagicCoin10()
    {
        Vector3 _pos = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(4f, 5f), Random.Range(3, 5));
        MyPool.GetObject("MagicCoin_10", new LoadCallback(_pos));
    }

    void AddGoldCount()
    {
        // Example with a maximum of 10: from 0 charges, ticks give 4, then 8, then 12 clamped to
        // 10, and the next tick sees the maximum and returns to single steps. Charges that never
        // reach zero refill one per tick.
        if (StaticData.currentGoldCount == 0)
        {
            isCDType = false;
        }
        if (StaticData.currentGoldCount == StaticConstant.maxGoldCount)
        {
            isCDType = true;
        }
        //4倍率
        if (!isCDType)
        {
            StaticData.currentGoldCount += 4;
            Canvas_BG.Instance.showCreateCD();
        }
        //1倍率
        if (StaticData.currentGoldCount < StaticConstant.maxGoldCount && isCDType)
        {
            StaticData.currentGoldCount++;
            Canvas_BG.Instance.showCreateCD();
        }
        if (StaticData.currentGoldCount >= StaticConstant.maxGoldCount)
        {
            StaticData.currentGoldCount = StaticConstant.maxGoldCount;
            if (Canvas_BG.Instance)
            {
                Canvas_BG.Instance.showCreateCD();
            }
        }
    }

    /// <summary>
    /// Pool listener that places each spawned coin; Failure does nothing, so a failed fetch simply
    /// yields no coin.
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
            // The body is kinematic while it is moved and rotated, then made dynamic again so it
            // falls from the new pose.
            go.GetComponent<Rigidbody>().isKinematic = true;
            go.SetActive(true);
            go.transform.position = pos;
            go.transform.localEulerAngles = new Vector3(270, 0, 0);
            if (go.name.Equals("Coin_1"))
            {
                // Only objects named exactly Coin_1 enter currentToltalCoinList; DestroyGoldPanel
                // removes them with the same name check.
                StaticData.currentToltalCoinList.Add(go);
            }
            go.GetComponent<Rigidbody>().isKinematic = false;
            AudioManager.Instance.PlayAudio(Audio_Type.coin_drop_small, go.transform.position, 0.5f);
        }

        public void Failure()
        {
        }
    }
}
