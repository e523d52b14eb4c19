/*
 * Pick-list item for a custom customer type, built from a BaseLookUpDto with nothing added to
 * DataPickItemModel.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 自定义类型模型
    /// </summary>
    public class DefinedTypePickItemModel : DataPickItemModel
    {
        public DefinedTypePickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }
    }
}
