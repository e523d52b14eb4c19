/*
 * Carries a name and an ID-card number for an incentive contract preview.
 */
namespace LanvoBex.Mobile.Data.Request.EmployeesIncentiveActives
{
    public class IncentiveContractPreviewDto
    {
        public string Name { get; set; }
        public string IdCardNo { get; set; }
    }
}
