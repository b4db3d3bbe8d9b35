// Reward shown by Canvas_RewardTips (an ExchangeAward.AwardType id; 6 = Coin1).
public enum RewardState
{
    ReceiveCoin = 6,
}
