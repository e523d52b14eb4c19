/*
 * Reports whether adding a subsidiary distributor succeeded, along with any warning text.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Subsidiary
{
    public class AddSubsidiaryDistributorResultDto
    {
        public string WarningMsg { get; set; }
        public bool IsSuccess { get; set; }
    }
}
