/*
 * Trigger zone that takes falling objects out of play: any object with one of the listed tags that
 * enters it goes back to the pool. Before that, a coin may pay its value back to the player, with
 * a chance set by GameLogic's collection buff result.
 */
using UnityEngine;

public class DestroyGoldPanel : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("gold")
            || other.gameObject.CompareTag("magicCoin")
            || other.gameObject.CompareTag("Cake")
            || other.gameObject.CompareTag("Item")
            || other.gameObject.CompareTag("meteorolite")
            || other.gameObject.CompareTag("Inhale")
            || other.gameObject.CompareTag("Pebble")
            || other.gameObject.CompareTag("Collection")
            )
        {
            // Removes the Coin_1 from the list CreateGold's spawn callback added it to, before the
            // object returns to the pool.
            if (other.name.Equals("Coin_1"))
            {
                StaticData.currentToltalCoinList.Remove(other.gameObject);
            }

            // The integer Random.Range(0, 1001) yields 0 to 1000, so the refund chance is
            // backCoinRate out of 1001. A buff result of 0 never refunds, and a rate of 50 refunds
            // about 5% of coins.
            if (other.gameObject.CompareTag(ObjectName.CoinTag))
            {
                //以此判定收集表1是否激活
                int backCoinResult = GameLogic.Instance.GetCollectionBuffResult(CollectionBuffType.BackCoin);
                //根据激活结果化成万数
                int backCoinRate = backCoinResult * CommonConfig.BackCoinRate;

                //根据激活万分数进行机率处理
                if (Random.Range(0, 1001) < backCoinRate)
                {
                    // Names other than Coin_1, Coin_2, Coin_3, Coin_5 and Coin_10 keep a value of
                    // 0, adding nothing while still running the refund display and effect.
                    int value = 0;
                    //此处根据币种创建不同数值额币
                    if (other.gameObject.name.CompareTo("Coin_1") == 0)
                    {
                        value = 1;
                    }
                    else if (other.gameObject.name.CompareTo("Coin_2") == 0)
                    {
                        value = 2;
                    }
                    else if (other.gameObject.name.CompareTo("Coin_3") == 0)
                    {
                        value = 3;
                    }
                    else if (other.gameObject.name.CompareTo("Coin_5") == 0)
                    {
                        value = 5;
                    }
                    else if (other.gameObject.name.CompareTo("Coin_10") == 0)
                    {
                        value = 10;
                    }

                    //完成存储
                    StaticData.currentTotalCoins += value;
                    //统计产生的总金额,与掉落动画
                    Canvas_GameUI.Instance.showCoinNumber(StaticData.currentTotalCoins);
                    ExchangeAward.Instance.SetGoldNumber(value);
                    ExchangeAward.Instance.GetCount(other.gameObject);
                    //產生自動銷毀的動畫
                    GameLogic.Instance.ShowBackCoinEffect(other.gameObject);
                }
            }

            // Every object with a listed tag is returned, whether refunded or not; objects with
            // other tags are left alone.
            MyPool.ReturnObject(other.gameObject);
        }

    }

}
