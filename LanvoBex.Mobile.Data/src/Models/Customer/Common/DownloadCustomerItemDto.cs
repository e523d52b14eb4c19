using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Customer.Cp;

namespace LanvoBex.Mobile.Data.Models.Customer.Common
{
    /// <summary>
    /// 按Id下载的客户及其拜访计划
    /// </summary>
    public class DownloadCustomerItemDto
    {
        public List<DownloadCustomerDto> CustomerList { get; set; }
        public List<DownloadVisitPlanDto> VisitPlanSchedule { get; set; }
    }
}
