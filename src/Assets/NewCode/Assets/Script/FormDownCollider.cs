/*
 * Turns whatever enters this object's trigger into game rewards. The collider's tag and exact name
 * decide which counters, gauges, UI and saved values change, and most collected objects go back to
 * MyPool. Each branch of OnTriggerEnter is a separate if, so one collider can pass several of them
 * in order: energy gauge, tag-specific reward, shared pickup sound, coins, collection items and
 * quest items. Pickups made while StaticData.isFire is set count toward ending that state after
 * three. LoadCallback serves the Inhale branch, and more_createMeteorolite is the delayed call
 * used by the meteorolite branch.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;

public class FormDownCollider : MonoBehaviour {
    /// <summary>
    /// Listener handed to MyPool.GetObject. A fetched object is activated on success, and a failed
    /// load is ignored.
    /// </summary>
    public class LoadCallback : MyPool.IGetAssetListener
    {
        public void Succeed(GameObject go)
        {
            go.SetActive(true);
        }

        public void Failure()
        {
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Outside the shake period, and once the game can start, every collider adds 1 to the
        // shake gauge. The Energy items are the exception, because they add their own 10, 15 or 30
        // in the Item branch below.
        if(!StaticData.is_Shakeperiod && StaticData.isCanStartGame){
            if (
                other.name.CompareTo("Energy_01") != 0 &&
                other.name.CompareTo("Energy_02") != 0 &&
                other.name.CompareTo("Energy_03") != 0)
            {
                ExchangeAward.Instance.addShakePowerGauge (1);//加energy
            }
        }

        //cake
        if (other.gameObject.CompareTag ("Cake")) {
            // Each known cake name sets its own flag in StaticData.myCakes and shows that cake. A
            // Cake-tagged object with any other name skips this part but still goes through the
            // pooling, sound and count steps below.
            if (other.name.CompareTo(ObjectName._Cake1)==0) {
                StaticData.myCakes.cakes1 = 1;
                Canvas_BG.Instance.showCakes (1);
            } else if(other.name.CompareTo(ObjectName._Cake2)==0) {
                StaticData.myCakes.cakes2 = 1;
                Canvas_BG.Instance.showCakes (2);
            } else if(other.name.CompareTo(ObjectName._Cake3)==0) {
                StaticData.myCakes.cakes3 = 1;
                Canvas_BG.Instance.showCakes (3);
            } else if(other.name.CompareTo(ObjectName._Cake4)==0) {
                StaticData.myCakes.cakes4 = 1;
                Canvas_BG.Instance.showCakes (4);
            } else if(other.name.CompareTo(ObjectName._Cake5)==0) {
                StaticData.myCakes.cakes5 = 1;
                Canvas_BG.Instance.showCakes (5);
            }

            MyPool.ReturnObject (other.gameObject);
            AudioManager.Instance.PlayAudio (12, other.transform.position, 0.5f);

            ExchangeAward.Instance.GetCount (other.gameObject);

            // While fire mode is on, each pickup counts once. The third one (fireCount reaching 3)
            // turns fire mode off, resets the count and restores the normal background. The same
            // check repeats in the meteorolite, Inhale and Pebble branches.
            if (StaticData.isFire) {
                StaticData.fireCount += 1;
                if (StaticData.fireCount >= 3) {
                    StaticData.isFire = false;
                    StaticData.fireCount = 0;
                    ExchangeAward.Instance.NormalBG ();
                }
                Debug.Log(".............................." + StaticData.fireCount);
            }

        }

        //meteorolite
        if (other.gameObject.CompareTag ("meteorolite")) {
            MeteoroliteManager.Instance._createMeteorolite();
            MyPool.ReturnObject (other.gameObject);
            PlayerAnimator.Instance.playAttack (20);

            AudioManager.Instance.PlayAudio (12, other.transform.position, 0.5f);

            ExchangeAward.Instance.GetCount (other.gameObject);

            if (StaticData.isFire) {
                // In fire mode a meteorolite also schedules a second spawn three seconds later
                // through more_createMeteorolite, in addition to the immediate one above.
                Invoke ("more_createMeteorolite",3);
                StaticData.fireCount += 1;
                if (StaticData.fireCount >= 3) {
                    StaticData.isFire = false;
                    StaticData.fireCount = 0;
                    ExchangeAward.Instance.NormalBG ();
                }
            }
        }
        //inhale
        if (other.gameObject.CompareTag ("Inhale")) {
            // Fetches an Inhale object from the pool, and LoadCallback activates it when it
            // arrives.
            MyPool.GetObject (ObjectName._Inhale, new LoadCallback (), 0);
            MyPool.ReturnObject (other.gameObject);
            PlayerAnimator.Instance.playAttack (21);

            AudioManager.Instance.PlayAudio (12, other.transform.position, 0.5f);

            ExchangeAward.Instance.GetCount (other.gameObject);

            if (StaticData.isFire) {
                StaticData.fireCount += 1;
                if (StaticData.fireCount >= 3) {
                    StaticData.isFire = false;
                    StaticData.fireCount = 0;
                    ExchangeAward.Instance.NormalBG ();
                }
            }
        }  
           
        if (other.gameObject.CompareTag ("Pebble")) {
            
            // The part after the first '_' in the name picks the pebble kind, so names are
            // expected as prefix_1, prefix_2 or prefix_3. A name with no '_' makes the [1] index
            // throw. Kind 1 adds a turntable count that is saved at once.
            if (other.gameObject.name.Split ('_')[1] == "1") {
                StaticData.turntableCount ++;
                SaveData.Instance._saveData_one ("turntableCount", StaticData.turntableCount);
            } else if (other.gameObject.name.Split ('_') [1] == "2") {
                // Kinds 2 and 3 queue award animation 4 or 5, and queue it a second time in fire
                // mode.
                StaticData.awardAnimaQueue.Enqueue (4);
                if (StaticData.isFire) {
                    StaticData.awardAnimaQueue.Enqueue (4);
                    StaticData.fireCount += 1;
                    if (StaticData.fireCount >= 3) {
                        StaticData.isFire = false;
                        StaticData.fireCount = 0;
                        ExchangeAward.Instance.NormalBG ();
                    }
                }
            } else if (other.gameObject.name.Split ('_') [1] == "3") {
                StaticData.awardAnimaQueue.Enqueue (5);
                if (StaticData.isFire) {
                    StaticData.awardAnimaQueue.Enqueue (5);
                    StaticData.fireCount += 1;
                    if (StaticData.fireCount >= 3) {
                        StaticData.isFire = false;
                        StaticData.fireCount = 0;
                        ExchangeAward.Instance.NormalBG ();
                    }
                }
            }

            MyPool.ReturnObject (other.gameObject);
            AudioManager.Instance.PlayAudio (12, other.transform.position, 0.5f);

            ExchangeAward.Instance.GetCount (other.gameObject);

            ExchangeAward.Instance.ShowWheelEffect();

        }

        // pick up Item from form
        if (other.gameObject.CompareTag ("Item")) {
            // The item goes back to the pool before the PlayerManager check. If the early return
            // below fires, the item still disappears, but its reward, the shared sound, coins,
            // collection and quest handling are all skipped.
            MyPool.ReturnObject (other.gameObject);

            if (PlayerManager.Instance == null) {
                return;
            }

            if (other.name.CompareTo ("Item_Slot")==0)
                PlayerManager.Instance.Slot ();
            if (other.name.CompareTo("Item_Box")==0)
                GameLogic.Instance.RandomBoxReward ();
            if (other.name.CompareTo ("Energy_01")==0)
                ExchangeAward.Instance.addShakePowerGauge (10);
            if (other.name.CompareTo ("Energy_02")==0)
                ExchangeAward.Instance.addShakePowerGauge (15);
            if (other.name.CompareTo ("Energy_03")==0)
                ExchangeAward.Instance.addShakePowerGauge (30);
            if (other.name.CompareTo ("Exp_01")==0)
                GradeControl.instance.AddLevel (10);
            if (other.name.CompareTo ("Exp_02")==0)
                GradeControl.instance.AddLevel (15);
            if (other.name.CompareTo ("Exp_03")==0)
                GradeControl.instance.AddLevel (30);

            //Get Gemstone count.
            if (other.name.CompareTo("diamond_blue") == 0) {
                // Each diamond count is read from the stored share value (0 if absent), raised by
                // one and written back, so the StaticData copy matches the stored value. For
                // example, a stored 4 becomes 5.
                StaticData.GemstoneBlueCount = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.BlueDiamondName, 0) + 1;
                GoogleAnalyticsV4.instance.SetShareValue(CommonConfig.BlueDiamondName, StaticData.GemstoneBlueCount);
            }
            if (other.name.CompareTo("diamond_green") == 0) {
                StaticData.GemstoneGreenCount = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.GreenDiamondName, 0) + 1;
                GoogleAnalyticsV4.instance.SetShareValue(CommonConfig.GreenDiamondName, StaticData.GemstoneGreenCount);
            }
            if (other.name.CompareTo("diamond_red") == 0) {
                StaticData.GemstoneRedCount = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.RedDiamondName, 0) + 1;
                GoogleAnalyticsV4.instance.SetShareValue(CommonConfig.RedDiamondName, StaticData.GemstoneRedCount);
            }
        }

        // All five pickup tags also play the shared Collection_Get clip, on top of the positional
        // audio 12 that some branches already played.
        if (other.gameObject.CompareTag("Cake") || 
            other.gameObject.CompareTag("meteorolite") || 
            other.gameObject.CompareTag("Inhale") || 
            other.gameObject.CompareTag("Pebble") || 
            other.gameObject.CompareTag("Item")) {
                AudioClip clip = ResourceManager.Load<AudioClip> (ResourceType.Sound, "Collection_Get");
                AudioManager.Instance.PlayAudio(clip);
        }

        //Collect coins.
        if (other.gameObject.CompareTag (ObjectName.MagicCoinTag) 
            && other.gameObject.name.CompareTo("MagicCoin_1") == 0) {
                // Only MagicCoin_1 is counted here, and this handler does not return that object
                // to the pool.
                StaticData.interaction_MagicCoins01++;
        }

        if (other.gameObject.CompareTag(ObjectName.CoinTag)) {
            // The coin value comes from the exact name and is scaled by the current double type.
            // For example, Coin_5 with CurDoubleType cast to 2 gives 10. An unlisted Coin name
            // stays 0, so it adds no gold but is still pooled.
            int coinCount = 0;
            if (other.gameObject.name.CompareTo("Coin_1") == 0) {
                StaticData.interaction_Coins01++;
                coinCount = 1;
            } else if (other.gameObject.name.CompareTo("Coin_2") == 0) {
                coinCount = 2;
            } else if (other.gameObject.name.CompareTo("Coin_3") == 0) {
                coinCount = 3;
            } else if (other.gameObject.name.CompareTo("Coin_5") == 0) {
                coinCount = 5;
            } else if (other.gameObject.name.CompareTo("Coin_10") == 0) {
                coinCount = 10;
            }
            coinCount *= (int)GameLogic.Instance.CurDoubleType;
            ExchangeAward.Instance.SetGoldNumber (coinCount);
            if (other.name.Equals("Coin_1"))
            {
                // Only Coin_1 objects are in this list, so other coin names skip the removal.
                StaticData.currentToltalCoinList.Remove(other.gameObject);//将获得的金币从列表中移除
            }
            MyPool.ReturnObject (other.gameObject);
        }



        //Collect Collection Item.
        if (other.gameObject.CompareTag ("Collection")) {
            // Collection objects are named by their numeric id, and Convert.ToInt32 throws on a
            // non-numeric name.
            GameLogic.Instance.AddCollectionItem (Convert.ToInt32 (other.gameObject.name));
        }

        //Quest Item
        int itemId = ExchangeAward.Instance.ObjectNameGetItemId (other.gameObject.name);
        if (StaticData.questItemCountDic.ContainsKey (itemId)) {
            GameLogic.Instance.AddQuestItem (itemId);
        }
    }

    /// <summary>
    /// Target of the delayed Invoke in the meteorolite branch. Invoke looks it up by name, so
    /// renaming this method breaks that call.
    /// </summary>
    void more_createMeteorolite(){
        MeteoroliteManager.Instance._createMeteorolite();
    }
}
