// Basket reward animations queued in StaticData.awardAnimaQueue (1 = slot, 2..5 = turntable).
public enum AwardType
{
    Reward_3 = 1,
    Reward_15 = 2,
    Reward_25 = 3,
    Reward_50 = 4,
    Reward_100 = 5,
}
