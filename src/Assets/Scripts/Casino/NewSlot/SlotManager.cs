/*
	Script to manage the entire slot.
	Starting spins.
	Stopping items.
	Determining the result
	etc.
*/

using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;



/// <summary>
/// Runs the slot machine as a whole. It loads per-column label weights and a table of reward
/// patterns from two CSV files through RewardManager callbacks, and gives slot items weighted
/// random labels. On a spin it charges magic coins scaled by the bet multiplier, starts
/// ColumnManager spinning and plays a looping sound. When the last column reports it has stopped,
/// it waits one second, then matches the results against the reward patterns and pays out.
/// isSpinning and fLastComplete together gate spins and bet changes.
/// </summary>
public class SlotManager : MonoBehaviour {

	/// <summary>
	/// Static, so the count outlives this component; the interstitial ad is shown on every
	/// SlotShowAdCount-th spin.
	/// </summary>
	private static int playSlotTimes = 0;
	const int SlotShowAdCount = 15;
	public static bool IS_AUTO_SPIN = false;

    public  GameObject UINotEngoughMaigcCoins;
	public GameObject UIPayTable;
    public SlotsRewardPopup rewardPopup;

	// The instance (not object, this script can't be added to another object) of this script
	internal static SlotManager instance = null;

	// Speed at which items will spin
	public float spinSpeed = 10f;
	// Time in seconds for which items spin
	public float timeOfSpin = 2f;
	// Vertical gap between two items
	public float verticalGap = 100f;

    public Text nowCoinNum;
    public Text nowMagicNum;
	public Text labelMulitiplier;
	public Text labelMagicCosume;
	public Text LevelWarningText;

    public RawImage rewardIcon;
	public Text labelLastReward;

	/// <summary>
	/// One row of slotsrewards.csv. In labels, 'x' matches any result. rewardnames is a numeric
	/// string that indexes textureRewardIcon and picks the payout branch. count is the base amount
	/// before the bet multiplier.
	/// </summary>
	private class RewardLabels
	{
		public char[] labels;
        public string rewardnames;
        public int count;
        public string soundname;
	}


    
	// Number of lines played
	internal int noOfLinesSelected = 25;

	// Bet per line (if playing on 25 lines then total bet will be 25 * betPerLineAmount
	internal int betPerLineAmount = 20;


	char[] slotlabels;
	float[] labelProbablity;
	List<RewardLabels> rewardList;


    public Texture[] textureSlotItems;
    public Texture[] textureRewardIcon;  
    internal GameObject slotItemPrefab;
    public Transform[] activeFrameReward;

	private int betMultiplier = 1;
	private int magicCoinBase = 10;

	/// <summary>
	/// Buffers filled line by line while slotslabels.csv is parsed, then turned into colProbablity
	/// and dropped.
	/// </summary>
	List<int> weightTemp = null;
	List<char> labelsTemp = null;

	int countElement = 0;
	internal bool bonusinFreeSpin = false;
	internal bool isSpinning = false;
	public int totalBetAmount = 0;
	public int currentSpinWinningAmount = 0;

	// Use this for initialization
	void Start () {
		UpdateMoneyNum();
		LoadDataFiles();
		updateBet();
	}

	void OnEnable(){
		UpdateMoneyNum();
	}

	/// <summary>
	/// Called every 0.1 s during a spin. A stored "sound" value of 1 stops the source. Any other
	/// value, including a missing key (GetInt returns 0), starts the loop clip unless it is already
	/// playing.
	/// </summary>
	void PlayAudio(){
		AudioSource source = GetComponent<AudioSource>();
		if(source == null)
			return;

		if (PlayerPrefs.GetInt ("sound") == 1) {
			if (source.isPlaying) {
				source.Stop ();
			}
		} else {
			if (!source.isPlaying) {
				source.volume = 1;
				source.clip = ResourceManager.Load<AudioClip> (ResourceType.Sound, "New_Slot2");
				source.Play ();
			}
		}
	}

	void UpdateMoneyNum(){
        if(nowCoinNum != null)
		    nowCoinNum.text = string.Format("{0}", StaticData.currentTotalCoins);

        if (nowMagicNum != null)
		    nowMagicNum.text = string.Format("{0}", StaticData.currentTotalMagicCoin);
	}


    public Texture GetSlotTextureByIndex(int index){
        return textureSlotItems[index];
    }

    public char GetSlotLabelByIndex(int index)
    {
        return slotlabels[index];
    }

