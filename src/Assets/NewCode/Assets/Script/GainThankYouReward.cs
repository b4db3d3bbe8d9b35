/*
 * A one-shot reward button. A click plays a sound, grants a random amount chosen by Type, shows a
 * floating hint at the button's spot, then destroys the button. Type 1 grants 1–5 of currency 0.
 * Type 2 grants 1–3 of currency 1 and shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class GainThankYouReward : MonoBehaviour {

	public Button button;
	public GameObject gameobjectCoinHint;
	private int type;

	public int Type {
		set {
			this.type = value;
		}
	}

	public Sprite magicCoin_sprite;

	void OnEnable(){
		button.onClick.AddListener(GetThankYouReward);
	}

	public void GetThankYouReward()
	{
        AudioClip clip = ResourceManager.Load<AudioClip> (ResourceType.Sound, "button_cute_01");
		AudioManager.Instance.PlayAudio (clip);
		int getCount = 0;
		if (type == 1)
			getCount = 6;
		else if (type == 2)
			getCount = 4;
		// Random.Range with ints excludes the upper bound, so 6 gives 1–5 and 4 gives 1–3.
		int coinCount = Random.Range (1, getCount);
		if (type == 1) {
			CalculateTotalCoin.addMagicOrCoin (0,(short)coinCount);
            GoogleAnalyticsV4.instance.LogEvent("button", "mainmenu", "tap me", 0);
        } else if (type == 2) {
			CalculateTotalCoin.addMagicOrCoin(1,(short)coinCount);
            GoogleAnalyticsV4.instance.LogEvent("button", "mainmenu", "tapmemagic", 0);

            AdManager.Instance.ShowInterstitialAd ();
		}
		ShowCoinHint (coinCount);
	}

	void ShowCoinHint(int count)
	{
		GameObject coinObj =  null;
		coinObj = (GameObject)Instantiate(gameobjectCoinHint);
		coinObj.transform.SetParent(transform.parent.transform, false);
		coinObj.transform.localPosition = transform.transform.localPosition;
		coinObj.transform.localScale = new Vector3 (0.4f, 0.4f, 0);
		if (type == 2) {
			Image img = coinObj.GetComponent<Image> ();
			img.sprite = magicCoin_sprite;
		}
		AutoHide gainTimeCoinObj = coinObj.GetComponent<AutoHide> ();
		gainTimeCoinObj.Initialize(count);
		gainTimeCoinObj.IsMove = true;
		// The button removes itself once its hint appears, so each instance pays out a single
		// time.
		DestroyThis();
	}

	private void DestroyThis()
	{
		Destroy (this.gameObject);
	}
}
