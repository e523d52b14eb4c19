/*
 * Carries a single code-or-name search string for a sales store query.
 */
namespace LanvoBex.Mobile.Data.Request.Kv
{

    public class SalesStoreQueryCondition
    {
        public string CodeOrName { get; set; }
    }
}