    public Texture GetRewardTexture(string rewardname)
    {
        // The reward name must parse as an integer that is a valid index into textureRewardIcon.
        return textureRewardIcon[int.Parse(rewardname)];
    }

	void updateBet(){
		string text = string.Format("{0}", betMultiplier);
		labelMulitiplier.text = text;

		// The shown cost is magicCoinBase times the multiplier; for example, multiplier 3 gives 10
		// * 3 = 30.
		text = string.Format ("{0}", magicCoinBase * betMultiplier);
		labelMagicCosume.text = text;
	}

	// return 9999 if not found it.
	int GetPlayerMinLevelByBet(int bet){
		// bet is a 1-based multiplier, so multiplier 2 reads slotPlayerLevels[1]. Beyond the
		// table, 9999 marks that no higher bet exists.
		int index = bet - 1;
		if (index >= RewardManager.inst.slotPlayerLevels.Length) {
			return 9999;
		} else {
			return RewardManager.inst.slotPlayerLevels [index];
		}
	}

	public void AddBet(){
		if (IsCanSpin () == false) {
			return;
		}

		// Checks the level needed for the next multiplier, not the current one.
		int min = GetPlayerMinLevelByBet (betMultiplier + 1);
		if (min == 9999) {
			return;
		}

		if (StaticData.myPlayer.level < min) {
			if (LevelWarningText != null) {
				LevelWarningText.text = "Your level require " + min;
				LevelWarningText.gameObject.transform.parent.gameObject.SetActive (true);
			}
			return;
		}

		betMultiplier++;
		updateBet();
	}

	public void SubBet(){
		if (IsCanSpin () == false) {
			return;
		}

		betMultiplier--;

		// Keeps the multiplier at 1 or more, so the cost and reward scaling never reach zero.
		if(betMultiplier <= 1) {
			betMultiplier = 1;
		}

		updateBet();
	}

	void Update () {
        // Refreshes the currency labels every frame, so changes made elsewhere appear at once.
        UpdateMoneyNum();
	}

	// Loads the label probability and reward data files.
	private void LoadDataFiles()
	{
		
		// Clears earlier data, because the parse callbacks only append.
		weightTemp = null;
		labelsTemp = null;

		slotlabels = null;
		rewardList = new List<RewardLabels> ();

		RewardManager.StartLoadDataFiles ("slotslabels.csv", processLabelProbablity, processLabelProbablityCompleted);
		RewardManager.StartLoadDataFiles ("slotsrewards.csv", processRewards, processRewardsCompleted);
	}

    // get slot rewards.
    public bool GetReward(char[] results, out char[] temps, ref string rewardname, ref int count, out string rewardsoundname)
    {
        temps = null;
        rewardsoundname = null;
		// Returns the first row whose pattern matches, in list order. Because the list is reversed
		// after loading, later rows in the file are tried first. For example, results "AAB" match
		// the pattern "AAx". A pattern longer than results would index past its end.
		for (int i=0; i<rewardList.Count; ++i) {
			RewardLabels rl = rewardList [i];

			bool equal = true;
			for (int j = 0; j < rl.labels.Length; j++) {
				if (rl.labels [j] == 'x') {
					continue;
				}
				if (rl.labels [j] != results [j]) {
					equal = false;
					break;
				}
			}

			if (equal == true) {
                rewardname = rl.rewardnames;
				// Copy of the matched pattern; CalculateWinningAmount uses it to decide which
				// reward frames to light.
				temps = new char[rl.labels.Length];
				for (int j = 0; j < rl.labels.Length; j++) {
					temps [j] = rl.labels [j];
				}
                // The base count is scaled by the bet; a row count of 50 at multiplier 3 pays 150.
                count = rl.count * betMultiplier;
                rewardsoundname = rl.soundname;
                return true;
			}
		}

        return false;
	}

	private void processRewards(string text) {
		// Each line holds pattern, reward name and count, plus an optional sound name as a fourth
		// field.
		string[] array = text.Split (new char[]{ ',' });
		RewardLabels r = new RewardLabels ();
		r.labels = array [0].ToCharArray ();
        r.rewardnames = array[1];
        r.count = int.Parse(array[2]);
        if (array.Length > 3)
        {
            r.soundname = array[3];
        }
        else
        {
            r.soundname = null;
        }

		rewardList.Add (r);
        Debug.LogWarning(text);
	}

	private void processRewardsCompleted() {
		// Reverses the table so the last file row has the highest priority in GetReward.
		rewardList.Reverse ();
        ColumnManager.instance.Reset();
	    ResetAll();
    }


