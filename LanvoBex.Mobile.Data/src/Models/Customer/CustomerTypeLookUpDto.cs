using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户渠道类型树结构（客户视角）
    /// </summary>
    public partial class CustomerTypeLookUpDto : BaseLookUpDto, ICustomerNode
    {
        /// <summary>
        /// 客户类型业务线标识列表
        /// </summary>
        public List<CustBussLineMarkTypeLookUpDto> CustomerTypeMarkInfos { get; set; }

        /// <summary>
        /// 档口类型列表
        /// </summary>
        public List<CustTypeStallTypeLookUpDto> CustTypeStallTypeInfos { get; set; }
    }
}
