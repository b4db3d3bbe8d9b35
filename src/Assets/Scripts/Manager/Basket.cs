/*
 * Drives the moving basket. Each FixedUpdate it slides the basket back and forth along x, starts
 * the next queued award animation, and widens or restores it for the size buff. It also serves one
 * coin request from StaticData.getMoreGoldQueue and refills magic coins. Coins come from MyPool by
 * name and are placed by the nested LoadCallback. Two cooldown flags, StaticData.isS_award_cd and
 * isB_award_cd, are set true by Invoke timers and cleared when their reward pays out, so the 50
 * and 100 rewards pay at most once per cooldown.
 */
using UnityEngine;


public class Basket : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the instance that awoke last is the one returned.
    /// </summary>
    private static Basket mInstance;
    public static Basket Instance { get {return mInstance;}}

    /// <summary>
    /// Filled in Start. Index 0 of CoinNames is "Coin_1", the silver coin, which the swap branch in
    /// CreateCoin skips by drawing from index 1.
    /// </summary>
    private string[] CoinNames;
    private string[] MagicCoinNames;

    private Transform m_transform;
    private int shakeType;


    /// <summary>
    /// Inside Basket, the name LoadCallback resolves to this nested class, not the top-level one.
    /// So coins spawned here get no mass change and no drop sound, only placement and silver-coin
    /// tracking.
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
            Rigidbody rigidAsset = go.GetComponent<Rigidbody>();
            rigidAsset.isKinematic = true;
            go.SetActive(true);
            go.transform.position = pos;
            go.transform.localEulerAngles = new Vector3(270, 0, 0);
            if (go.name.Equals("Coin_1"))
            {
                StaticData.currentToltalCoinList.Add(go);
            }
            rigidAsset.isKinematic = false;
        }

        public void Failure()
        {
        }
    }

    void Awake()
    {
        mInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        m_transform = transform;
        CoinNames = new string[] { "Coin_1", "Coin_2", "Coin_3", "Coin_5", "Coin_10" };
        MagicCoinNames = new string[] { "MagicCoin_1", "MagicCoin_2", "MagicCoin_3", "MagicCoin_5", "MagicCoin_10", "MagicCoin_15" };
        // The small award becomes available after 600 s and the big one after 1800 s. A magic coin
        // is attempted every 300 s after that.
        Invoke("S_award_cd",_S_award_cd);
        Invoke("B_award_cd", _B_award_cd);
        InvokeRepeating("CreateOneMagicCoin", _createOneMagicCoin_cd, _createOneMagicCoin_cd);
    }

    private int direction = 1;
    private float offsetX = 2.3f;
   
    void FixedUpdate()
    {
      
        move();
        shakeRaward();
        moreWidth();
        // Only one queued request is handled per physics step, so a burst of requests is spread
        // over several steps.
        if (StaticData.getMoreGoldQueue.Count > 0)
        {
            getCoinOrMagicCoin(StaticData.getMoreGoldQueue.Dequeue());
        }
        // While the count stays at zero this runs every physics step, but the guards inside
        // CreateOneMagicCoin still apply.
        if(StaticData.currentMagicCoinCount <=0){
            CreateOneMagicCoin();
        }
    }

    private float _B_award_cd = 1800f;
    private float _S_award_cd = 600f;
    private float _createOneMagicCoin_cd = 300f;

    private void move()
    {
        // The basket holds still during the first two guide steps.
        if (StaticData.Guide_1 || StaticData.Guide_2) return;
        // The basket moves at 0.5 units per second in the current direction.
        m_transform.position = new Vector3(m_transform.position.x + direction * Time.deltaTime * 0.5f, m_transform.position.y, m_transform.position.z);
        // The bounds are not symmetric: it turns back at x >= 2.7 on the right and at x <= -2.3 on
        // the left.
        if (m_transform.position.x >= offsetX+0.4f)
        {
            direction = -1;
        }
        if (m_transform.position.x <= -offsetX)
        {
            direction = 1;
        }
    }

    /// <summary>
    /// Values 3, 5, 10 and 15 spawn a single coin through getCoin. Values 50 and 100 spawn a burst,
    /// but only while their cooldown flag is set. Any other value is ignored.
    /// </summary>
    void getCoinOrMagicCoin(int type){
        switch(type){
            case 3:
                getCoin(3);
            break;
        case 5:
            getCoin(5);
            break;
        case 10:
            getCoin(10);
            break;
            case 15:
            getCoin(15);
            break;
        case 50:
            if (StaticData.isS_award_cd)
            {
                // The pending timer is cancelled before it is restarted, so only one S_award_cd
                // call is ever scheduled.
                CancelInvoke("S_award_cd");
                StaticData.isS_award_cd = false;
                // The small award gives 5 coins and 2 magic coins. The big award in case 100 gives
                // 10 and 5.
                CreateGoldAndMagicCoin(5, 2);
                Invoke("S_award_cd", _S_award_cd);
            }
        break;
        case 100:
            if (StaticData.isB_award_cd)
            {
                StaticData.isB_award_cd = false;
                CancelInvoke("B_award_cd");
                CreateGoldAndMagicCoin(10, 5);
                Invoke("B_award_cd", _B_award_cd);
            }
            break;
        }

    }

    void S_award_cd(){
        StaticData.isS_award_cd = true;
    }

    void B_award_cd()
    {
        StaticData.isB_award_cd = true;
    }


    private void CreateGoldAndMagicCoin(int goldCount, int magicCoin)
    {
        for (int i = 0; i < goldCount; i++)
        {
            // The spawns are staggered by 0.1 s. A goldCount of 5 schedules calls at 0, 0.1, 0.2,
            // 0.3 and 0.4 s.
            Invoke("WaiteCreateCoin", i * 0.1f);
        }
        for (int i = 0; i < magicCoin; i++)
        {
            Invoke("WaiteCreateMagicCoin", i * 0.1f);
        }
    }

    /**
    * 等待生成金币
    */
    void WaiteCreateCoin()
    {
        // The integer Random.Range excludes its maximum, so x is one of -2 to 1 and y is 4 or 5.
        // The float range for z, 1 to 1.5, includes both ends.
        MyPool.GetObject(CoinNames[Random.Range(0, CoinNames.Length)], new LoadCallback(new Vector3(Random.Range(-2,2), Random.Range(4, 6), Random.Range(1f, 1.5f))), 0);
    }

    //生成魔法币
    void WaiteCreateMagicCoin()
    {
        MyPool.GetObject(MagicCoinNames[Random.Range(0, MagicCoinNames.Length)], new LoadCallback(new Vector3(Random.Range(-2, 2), Random.Range(4, 6), Random.Range(1f, 1.5f))), 0);
    }


    void shakeRaward()
    {
        if (StaticData.isCanStartGame == false)
            return;
        // Runs only when the game has started, no animation is playing, guide step 2 is off and
        // guide step 3 is set. isPlayAnimator stays true here and is reset elsewhere.
        if (StaticData.awardAnimaQueue.Count > 0 && StaticData.isPlayAnimator == false && StaticData.Guide_2 == false && StaticData.Guide_3)
        {
            StaticData.isPlayAnimator = true;
            shakeType = StaticData.awardAnimaQueue.Dequeue();
            StaticData.currentAwardType = shakeType;

            // Each listed case passes its own value through. An unlisted value is still dequeued
            // but plays nothing.
            switch (shakeType)
            {
                case (int)AwardType.Reward_3:
                    PlayAnimation((int)AwardType.Reward_3);
                    break;
                case (int)AwardType.Reward_50:
                    PlayAnimation((int)AwardType.Reward_50);
                    break;
                case (int)AwardType.Reward_100:
                    PlayAnimation((int)AwardType.Reward_100);
                    break;
                case (int)AwardType.Reward_15:
                    PlayAnimation((int)AwardType.Reward_15);
                    break;
                case (int)AwardType.Reward_25:
                    PlayAnimation((int)AwardType.Reward_25);
                    break;
                default:
                    break;
            }
        }
    }


    /**
     * 播放转盘动画
     */
    private void PlayAnimation(short type)
	{
		// Type 1 starts the slot, spends one ChouJiangCount and redraws the stars with the new
		// count. Types 2 to 5 open the turntable view and carry the type in the callback.
		if (type == 1)
		{
			Canvas_ChouJiang.Instance.StartSlot();
			StaticData.ChouJiangCount--;
			Canvas_BG.Instance.showStars(StaticData.ChouJiangCount);
		}
        else if (type == 2)
		{
            ViewMgr.Instance.ShowView(ObjectName._Canvas_Turntable, null, new LoadCanvasMainOptionsCallback(type), true);
		}
        else if (type == 3)
		{
            ViewMgr.Instance.ShowView(ObjectName._Canvas_Turntable, null, new LoadCanvasMainOptionsCallback(type), true);
		}
        else if (type == 4)
        {
            ViewMgr.Instance.ShowView(ObjectName._Canvas_Turntable, null, new LoadCanvasMainOptionsCallback(type), true);
        }
        else if (type == 5)
        {
            ViewMgr.Instance.ShowView(ObjectName._Canvas_Turntable, null, new LoadCanvasMainOptionsCallback(type), true);
        }
	}

    public class LoadCanvasMainOptionsCallback : ViewMgr.IShowViewListener
    {
        public int type;
        public LoadCanvasMainOptionsCallback(int type)
        {
            this.type = type;
        }

        public void Failure()
        {
            
        }

        /// <summary>
        /// Maps types 2, 3, 4 and 5 to RotateType one, two, three and four, and sets the mode
        /// before initData runs.
        /// </summary>
        public void Succeed(BaseUI view)
        {
            if (type == 2)
            {
                Canvas_Turntable.Instance.myRotateType = Canvas_Turntable.RotateType.one;
                Canvas_Turntable.Instance.initData();
            }
            else if (type == 3)
            {
                Canvas_Turntable.Instance.myRotateType = Canvas_Turntable.RotateType.two;
                Canvas_Turntable.Instance.initData();
            }
            else if (type == 4)
            {
                Canvas_Turntable.Instance.myRotateType = Canvas_Turntable.RotateType.three;
                Canvas_Turntable.Instance.initData();
            }
            else if (type == 5)
            {
                Canvas_Turntable.Instance.myRotateType = Canvas_Turntable.RotateType.four;
                Canvas_Turntable.Instance.initData();
            }
        }
    }

    /// <summary>
    /// Maps the reward value to a coin name: 3 to Coin_2, 5 to Coin_3, 10 to Coin_5 and 15 to
    /// Coin_10.
    /// </summary>
    void getCoin(int count){
        switch(count){
            case 3:
            CreateCoin("Coin_2");
                break;
            case 5:
            CreateCoin("Coin_3");
                break;
            case 10:
            CreateCoin("Coin_5");
                break;
        case 15:
            CreateCoin("Coin_10");
                break;
        }
    }

    void CreateCoin(string name)
    {
        // Random.Range(1, 3) gives 1 or 2 with equal chance. On 1 the named coin spawns at a
        // random spot. On 2 a tracked silver coin is replaced in place by a random non-silver
        // coin, and the name argument is not used.
        int ran = Random.Range(1, 3);//0,1(1银币,2超大金币)
        if (ran == 1)
        {
            MyPool.GetObject(name, new LoadCallback(new Vector3(Random.Range(-2, 2), Random.Range(4, 6), Random.Range(1f, 1.5f))), 0);
        }
        else
        {
            // If no silver coins are tracked, the second branch spawns nothing.
            if (StaticData.currentToltalCoinList.Count <= 0)
                return;
            GameObject temp = StaticData.currentToltalCoinList[Random.Range(0, StaticData.currentToltalCoinList.Count)];

            // The coin is taken out of the list before it goes back to the pool, so the list keeps
            // only silver coins still in play.
            StaticData.currentToltalCoinList.Remove(temp);
            Vector3 pos = temp.transform.position;
            MyPool.ReturnObject(temp);
            MyPool.GetObject(CoinNames[Random.Range(1, CoinNames.Length)], new LoadCallback(pos), 0);
        }
    }

    /// <summary>
    /// 生成魔法币
    /// </summary>
    void CreateOneMagicCoin()
    {
        // Requires the guide to be finished (playerGuide == 1), the game to have started and fewer
        // than 10 magic coins.
        if(PlayerPrefs.GetInt("playerGuide") != 1)return;
        if (StaticData.isCanStartGame == false) return;
        if (StaticData.currentMagicCoinCount >= 10) return;
        MyPool.GetObject(MagicCoinNames[Random.Range(0, MagicCoinNames.Length)], new LoadCallback(new Vector3(Random.Range(-2, 2), Random.Range(4, 6), Random.Range(1f, 1.5f))), 0);
    }

    private Vector3 startScale = new Vector3(3.75f, 5, 3.75f);
    private Vector3 addScale = new Vector3(3.75f, 5, 6);
    private Vector3 startPos = new Vector3(0, 0.6f, -4f);
    private Vector3 changePos = new Vector3(0, -0.8f, -4f);
    private bool isChangePos = true;
    /// <summary>
    /// While isBasketScale is set, basketTime counts down every step and the wider scale is used,
    /// with z going from 3.75 to 6. Once the time falls below zero, the flag is cleared, the time
    /// is clamped to 0 and player animation 19 plays; the next step restores the normal scale.
    /// </summary>
    public void moreWidth()
    {
        if(StaticData.isBasketScale){
            StaticData.basketTime -= Time.deltaTime;
            if(StaticData.basketTime < 0){
                StaticData.isBasketScale = false;
                StaticData.basketTime = 0;
                isChangePos = true;
                PlayerAnimator.Instance._playAttack(19);
            }
            m_transform.localScale = addScale;
        }else{
            m_transform.localScale = startScale;
        }
    }
}