    //邻近抽奖算法相关变量和方法
    ProbablityItem[] colProbablity;

    public int GetRandomSlotLabelByColumn(int col)
    {
        // Returns label index 0 until the label file has finished loading.
        if (colProbablity == null)
            return 0;

        return colProbablity[col].Sample();
    }
    
	private void processLabelProbablity(string text) {
		string[] array = text.Split (new char[]{ ',' });
		if (weightTemp == null) {
			weightTemp = new List<int> ();
		}

		if (labelsTemp == null) {
			labelsTemp = new List<char> ();
		}

		// Only the first character of the first field is kept as the label. The remaining fields,
		// one weight per column, are appended in row order.
		labelsTemp.Add (array [0].ToCharArray () [0]);

		for (int i = 1; i < array.Length; ++i) {
			weightTemp.Add (int.Parse (array [i]));
		}
	}

	private void processLabelProbablityCompleted() {
		slotlabels = labelsTemp.ToArray ();
		labelsTemp = null;
        // weightTemp is flat and row-major, one row per label. The column count is the total
        // divided by the number of labels, so every row must have the same number of weights.
        int CountX = weightTemp.Count / slotlabels.Length;
	    colProbablity = new ProbablityItem[CountX];
        for (int j = 0; j < CountX; j++)
        {
            int[] weights = new int[slotlabels.Length];
            for (int i = 0; i < slotlabels.Length; i++)
            {
                // Picks column j of label i. For example, with 3 labels and 3 columns, column 1
                // takes entries 1, 4 and 7. The sampled index is then used as a texture index by
                // SlotItemNew.
                weights[i] = weightTemp[i*CountX+j];
            }
            colProbablity[j] = new ProbablityItem(weights);
    	} 
        weightTemp = null;
	}

	internal GameObject GetPopUpObject(){
		return null;
	}

	void Awake () {
		instance = this;
	}

	private bool IsCanSpin()
	{
		// Blocks spins and bet changes for 1.5 s after the last spin ends. Because fLastComplete
		// starts at 0, this also covers the first 1.5 s after the level loads.
		if(Time.timeSinceLevelLoad - fLastComplete < 1.5f)
		{
			return false;
		}
		if (isSpinning) {
			return false;
		}

		return true;
	}
    float fLastComplete;
	public void SpinButtonClicked () {
        if (IsCanSpin() == false) {
			return;
		}

		int betBase = magicCoinBase * betMultiplier;
        // The full cost, base times multiplier, must be held before anything is deducted.
        if (StaticData.currentTotalMagicCoin < betBase)
        {
			if (UINotEngoughMaigcCoins != null) {
            	UINotEngoughMaigcCoins.SetActive(true);
			}
	        return;
		}
        GoogleAnalyticsV4.instance.LogEvent("NewSlots", "StartSlot", "bet" + betMultiplier, 0);
        // The cost is deducted as a negative amount, cast to short.
        CalculateTotalCoin.addMagicOrCoin ((short)MoneyType.MagicCoin, (short)(-betBase));

		UpdateMoneyNum ();
        // Hides the previous win's frames and clears amounts before the new spin, so stale
        // highlights never show.
        ResetAll();
        isSpinning = true;
		// Initializing the amount going in slot spin by resetting all the related values.
		ResetAllAmount ();

		StartCoroutine(ColumnManager.instance.StartSpinningColumn());
        //play sound.
        InvokeRepeating("PlayAudio", 0f, 0.1f);
		playSlotTimes++;
		if (playSlotTimes % SlotShowAdCount == 0) {
			MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd ();
		}
		StaticData.interaction_StartSlots++;
	}

	internal void OnSpinComplete(){
		// Called once per spin by the column whose index is 2. The timestamp starts the IsCanSpin
		// cooldown, and the payout is delayed one second.
		fLastComplete = Time.timeSinceLevelLoad;
		isSpinning = false;
		Invoke("_SpinCompleted",1f);
		
        //stop play audio
        CancelInvoke("PlayAudio");
	}

    void _StopSpinSound()
    {
    }

	void _SpinCompleted(){
		CalculateWinningAmount();
	}


    bool isBigPrize = false;

