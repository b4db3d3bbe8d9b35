using UnityEngine;
using UnityEngine.UI;

//新控件：于spin完成后暂时显示奖励物品
public class SlotsRewardPopup : MonoBehaviour {

    public RawImage itemType;
    public Text textNum;
    public Text textLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
