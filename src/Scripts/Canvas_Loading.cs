/*
 * Drives the loading screen. On wake it hides the start button, zeroes the progress bar and starts
 * two repeating timers. SliderAnim moves the fill forward by random steps but stops just short of
 * full, while _Show_StartBtn polls once a second for StaticData.isCanNext. When that flag is set,
 * the bar jumps to 100%, both timers stop, and two seconds later the bar is swapped for the start
 * button. Pressing the button, or calling _waiteHideLoading (which waits five seconds), runs
 * waiteHideLoading, which hides this view and starts gifts, rewards, ads, first-run coins and
 * optional slot or turntable panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Loading : BaseUI
{
	static Canvas_Loading mInstance;
	public static Canvas_Loading Instance{
		get {
			return mInstance;
        }
    }
    
    private Button _startBtn;
    private GameObject _Loading_Start;
    private GameObject sliderBG;
    private Text num;
    private Image amount;
    /// <summary>
    /// _temp holds the latest random step; each step is 1, 2 or 3 times _offset, because the
    /// integer Random.Range excludes its upper bound.
    /// </summary>
    float _temp;
    float _offset = 0.02f;
    void Awake()
    {
        StaticData.currentGameState = StaticData.GameState.Loading;
        mInstance = this;
        _startBtn = transform.FindChild("start_Btn").GetComponent<Button>();
        _Loading_Start = GameObject.FindGameObjectWithTag("_Loading_Start").gameObject;
        sliderBG = transform.FindChild("sliderbg").gameObject;
        // The button stays hidden until loading is finished; its click hides the loading screen at
        // once, with no delay.
        if (_startBtn)
        {
            _startBtn.onClick.AddListener(StartGame);
            _startBtn.gameObject.SetActive(false);
        }
        if (sliderBG)
        {
            num = sliderBG.transform.FindChild("num").GetComponent<Text>();
            amount = sliderBG.transform.FindChild("amount").GetComponent<Image>();
        }
        if (amount && num)
        {
            amount.fillAmount = 0;
            // Concatenation yields the text "0%".
            num.text = 0f+ "%".ToString();
        }


        // The polling timer first fires after one second. The slider interval is drawn once here,
        // between 0.2 and 0.5 seconds, so its pace changes between loads but stays fixed within
        // one load.
        InvokeRepeating("_Show_StartBtn", 1, 1);
        InvokeRepeating("SliderAnim", 0, Random.Range(0.2f, 0.5f));
    }

    void StartGame()
    {
        waiteHideLoading();
    }
	/// <summary>
	/// Runs two seconds after loading completes. It swaps the bar for the button, blocks login and
	/// allows ads; the CancelInvoke drops any call still pending under this name.
	/// </summary>
	void Show_StartBtn()
    {
        if (MonoBehaviourSingleton<AdManager>.Instance)
        {
        }
        sliderBG.SetActive(false);
        _startBtn.gameObject.SetActive(true);
        StaticData.isCanLogin = false;
        StaticData.isCanShowAds = true;
        CancelInvoke( "Show_StartBtn");
    }
    public void _Show_StartBtn()
    {
        // Only once isCanNext is true does this stop the fake fill, show a true 100%, schedule the
        // button reveal and end its own polling.
        if (StaticData.isCanNext)
        {
            CancelInvoke("SliderAnim");
            amount.fillAmount = 1;
            num.text = 100+ "%".ToString();
            Invoke("Show_StartBtn", 2f);
            CancelInvoke( "_Show_StartBtn");
        }
    }
    /// <summary>
    /// Alternate path that hides the loading screen after five seconds instead of waiting for a
    /// button press.
    /// </summary>
    public void _waiteHideLoading()
    {
        Invoke("waiteHideLoading",5);
    }
    void waiteHideLoading()
	{
		// Hides the loading view and flags that play may start before any follow-up panels or
		// services are opened.
		ViewMgr.Instance.HideView(ObjectName._Canvas_Loading);
		StaticData.isCanStartGame = true;
		_Loading_Start.SetActive(false);
		
		//Push
		if(GoogleAnalyticsV4.instance.GetLaunchParam().CompareTo("PushGift") == 0)
		{
			// The launch parameter "PushGift" sets gift state 1 and "PushGiftAll" sets state 2;
			// both open the same push-gift view.
			StaticData.PushGiftState = 1;
			ViewMgr.Instance.ShowView(ObjectName._Canvas_PushGift,null,null,true);
		}
		if(GoogleAnalyticsV4.instance.GetLaunchParam().CompareTo("PushGiftAll") == 0)
		{
			StaticData.PushGiftState = 2;
			ViewMgr.Instance.ShowView(ObjectName._Canvas_PushGift,null,null,true);
		}
		
    	if (MonoBehaviourSingleton<PlayerManager>.Instance)
		{
			MonoBehaviourSingleton<PlayerManager>.Instance.StartOnlineReward();
		}
		if (MonoBehaviourSingleton<AdManager>.Instance)
        {
            MonoBehaviourSingleton<AdManager>.Instance.ShowBannerAd();
            MonoBehaviourSingleton<AdManager>.Instance.GoogleAnalyticsStartSession();
            MonoBehaviourSingleton<AdManager>.Instance.GoogleAnalyticsScreen("Gaming");

        }
		AudioManager.Instance.PlayAudio(23, Camera.main.transform.position, 0.3f);


		//Guide
		StaticData.Guide_1 = false;
		StaticData.Guide_2 = false;
		StaticData.Guide_3 = false;
		StaticData.Guide_4 = false;
		StaticData.Guide_5 = false;
		StaticData.Guide_3 = true;
		// First run only: a balance of under 100 coins gets 200 more (type 0), and under 200 magic
		// coins gets 200 more (type 1). A player with 50 coins ends at 250. Storing playerGuide as
		// 1 skips this on later loads.
		if (PlayerPrefs.GetInt("playerGuide") != 1)
		{
			if(PlayerPrefs.GetInt("currentTotalCoins") < 100)
				CalculateTotalCoin.addMagicOrCoin(0, 200);
			if(PlayerPrefs.GetInt("currentTotalMagicCoin") < 200)
				CalculateTotalCoin.addMagicOrCoin(1, 200);
			
			PlayerPrefs.SetInt("playerGuide", 1);
			if(ExchangeAward.Instance != null)
			{
			}
		}
		
		
		if (MonoBehaviourSingleton<GameLogic>.Instance)
        {
            MonoBehaviourSingleton<GameLogic>.Instance.CheckOfflineReward();
        }

		//Gifts
		if(PlayerPrefs.HasKey("GoldTotalCountLife"))
		{
			// Keeps the static default unless a saved value exists.
			StaticData.getGoldTotalCountLife = PlayerPrefs.GetInt("GoldTotalCountLife");
		}
		
		// SlotFirst takes priority, so at most one of these two views opens.
		if(CommonConfig.SlotFirst)
		{
			ViewMgr.Instance.ShowView(ObjectName._Canvas_NewSlots,null,null,true);
		}else if(CommonConfig.TurntableFirst)
		{
            ViewMgr.Instance.ShowView(ObjectName._Canvas_NewTurntable, null, null, true);
        }

        //Play Antoher Game.
        if (MonoBehaviourSingleton<GameLogic>.Instance)
        {
            MonoBehaviourSingleton<GameLogic>.Instance.BeginWaitShowGetMoreGame();
        }
	}
	  private void SliderAnim()
    {
        // A step is 0.02, 0.04 or 0.06. Example: fill 0.95 plus 0.06 would pass 0.99, so the fill
        // is parked at 0.98 or 0.99 and the timer stops. 100% is shown only when _Show_StartBtn
        // sets it.
        _temp = Random.Range(1, 4) * _offset;
        if (_temp + amount.fillAmount > 0.99f)//防止100%出现
        {
            CancelInvoke("SliderAnim");
            if (Random.Range(0, 2) == 0)
            {
                amount.fillAmount = 0.98f;
            }
            else
            {
                amount.fillAmount = 0.99f;
                
            }
        }
        else//100%以下正常随机        
        {
            amount.fillAmount += _temp;
        }
        // The int cast truncates rather than rounds the percentage.
        num.text = ((int)(amount.fillAmount * 100) + "%").ToString();
    }
}
