/*
 * Pick-list item for a customer system, built from a BaseLookUpDto with nothing added to
 * DataPickItemModel.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 客户体系模型
    /// </summary>
    public class CustomerSystemPickItemModel : DataPickItemModel
    {
        public CustomerSystemPickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }
    }
}
