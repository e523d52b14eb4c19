/*
 * Whether a customer attribute is chosen from options (1) or typed in (2).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum CustomerAttributeType
    {
        Choose = 1,
        Input = 2
    }
}
