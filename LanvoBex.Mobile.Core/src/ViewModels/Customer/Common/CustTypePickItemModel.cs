/*
 * Pick-list item for a customer type, built from a BaseLookUpDto, with an extra MdpId that callers
 * set after construction.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 客户类型模型
    /// </summary>
    public class CustTypePickItemModel : DataPickItemModel
    {
        public CustTypePickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }

        public long MdpId { get; set; }
    }
}
