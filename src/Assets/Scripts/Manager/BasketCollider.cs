/*
 * Counts a coin or magic coin that enters the basket trigger as caught. It queues an award
 * animation, adds a star, and updates the totals and exchange awards. The coin is then taken out
 * of play by disabling its collider and moving it 2 units down, so it cannot trigger again.
 */
using UnityEngine;

public class BasketCollider : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals(ObjectName.CoinTag) || other.gameObject.tag.Equals(ObjectName.MagicCoinTag))
        {
            // Silver coins are dropped from the tracked list so Basket.CreateCoin never swaps one
            // that is already caught.
            if (other.name.Equals("Coin_1"))
            {
                StaticData.currentToltalCoinList.Remove(other.gameObject);
            }

            StaticData.awardAnimaQueue.Enqueue((int)AwardType.Reward_3);
            StaticData.ChouJiangCount++;
            Canvas_BG.Instance.showStars(StaticData.ChouJiangCount);
            StaticData.statisticsGetGoldCount();
            CalculateTotalCoin.addMagicOrCoin(other.gameObject);

            /**立即隐藏*/
            other.gameObject.GetComponent<MeshCollider>().enabled = false;
            other.gameObject.transform.position += Vector3.down*2f;
            AudioManager.Instance.PlayAudio(13, other.transform.position, 0.2f);
            ExchangeAward.Instance.GetCount(other.gameObject);
            ExchangeAward.Instance.ShowSlotEffect();
        }
    }
}
