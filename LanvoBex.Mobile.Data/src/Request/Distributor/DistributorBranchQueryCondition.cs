/*
 * Distributor-branch search with a single code-or-name text filter.
 */
namespace LanvoBex.Mobile.Data.Request.Distributor
{
    public class DistributorBranchQueryCondition
    {
        public string CodeName { get; set; }
    }
}
