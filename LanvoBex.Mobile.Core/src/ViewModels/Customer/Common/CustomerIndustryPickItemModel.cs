/*
 * Pick-list item for a customer industry, built from a BaseLookUpDto with nothing added to
 * DataPickItemModel.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 客户行业模型
    /// </summary>
    public class CustomerIndustryPickItemModel : DataPickItemModel
    {
        public CustomerIndustryPickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }
    }
}
