/*
 * Help panel that, on each enable, switches on one list entry per claimed reward tier and hides
 * itself through ViewMgr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Canvas_OnlineRewardHelp : BaseUI {

    public Button button_Close;

    public List<GameObject> getObject; 

    private static Canvas_OnlineRewardHelp instance;

    public static Canvas_OnlineRewardHelp Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        if (button_Close != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
        }

    }

	void OnEnable()
	{
		// The enum's integer value is the count to activate; a value of 3 turns on entries 0 to 2,
		// so the list needs at least that many.
		for(int i = 0; i < (int)MonoBehaviourSingleton<PlayerManager>.Instance.LastGetRewardType;i++){
            getObject[i].SetActive(true);
        }
	}

    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_OnlineRewardHelp);
    }
}
