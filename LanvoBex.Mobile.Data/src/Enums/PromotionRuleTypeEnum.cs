namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Step = 1 and Loop = 2, so a default of zero matches no rule type.
    /// </summary>
    public enum PromotionRuleTypeEnum
    {
        Step = 1,
        Loop = 2,
        // Name the full-gift rules use.
        Multiple = Loop,
    }
}
