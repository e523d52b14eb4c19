/*
 * Carries an Id, two photo path strings and a remark for one bank-card photo record.
 */
using LanvoBex.Mobile.Data.Models.File;

namespace LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives
{
    public class BindBankCardPhoto
    {
        public long Id { get; set; }
        public string PhotoPath { get; set; }
        public string PhotoPathUrl { get; set; }
        public string Remark { get; set; }
    }
}
