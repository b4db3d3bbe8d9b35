/*
 * Runs a three-reel slot draw and hands out its prize. StartSlot starts a repeating sound check,
 * clears earlier results and schedules _StartSlot. _StartSlot picks a reward type into
 * StaticData.SlotType and a count into countDaoJu, then waite spins every reel. StopSlot then
 * starts a coroutine that halts the reels one after another and grants the prize. The StaticData
 * flags and the PlayerPrefs keys "sound" and "playerGuide" carry state between these steps, and
 * every tenth StartSlot call asks the ad manager for an interstitial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Canvas_ChouJiang : BaseUI
{
	static Canvas_ChouJiang mInstance;
	public static Canvas_ChouJiang Instance { get { return mInstance;} }

	List<SlotMove> slotPanels = new List<SlotMove>();
	int mSlotCount = 0;
	AudioSource mAudioSource;
	int countDaoJu;
	AwardPack ap;
	void Awake()
	{
		mInstance = this;
		mAudioSource = GetComponent<AudioSource>();
		// Reels are taken from the children in hierarchy order; stopMove_manager indexes 0, 1 and
		// 2, so at least three children with SlotMove are needed.
		for (int i=0; i<CachedTransform.childCount; i++)
		{
			slotPanels.Add(CachedTransform.GetChild(i).GetComponent<SlotMove>());
		}
	}

	void PlayAudio()
	{
		//选择永久关闭声音
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			if (mAudioSource.isPlaying)
			{
				mAudioSource.Stop();
			}
		}else{
			if(!mAudioSource.isPlaying) {
				mAudioSource.volume = 1f;
				mAudioSource.clip = InitResources.Instance.audioClips[14];
				mAudioSource.Play();
			}
		}
	}

	public void StartSlot()
	{
		// Runs every 0.1 s so the clip restarts whenever it ends; it keeps running until
		// stopMove_manager cancels it before the third reel stops.
		InvokeRepeating("PlayAudio", 0, 0.1f);

        StaticData.ChouJiangResults.Clear();
		Invoke("_StartSlot", 0.1f);

        mSlotCount++;

		if(mSlotCount >= 10)
		{
			mSlotCount = 0;
			//显示插屏广告
			if (MonoBehaviourSingleton<AdManager>.Instance)
				MonoBehaviourSingleton<AdManager>.Instance.ShowInterstitialAd();
		}
	}

	void _StartSlot()
	{
		if(PlayerPrefs.GetInt("playerGuide") != 1) //新手引导 强制出coin
		{
			StaticData.isMoveDown_slot = true;
			StaticData.SlotType = 0;
			// The guide path skips the probability and reward tables: it forces type 0 with a
			// count of 5.
			countDaoJu = 5;
			waite();
			CancelInvoke("_StartSlot");
			return ;
		}

		StaticData.isMoveDown_slot = true;
        int daoju_type = GetProbability.Instance.NewSlot();

		//Rewards.ini产出的events.ini中有定义，并且加倍活动，那么就产出events.ini中定义的道具
  		bool useRewardTable = true;	
		int cnt = -1;
		if(useRewardTable)
		{
			string rewardName = "slot_reward" + (int)MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType;
			RewardInfo ri = RewardManager.GetRewardInfoByName(rewardName);
			if(ri!=null)
			{
				string type = string.Empty;
				ri.Sample(ref type, ref cnt);
				daoju_type = int.Parse(type);
			}
		}
        
		//如果是coin, 则道具数量不等
		if(daoju_type == 0)
		{
			// Type 0 becomes 100 with count 0; 100 skips the count branch, and because it is above
			// 24 TakeChouJiangResult grants nothing through ExchangeAward.
			daoju_type = 100;
			countDaoJu = 0;
		}
		if(daoju_type != 100)
		{
			//..设置道具数量
			if( GameLogic.GetItemType((ExchangeAward.AwardType)daoju_type) == ItemType.Coin || GameLogic.GetItemType((ExchangeAward.AwardType)daoju_type) == ItemType.MagicCoin)
			{
				countDaoJu = UnityEngine.Random.Range(10, 30);
			}
			else
			{
				countDaoJu = 1;
			}

			// A count sampled from the reward table overrides both the random 10–29 coin range and
			// the default of 1.
			if(cnt>=0)
				countDaoJu = cnt;
		}	
		
		StaticData.SlotType = daoju_type;
        Debug.Log("........jiangli--- " + StaticData.SlotType);
		
		waite();
	}

	void waite()
	{
		for (int i = 0; i < slotPanels.Count; i++)
		{
			slotPanels[i].startMove_slotMove();
		}
		StopSlot();
	}

	void StopSlot()
	{
		if (StaticData.isMoveDown_slot)
			StartCoroutine(stopMove_manager());
	}

	IEnumerator stopMove_manager()
	{
		yield return new WaitForSeconds(3);
		StaticData.isMoveDown_slot = false;
		slotPanels[0].stopMove_slotMove();
		yield return new WaitForSeconds(0.5f);
		slotPanels[1].stopMove_slotMove();
		yield return new WaitForSeconds(0.5f);
		CancelInvoke("PlayAudio");
		if(mAudioSource.isPlaying) {
			mAudioSource.Stop();
		}
		slotPanels[2].stopMove_slotMove();
		yield return new WaitForSeconds(1);

		TakeChouJiangResult();
		yield return new WaitForSeconds(3f);
		StaticData.isPlayAnimator = false;
	}

	void TakeChouJiangResult()
	{
		if (PlayerPrefs.GetInt("playerGuide") != 1)
		{
			Canvas_Guide.Instance.CreateDaoJu("Coin_1", 10);
		}

		// Only types up to 24 spawn an award and play its animation and sound; larger values, such
		// as 100, fall through silently.
		if(StaticData.SlotType  <= 24) 
		{
			StartCoroutine(ExchangeAward.Instance.Create_delay(StaticData.SlotType, countDaoJu));
			ExchangeAward.Instance.PlayAnimator(StaticData.SlotType);
			AudioManager.Instance.PlayAudio(15, transform.position, 20f);
		}
    }
}
