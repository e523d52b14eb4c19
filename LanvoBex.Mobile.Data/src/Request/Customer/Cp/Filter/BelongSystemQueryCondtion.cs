/*
 * Carries only an IsValid flag whose getter always returns true.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Cp.Filter
{
    public class BelongSystemQueryCondtion
    {
        public bool IsValid
        {
            get { return true; }
        }
    }
}
