/*
 * Promotion states: about to start (1) and in progress (2).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum PromotionStatus
    {
        WillStart = 1,
        Activity = 2
    }
}
