// Shop purchase kinds of Canvas_tooltip_confirm (StaticData.tooltipType).
public enum e_tooltipType
{
    eTooltip_BuyingCoin = 5,
    eTooltip_BuyingMagicCoin = 6,
    eTooltip_BuyingBlueDiamond = 7,
    eTooltip_BuyingGreenDiamond = 8,
}