    void CalculateWinningAmount()
    {
        currentSpinWinningAmount = 0;

        // One label per column. The log line reads the first three.
        char[] results = ColumnManager.instance.GetSlotSpinResults();
        char[] temps=null;
        string rewardname = string.Empty;
        int count=0;
        string rewardsoundname;
		Debug.LogFormat ("the results is {0}{1}{2}", results [0], results [1], results [2]);
        bool bfind = GetReward(results, out temps, ref rewardname, ref count, out rewardsoundname);

        if (bfind)
        {
            if (rewardIcon != null)
                rewardIcon.texture = GetRewardTexture(rewardname);
			if (labelLastReward != null) {
				labelLastReward.text = string.Format ("{0}", count);
			}

			if (rewardPopup != null) {
				rewardPopup.itemType.texture = GetRewardTexture (rewardname);
				rewardPopup.textNum.text = string.Format ("x{0}", count);
			}
            // "0" pays coins and "1" pays magic coins. "2" to "4" add to blue, green and red gem
            // counts held as share values and mirrored in StaticData. Any other name still shows
            // the icon and popup but grants nothing.
            if(rewardname == "0")
            {
                CalculateTotalCoin.addMagicOrCoin ((short)MoneyType.Coin, count);

				if (rewardPopup != null) {
					rewardPopup.textLabel.text = "Get[Coin]";
				}
                UpdateMoneyNum();
            }
            else if (rewardname == "1")
            {
				CalculateTotalCoin.addMagicOrCoin ((short)MoneyType.MagicCoin, count);
                UpdateMoneyNum();

				if (rewardPopup != null) {
					rewardPopup.textLabel.text = "Get[MagicCoin]";
				}
            }
			else if(rewardname == "2")
			{
				int value = GoogleAnalyticsV4.instance.GetShareValue (CommonConfig.BlueDiamondName, 0);
				value += count;
				GoogleAnalyticsV4.instance.SetShareValue (CommonConfig.BlueDiamondName, value);
				StaticData.GemstoneBlueCount = value;

				if (rewardPopup != null) {
					rewardPopup.textLabel.text = string.Empty;
				}
			}
			else if(rewardname == "3")
			{
				int value = GoogleAnalyticsV4.instance.GetShareValue (CommonConfig.GreenDiamondName, 0);
				value += count;
				GoogleAnalyticsV4.instance.SetShareValue (CommonConfig.GreenDiamondName, value);
				StaticData.GemstoneGreenCount = value;

				if (rewardPopup != null) {
					rewardPopup.textLabel.text = string.Empty;
				}
			}
			else if(rewardname == "4")
			{
				int value = GoogleAnalyticsV4.instance.GetShareValue (CommonConfig.RedDiamondName, 0);
				value += count;
				GoogleAnalyticsV4.instance.SetShareValue (CommonConfig.RedDiamondName, value);
				StaticData.GemstoneRedCount = value;
				
				if (rewardPopup != null) {
					rewardPopup.textLabel.text = string.Empty;
				}
			}
            //play sound
            string soundname = "Slots_Win_01";
            // A reward row with no sound name falls back to the default win sound.
            if (!string.IsNullOrEmpty(rewardsoundname))
            {
                soundname = rewardsoundname;
            }
            AudioClip clip = ResourceManager.Load<AudioClip>(ResourceType.Sound, soundname);
            AudioManager.Instance.PlayAudio(clip);

            if (rewardPopup != null)
            {
                rewardPopup.gameObject.SetActive(true);
            }
            
            // show additional frame.
            int bigcount = 0;
            for(int i=0; i<activeFrameReward.Length; ++i)
            { 
                // Lights a frame for each non-wildcard position in the matched pattern. Pattern
                // "AAx" lights two frames, which makes a big prize.
                if(temps[i] != 'x')
                {
                    activeFrameReward[i].gameObject.SetActive(true);
                    bigcount++;
                }
            }
            if (bigcount >= 2)
            {
                Debug.LogError("Big Bingo !!!!!!!!!!!!!!!");
            }
            
            // Read by OnClickReward to show an ad after a big prize's popup is closed.
            this.isBigPrize = bigcount >= 2;
        }
	}

	public void OnClickReward()
    {
        rewardPopup.gameObject.SetActive(false);
		// A big prize adds an interstitial ad on top of the every-15th-spin ad.
		if (isBigPrize) {
			MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd ();
		}
    }

	// Resets all the values to default in case the user plays again. 
    internal void ResetAll() {
        // The check lets ResetAll run safely when no frames are assigned, including its call from
        // processRewardsCompleted.
        if (activeFrameReward != null)
        {
            for (int i = 0; i < activeFrameReward.Length; ++i)
            {
                activeFrameReward[i].gameObject.SetActive(false);
            }
        }
	}

	internal void ResetAllAmount(){
		// Clears the per-spin counters before a new spin starts.
		countElement = 0;
		currentSpinWinningAmount = 0;
	}
}
