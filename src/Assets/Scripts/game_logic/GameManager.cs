/*
 * Bootstraps the game scene and runs periodic housekeeping. Awake loads the needle and settings
 * data, then starts a chain of canvases in which each LoadCanvasMainOptionsCallback success opens
 * the next view. The chain runs from the loading canvas to the game UI, where saved coins are
 * restored. Update saves positions every 60 seconds and runs low-coin countdowns whose length
 * depends on the coins held. Forced garbage collection and unloading of unused assets run on
 * repeating timers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Assets.Standard_Assets;

public class GameManager : MonoBehaviour
{
    private static GameManager mInstance;
    public static GameManager Instance
    {
        get { return mInstance; }
    }

    byte[] byte_message;//创建一个byte数组用于接收


    /// <summary>
    /// Seconds left until the next position save; Update counts it down and resets it to 60.
    /// </summary>
    float saveTime = 60;//存档时间间隔
    /// <summary>
    /// Countdowns used by Update. CoinCD runs after coins reach zero; CoinCD2 to CoinCD6 cover
    /// 40–49, 30–39, 20–29, 10–19 and 1–9 coins. Each restarts at its starting value when it fires,
    /// and all reset once coins reach 50.
    /// </summary>
    float CoinCD = 5;
    float CoinCD2 = 10;
    float CoinCD3 = 9;
    float CoinCD4 = 8;
    float CoinCD5 = 7;
    float CoinCD6 = 6;
    void Awake()
    {
        //隐藏banner
        AdManager.Instance.hideBanner();

        mInstance = this;

        // The loading canvas's success only sets the Loading state; the rest of the chain starts
        // from LoadingCanvas.
        ViewMgr.Instance.ShowView(ObjectName._Canvas_Loading, null, new LoadCanvasMainOptionsCallback());


        //登录控制脚本
        this.gameObject.AddComponent<DayRewardManager>();

        // Together with the 600 s timer below, GCRemove runs on two independent repeating
        // schedules, so every ten minutes it runs twice.
        InvokeRepeating("GCRemove", 60, 60);

        // CreateGold ignores taps when the target frame rate is 15 or less, so this value keeps
        // taps enabled.
        Application.targetFrameRate = 60;


        // Each needle table is loaded only while its dictionary is empty, so running Awake again
        // does not load it a second time.
        if (StaticData.mNeedleDic.Count <= 0)
        {
            LoadXmlMgr.GetInstance().XMLoadForReader("needle", 1);
        }
        if (StaticData.mNeedleDic1.Count <= 0)
        {
            LoadXmlMgr.GetInstance().XMLoadForReader("needle1", 2);
        }
        if (StaticData.mNeedleDic2.Count <= 0)
        {
            LoadXmlMgr.GetInstance().XMLoadForReader("needle2", 3);
        }

        if (StaticData.mNeedleDic3.Count <= 0)
        {
            LoadXmlMgr.GetInstance().XMLoadForReader("needle3", 4);
        }

        SettingsManager.LoadItemSettings();
        SettingsManager.LoadLevelUpSettings();
        SettingsManager.LoadCollectionSettings();
        SettingsManager.LoadCollectionItemSettings();
        SettingsManager.LoadQuestSettings();
        SettingsManager.LoadPushGiftSettings();
        SettingsManager.LoadTurntableSettings();
        SettingsManager.LoadAchievementSettings();

        //第一次登陆时把设置项清0
        if (PlayerPrefs.GetString("oneLogin") != "y")
        {
            // A missing key fails the "y" check, so the shake and sound settings are zeroed only
            // on the first launch, which is then marked done.
            PlayerPrefs.SetString("oneLogin", "y");
            PlayerPrefs.SetInt("shake", 0);
            PlayerPrefs.SetInt("sound", 0);
        }
        // LoadingCanvas cancels itself on its first call, so this repeating timer fires once, one
        // second after Awake.
        InvokeRepeating("LoadingCanvas", 1, 1);
        InvokeRepeating("GCRemove", 600, 600);

    }

    void Update()
    {
        saveTime -= Time.deltaTime;
        // Uses scaled deltaTime, so the save countdown pauses while timeScale is zero.
        if (saveTime <= 0)
        {
            saveTime = 60;
            SaveData.Instance.PlayerPrefsSavePos();
        }
        if (StaticData.currentTotalCoins < 50)
        {

            // Once coins reach zero, isGetCoinCD keeps the 5 s countdown running until coins
            // exceed 30, after which the banded countdowns take over. Example: from 0 coins the 5
            // s timer runs; at 31 the flag clears and the 30–39 band with its 9 s timer applies.
            if (StaticData.isGetCoinCD)
            {
                if (StaticData.currentTotalCoins <= 30)
                {
                    CoinCD -= Time.deltaTime;
                    if (CoinCD <= 0)
                    {
                        CoinCD = 5;
                        AddCoin();
                    }
                }
                else
                {
                    StaticData.isGetCoinCD = false;
                }
                      
            } else if (StaticData.currentTotalCoins < 50 && StaticData.currentTotalCoins >= 40)
            {
                CoinCD2 -= Time.deltaTime;
                if (CoinCD2 <= 0)
                {
                    CoinCD2 = 10;
                    AddCoin();
                }
            }
            else if (StaticData.currentTotalCoins < 40 && StaticData.currentTotalCoins >= 30)
            {
                CoinCD3 -= Time.deltaTime;
                if (CoinCD3 <= 0)
                {
                    CoinCD3 = 9;
                    AddCoin();
                }
            }
            else if (StaticData.currentTotalCoins < 30 && StaticData.currentTotalCoins >= 20)
            {
                CoinCD4 -= Time.deltaTime;
                if (CoinCD4 <= 0)
                {
                    CoinCD4 = 8;
                    AddCoin();
                }
            }
            else if (StaticData.currentTotalCoins < 20 && StaticData.currentTotalCoins >= 10)
            {
                CoinCD5 -= Time.deltaTime;
                if (CoinCD5 <= 0)
                {
                    CoinCD5 = 7;
                    AddCoin();
                }
            }
            else if (StaticData.currentTotalCoins < 10 && StaticData.currentTotalCoins > 0)
            {
                CoinCD6 -= Time.deltaTime;
                if (CoinCD6 <= 0)
                {
                    CoinCD6 = 6;
                    AddCoin();
                }
            }
            else if (StaticData.currentTotalCoins <= 0)
            {
                StaticData.isGetCoinCD = true;
            }

        }
        else
        {
            // At 50 coins or more every countdown restarts from full, so dropping below 50 later
            // starts a whole interval.
            CoinCD2 = 10;
            CoinCD3 = 9;
            CoinCD4 = 8;
            CoinCD5 = 7;
            CoinCD6 = 6;
            CoinCD = 5;
        }
    }

    void AddCoin()
    {
    }

    void _Login()
    {
        InvokeRepeating("LoadingCanvas", 0, 0.1f);
    }

    public void LoadingCanvas()
    {

        ViewMgr.Instance.ShowView(ObjectName._Canvas_Panel, null, new LoadCanvasMainOptionsCallback());
        // Cancelling here turns the repeating Invoke from Awake into a single call.
        CancelInvoke("LoadingCanvas");
    }

    #region 资源加载

    public class LoadCallback : MyPool.IGetAssetListener
    {
        public myGameObject _myGameObject;
        public LoadCallback(myGameObject obj)
        {
            _myGameObject = obj;
        }

        public void Succeed(GameObject go)
        {
            // Kinematic while the saved name, position and rotation are applied, then dynamic
            // again so physics resumes from the restored pose.
            go.GetComponent<Rigidbody>().isKinematic = true;
            go.name = _myGameObject.name;
            go.transform.position = _myGameObject.pos + new Vector3(0, 0, 0);
            go.transform.localEulerAngles = _myGameObject.qua;
            go.GetComponent<Rigidbody>().isKinematic = false;
        }

        public void Failure()
        {
        }
    }

    #endregion

    public void GCRemove()
    {
        // Forces a managed garbage collection and then unloads assets that are no longer
        // referenced.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    public class LoadCanvasMainOptionsCallback :
        ViewMgr.IShowViewListener
    {

        public LoadCanvasMainOptionsCallback()
        {
        }

        public void Failure()
        {
        }

        /// <summary>
        /// Each success opens the next view with a new instance of this same callback, so views
        /// load one after another: _Canvas_Panel, _canvas_BG, _Canvas_ChouJiang, then
        /// _Canvas_GameUI. Any other name, including _Canvas_GameUI itself, ends the chain.
        /// </summary>
        public void Succeed(BaseUI view)
        {

            if (view.name.CompareTo(ObjectName._Canvas_Loading) == 0)
            {
                StaticData.currentGameState = StaticData.GameState.Loading;
            }
            else if (view.name.CompareTo(ObjectName._Canvas_Panel) == 0)
            {
                ViewMgr.Instance.ShowView(ObjectName._canvas_BG, null, new LoadCanvasMainOptionsCallback());
            }
            else if (view.name.CompareTo(ObjectName._canvas_BG) == 0)
            {
                ViewMgr.Instance.ShowView(ObjectName._Canvas_ChouJiang, null, new LoadCanvasMainOptionsCallback());
            }
            else if (view.name.CompareTo(ObjectName._Canvas_ChouJiang) == 0)
            {
                ViewMgr.Instance.ShowView(ObjectName._Canvas_GameUI, null, new LoadCanvasMainOptionsCallback());

                StaticData.currentGameState = StaticData.GameState.GameUI;
                // Saved coins under the "pos" key are recreated one by one; a null or empty list
                // means no save exists, so the starting coins are created instead.
                List<SavePos> coinList = SaveData.Instance.LoadPosList("pos");
                //这里表示无存档信息，首次启动后创建初始金币
                if (coinList == null || coinList.Count == 0)
                {
                    SaveData.Instance.CreateCoinStart();
                }
                else
                {
                    foreach (SavePos coin in coinList)
                    {
                        //此处跳过pebble_1的创建,当pebble_1创建层级会被挡住看不见,这里需要特殊处理
                        if (coin.objectName != "Pebble_1")
                        {
                            SaveData.Instance.CreateCoin(coin);
                        }
                    }
                }
                // isCanNext and the start button are set only after the saved or starting coins
                // have been created.
                StaticData.isCanNext = true;
                Canvas_Loading.Instance._Show_StartBtn();
            }
        }
    }

}
