/*
 * Pick-list item for a channel type, built from an explicit id, name, code and validity or from a
 * BaseLookUpDto, both passed to the self-typed DataPickItemModel base.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 业务策略条线模型
    /// </summary>
    public class CustChannelTypePickItemModel : DataPickItemModel<CustChannelTypePickItemModel>
    {
        public CustChannelTypePickItemModel(long id, string name, string code, bool isValid) : base(id, name, code,
            isValid)
        {
        }

        public CustChannelTypePickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }

        /// <summary>
        /// Neither constructor sets the business line fields, so callers assign them after
        /// construction.
        /// </summary>
        public long BusinessLineId { get; set; }
        
        public string BusinessLineCode { get; set; }
        
        public string BusinessLineName { get; set; }
    }
}
