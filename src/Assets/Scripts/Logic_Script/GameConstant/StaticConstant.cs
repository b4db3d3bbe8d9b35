/// <summary>
/// game config data
/// </summary>
public static class StaticConstant
{
    public const int maxGoldCount = 8;
    public const int maxMagicCoinCount=10;
    public const short coinProportion = 1;
    public const short payMagicCoinCount = 20;
    public const short payCoinCount = 200;
    public const short payMagicToCoin = 10;
    public const int maxFireCount = 3;
    public const int maxWindCount = 10;
    public const int maxWaterCount = 10;
    public const int cakeAwardCount = 500;
    public const int recoverTime = 20;

    public const int maxCount = 30;
    public const int minCount = 10;
    public const int maxCount1 = 20;
    public const int minCount1 =3;

    /// <summary>
    /// 升级
    /// </summary>
    public const int shengji = 1;
    /// <summary>
    /// 抽奖奖励
    /// </summary>
    public const int chuojiang = 2;
    /// <summary>
    /// 转盘奖励coin
    /// </summary>
    public const int pan_coin = 3;
    /// <summary>
    /// 转盘奖励mao
    /// </summary>
    public const int pan_MagicCoin = 4;
    /// <summary>
    /// 转盘奖励cake
    /// </summary>
    public const int pan_cake = 5;
    /// <summary>
    /// 转盘奖励daoju
    /// </summary>
    public const int pan_daoju = 6;
    /// <summary>
    /// 首次付费
    /// </summary>
    public const int shouji = 7;
    /// <summary>
    /// 金币排行榜支付金币
    /// </summary>
    public const int pay_coin = 8;
    /// <summary>
    /// 金币排行榜奖励金币
    /// </summary>
    public const int get_coin = 9;

    
}
