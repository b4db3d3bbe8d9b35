/*
 * Drives the background HUD canvas. Awake finds named nodes under CachedTransform, caches their
 * children as digit or icon slots, and reloads the cake and lifetime-gold counters from SaveData
 * into StaticData. Start then calls each show method once. Other code reaches the show methods
 * later through the static Instance to refresh the experience bar, the digits, the stars, the cake
 * icons, the background sprites and the level-up reward icon. Each show method reads its value
 * from StaticData and does nothing when the node it needs was not found.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class Canvas_BG : BaseUI
{

    /// <summary>
    /// Set in Awake, so the last Canvas_BG to awake wins, and Instance is null before any has
    /// awoken.
    /// </summary>
    private static Canvas_BG mInstance;
    public static Canvas_BG Instance { get { return mInstance; } }

    // 获取对应的物体节点.
    #region

    string[] mFindGameobjectNames = new string[]{ObjectName._canvas_BG_createCD_BG,
                                                 ObjectName._canvas_BG_experience_BG,
                                                ObjectName._canvas_BG_cakes,
                                                ObjectName._canvas_BG_level,
                                                ObjectName._canvas_BG_star,
                                                "maozi_BG (1)",
                                                "maozi_BG (2)",
                                                "maozi_BG (3)"
                                                 };
    /// <summary>
    /// These are looked up in a second pass, and only when the experience node exists. As with the
    /// first name array, Awake maps each match to a field by array index, so the order of the
    /// entries and the order of the if branches must change together.
    /// </summary>
    string[] mFindGameobjectNames1 = new string[]{ObjectName._canvas_BG_progressBar,
                                                  ObjectName._canvas_BG_number_BG};

    /// <summary>
    /// Each of these lists is filled in Awake with the direct children of its node, in hierarchy
    /// order; these are the slots the show methods switch on or pass to
    /// CommonUtil.ChangeNumberToSprite.
    /// </summary>
    List<Transform> _starTrans = new List<Transform>();

    List<Transform> _levelTrans = new List<Transform>();

    List<Transform> _numberTrans = new List<Transform>();

    List<Transform> _createCDTrans = new List<Transform>();

    /// <summary>
    /// Holds one icon per cake type; showCakes indexes it from 0 to 4, so the cakes node needs at
    /// least five children.
    /// </summary>
    List<Transform> _cakesTrans = new List<Transform>();
    Transform _createCD_BG;
    Transform _experience_BG;
    Transform _cakes;
    Image _progressBar;
    Transform _number_BG;
    Transform _level_num;
    Transform _starTran;
    /// <summary>
    /// These three are found by literal names rather than ObjectName constants, and ChangeSprite_BG
    /// only touches them when all three were found.
    /// </summary>
    Image maozi_bg_1;
    Image maozi_bg_2;
    Image maozi_bg_3;
    #endregion


    /// <summary>
    /// Public, so it can be assigned from outside; when it is null, Awake skips the GradeControl
    /// call and ShowNextLevelUpReward returns at once.
    /// </summary>
    public Image image_LevelUpReward;


    void Awake()
    {
        mInstance = this;
        // 获取对应的物体节点.
        #region 获取对应的物体节点.
        List<Transform> list = new List<Transform>();
        // Each result is assigned by comparing its name with the array entries, so if two found
        // objects share a name, the later one in the list overwrites the earlier.
        CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames), CachedTransform, ref list);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].name.CompareTo(mFindGameobjectNames[0]) == 0)
            {
                _createCD_BG = list[i];
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[1]) == 0)
            {
                _experience_BG = list[i];
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[2]) == 0)
            {
                _cakes = list[i];
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[3]) == 0)
            {
                _level_num = list[i];
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[4]) == 0)
            {
                _starTran = list[i];
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[5]) == 0)
            {
                maozi_bg_1 = list[i].GetComponent<Image>();
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[6]) == 0)
            {
                maozi_bg_2 = list[i].GetComponent<Image>();
            }
            else if (list[i].name.CompareTo(mFindGameobjectNames[7]) == 0)
            {
                maozi_bg_3 = list[i].GetComponent<Image>();
            }
        }
        // Unity objects test false when null or destroyed. If the experience node is missing,
        // _progressBar and _number_BG stay null and showProgressBar does nothing.
        if (_experience_BG)
        {
            List<Transform> list2 = new List<Transform>();
            CommonUtil.GetTransformInChild(new List<string>(mFindGameobjectNames1), CachedTransform, ref list2);
            for (int i = 0; i < list2.Count; i++)
            {

                if (list2[i].name.CompareTo(mFindGameobjectNames1[0]) == 0)
                {
                    _progressBar = list2[i].GetComponent<Image>();
                }
                else if (list2[i].name.CompareTo(mFindGameobjectNames1[1]) == 0)
                {
                    _number_BG = list2[i];
                }
            }
        }
        #endregion

        // Children are added in hierarchy order, and that is the order in which the digit slots
        // reach ChangeNumberToSprite.
        if (_number_BG)
        {
            for (int i = 0; i < _number_BG.childCount; i++)
            {
                _numberTrans.Add(_number_BG.GetChild(i));
            }
        }

        //创建显示金币的数字物体


        if (_createCD_BG)
        {
            for (int i = 0; i < _createCD_BG.childCount; i++)
            {
                _createCDTrans.Add(_createCD_BG.GetChild(i));
            }
        }



        if (_cakes)
        {

            for (int i = 0; i < _cakes.childCount; i++)
            {
                _cakesTrans.Add(_cakes.GetChild(i));
            }
        }


        if (_level_num)
        {
            for (int i = 0; i < _level_num.childCount; i++)
            {
                _levelTrans.Add(_level_num.GetChild(i));
            }
        }



        if (_starTran)
        {
            for (int i = 0; i < _starTran.childCount; i++)
            {
                _starTrans.Add(_starTran.GetChild(i));
            }
        }


        if (image_LevelUpReward != null && GradeControl.instance != null)
        {
            GradeControl.instance.NewGetMaxExperience(StaticData.myPlayer.level);
        }

        // getData returns 0 for a missing key, so a fresh install starts with no cakes and zero
        // lifetime gold. SaveData.Instance must already be set by SaveData.Awake, or these lines
        // throw.
        StaticData.myCakes.cakes1 = (short)SaveData.Instance.getData("cakes1");
        StaticData.myCakes.cakes2 = (short)SaveData.Instance.getData("cakes2");
        StaticData.myCakes.cakes3 = (short)SaveData.Instance.getData("cakes3");
        StaticData.myCakes.cakes4 = (short)SaveData.Instance.getData("cakes4");
        StaticData.myCakes.cakes5 = (short)SaveData.Instance.getData("cakes5");
        StaticData.getGoldTotalCountLife = (short)SaveData.Instance.getData("GoldTotalCountLife");
    }


    /// <summary>
    /// Runs after every Awake, so all nodes and counters are loaded before the first refresh. Each
    /// showCakes call also checks for a complete set, so a save that holds all five cakes pays out
    /// the cake award here.
    /// </summary>
    void Start()
    {


        showProgressBar();
        showCreateCD();

        showCakes(1);
        showCakes(2);
        showCakes(3);
        showCakes(4);
        showCakes(5);

        showLevels();

        showStars(StaticData.ChouJiangCount);


        ChangeSprite_BG();
    }




    /// <summary>
    /// Clamps count to the range from 0 to the number of star slots, hides every slot, then shows
    /// the first count of them. With five slots, 7 shows all five and -2 shows none. Does nothing
    /// when the star node had no children.
    /// </summary>
    public void showStars(int count)
    {

        if (_starTrans.Count > 0)
        {
            if (count >= _starTrans.Count)
            {
                count = _starTrans.Count;
            }
            else if (count <= 0)
            {
                count = 0;
            }
            for (int i = 0; i < _starTrans.Count; i++)
            {
                _starTrans[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < count; i++)
            {
                _starTrans[i].gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// A stored level of 0 is treated as 1 and written back to StaticData.myLevel before the digits
    /// are drawn with numberSprites4.
    /// </summary>
    public void showLevels()
    {
        if (_level_num)
        {
            if (StaticData.myLevel == 0)
            {
                StaticData.myLevel = 1;
            }
            CommonUtil.ChangeNumberToSprite(InitResources.Instance.numberSprites4, _levelTrans, StaticData.myLevel);
        }

    }

    /// <summary>
    /// Type 1 to 5 selects icon type - 1 and the matching myCakes field. A zero count hides the
    /// icon; any other count shows it and stores 1 under the cakesN key, so the saved value is a
    /// flag rather than a count. Any other type changes no icon but still runs the completeness
    /// check below.
    /// </summary>
    public void showCakes(int type)
    {
        if (_cakes)
        {
            if (type == 1)
            {
                if (StaticData.myCakes.cakes1 == 0)
                {
                    _cakesTrans[0].gameObject.SetActive(false);
                }
                else
                {
                    _cakesTrans[0].gameObject.SetActive(true);
                    SaveData.Instance._saveData_one("cakes1", 1);
                }
            }
            else if (type == 2)
            {
                if (StaticData.myCakes.cakes2 == 0)
                {
                    _cakesTrans[1].gameObject.SetActive(false);
                }
                else
                {
                    _cakesTrans[1].gameObject.SetActive(true);
                    SaveData.Instance._saveData_one("cakes2", 1);
                }
            }
            else if (type == 3)
            {
                if (StaticData.myCakes.cakes3 == 0)
                {
                    _cakesTrans[2].gameObject.SetActive(false);
                }
                else
                {
                    _cakesTrans[2].gameObject.SetActive(true);
                    SaveData.Instance._saveData_one("cakes3", 1);
                }
            }
            else if (type == 4)
            {
                if (StaticData.myCakes.cakes4 == 0)
                {
                    _cakesTrans[3].gameObject.SetActive(false);
                }
                else
                {
                    _cakesTrans[3].gameObject.SetActive(true);
                    SaveData.Instance._saveData_one("cakes4", 1);
                }
            }
            else if (type == 5)
            {
                if (StaticData.myCakes.cakes5 == 0)
                {
                    _cakesTrans[4].gameObject.SetActive(false);
                }
                else
                {
                    _cakesTrans[4].gameObject.SetActive(true);
                    SaveData.Instance._saveData_one("cakes5", 1);
                }
            }

            //是否聚齐了
            for (int j = 0; j < _cakesTrans.Count; j++)
            {
                // The set counts as complete only when every icon is active by its own flag
                // (activeSelf ignores the parents); a single hidden icon returns early.
                if (!_cakesTrans[j].gameObject.activeSelf)
                {
                    return;
                }
            }
            // A full set grants StaticConstant.cakeAwardCount coins, clears all five counts in
            // memory and in storage, then redraws. The redraw does not loop, because showCakes(1)
            // now hides icon 0 and its check returns at once.
            CreateGold.Instance.CreateCoin_ShouJi(StaticConstant.cakeAwardCount);
            StaticData.myCakes.cakes1 = 0;
            StaticData.myCakes.cakes2 = 0;
            StaticData.myCakes.cakes3 = 0;
            StaticData.myCakes.cakes4 = 0;
            StaticData.myCakes.cakes5 = 0;
            SaveData.Instance._saveData_one("cakes1", 0);
            SaveData.Instance._saveData_one("cakes2", 0);
            SaveData.Instance._saveData_one("cakes3", 0);
            SaveData.Instance._saveData_one("cakes4", 0);
            SaveData.Instance._saveData_one("cakes5", 0);
            showCakes(1);
            showCakes(2);
            showCakes(3);
            showCakes(4);
            showCakes(5);
        }
    }

    /// <summary>
    /// Polls StaticData.isCollectionCake every half second by re-invoking itself by name, so
    /// renaming the method breaks the Invoke string. Once the flag is set, it clears it, grants the
    /// cake award, zeroes the five counts and redraws the icons as hidden.
    /// </summary>
    void waite()
    {
        if (StaticData.isCollectionCake)
        {
            StaticData.isCollectionCake = false;
            CreateGold.Instance.CreateCoin_ShouJi(StaticConstant.cakeAwardCount);
            StaticData.myCakes.cakes1 = 0;
            StaticData.myCakes.cakes2 = 0;
            StaticData.myCakes.cakes3 = 0;
            StaticData.myCakes.cakes4 = 0;
            StaticData.myCakes.cakes5 = 0;
            showCakes(1);
            showCakes(2);
            showCakes(3);
            showCakes(4);
            showCakes(5);
        }
        else
        {
            Invoke("waite", 0.5f);
        }


    }

    /// <summary>
    /// Draws StaticData.currentGoldCount into the createCD digit slots with numberSprites3.
    /// </summary>
    public void showCreateCD()
    {
        if (_createCD_BG)
        {
            CommonUtil.ChangeNumberToSprite(InitResources.Instance.numberSprites3, _createCDTrans, StaticData.currentGoldCount);
        }
    }

    /// <summary>
    /// 显示经验条
    /// </summary>
    public void showProgressBar()
    {
        // The fill is current experience divided by max experience, and 0 when either is zero or
        // negative, which also avoids a division by zero; for example, 30 of 120 gives 0.25. The
        // digits under the bar show the lifetime gold count, not the experience.
        if (_progressBar && _number_BG)
        {
            if (StaticData.myPlayer.maxExperience <= 0 || StaticData.myPlayer.currentExperience <= 0)
            {
                _progressBar.fillAmount = 0;
            }
            else
            {
                _progressBar.fillAmount = (float)StaticData.myPlayer.currentExperience / StaticData.myPlayer.maxExperience;
            }

            CommonUtil.ChangeNumberToSprite(InitResources.Instance.numberSprites1, _numberTrans, StaticData.getGoldTotalCountLife);
        }
    }
    /// <summary>
    /// 改变背景图片的显示
    /// </summary>

    public void ChangeSprite_BG()
    {
        // BGType 1 to 5 picks index BGType - 1 in both maozhis and chibangs, and the second and
        // third images get the same chibangs sprite. Any other BGType leaves the sprites
        // unchanged, and both arrays need at least five entries.
        if (maozi_bg_1 && maozi_bg_2 && maozi_bg_3)
        {
            if (StaticData.BGType == 1)
            {
                maozi_bg_1.sprite = InitResources.Instance.maozhis[0];
                maozi_bg_2.sprite = InitResources.Instance.chibangs[0];
                maozi_bg_3.sprite = InitResources.Instance.chibangs[0];
            }
            else if (StaticData.BGType == 2)
            {
                maozi_bg_1.sprite = InitResources.Instance.maozhis[1];
                maozi_bg_2.sprite = InitResources.Instance.chibangs[1];
                maozi_bg_3.sprite = InitResources.Instance.chibangs[1];
            }
            else if (StaticData.BGType == 3)
            {
                maozi_bg_1.sprite = InitResources.Instance.maozhis[2];
                maozi_bg_2.sprite = InitResources.Instance.chibangs[2];
                maozi_bg_3.sprite = InitResources.Instance.chibangs[2];
            }
            else if (StaticData.BGType == 4)
            {
                maozi_bg_1.sprite = InitResources.Instance.maozhis[3];
                maozi_bg_2.sprite = InitResources.Instance.chibangs[3];
                maozi_bg_3.sprite = InitResources.Instance.chibangs[3];
            }
            else if (StaticData.BGType == 5)
            {
                maozi_bg_1.sprite = InitResources.Instance.maozhis[4];
                maozi_bg_2.sprite = InitResources.Instance.chibangs[4];
                maozi_bg_3.sprite = InitResources.Instance.chibangs[4];
            }
        }
    }

    /// <summary>
    /// 显示升级的时候奖励的东西
    /// </summary>
    /// <param name="rewardType"></param>
    public void ShowNextLevelUpReward(ExchangeAward.AwardType rewardType)
    {
        if (image_LevelUpReward == null)
        {
            return;
        }
        // GameLogic.GetItemType decides the category. Props and Tool rewards pick a sprite per
        // award value, Coin and MagicCoin use one sprite each, and an award that is not listed
        // keeps the previous sprite. Resources.Load runs on every call and returns null when no
        // sprite exists at the path, which clears the image.
        if (GameLogic.GetItemType(rewardType) == ItemType.Props)
        {
            if (rewardType == ExchangeAward.AwardType.BigMac)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_BigMac");
            }
            else if (rewardType == ExchangeAward.AwardType.Doughnut)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Doughnut");
            }
            else if (rewardType == ExchangeAward.AwardType.Waffle)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Waffle");
            }
            else if (rewardType == ExchangeAward.AwardType.FiletOFish)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Filet-O-Fish");
            }
            else if (rewardType == ExchangeAward.AwardType.Sandwich)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Sandwich");
            }
        }
        else if (GameLogic.GetItemType(rewardType) == ItemType.Coin)
        {
            image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
        }
        else if (GameLogic.GetItemType(rewardType) == ItemType.MagicCoin)
        {
            image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
        }
        else if (GameLogic.GetItemType(rewardType) == ItemType.Tool)
        {
            if (rewardType == ExchangeAward.AwardType.Turntable)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            }
            else if (rewardType == ExchangeAward.AwardType.Push)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            }
            else if (rewardType == ExchangeAward.AwardType.Wall)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            }
            else if (rewardType == ExchangeAward.AwardType.Magnet)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Magnet");
            }
            else if (rewardType == ExchangeAward.AwardType.Meteorite)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Meteorite");
            }
            else if (rewardType == ExchangeAward.AwardType.Slot)
            {
                image_LevelUpReward.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            }
        }
    }
    /// <summary>
    /// Pool listener that only activates the delivered object and ignores failures; unlike
    /// SaveData.LoadCallback, it sets no position.
    /// </summary>
    public class LoadCallback : MyPool.IGetAssetListener
    {
        public void Succeed(GameObject go)
        {
            Debug.Assert(go != null);
            go.SetActive(true);
        }

        public void Failure()
        {
        }
    }
}
