/*
 * Carries one company id and one distributor id.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    public class SaleTypeWithSysParamReqDto
    {
        public long CompanyId { get; set; }

        public long DistributorId { get; set; }
    }
}
