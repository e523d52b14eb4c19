/*
 * Chain-store search by name or code. IsValid has no initializer, so it starts false.
 */
namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class ChainStoreQueryCondition
    {
        public string NameOrCode { get; set; }

        public bool IsValid { get; set; }

    }
}
