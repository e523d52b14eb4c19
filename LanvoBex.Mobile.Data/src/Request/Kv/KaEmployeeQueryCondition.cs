using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Kv
{
    public class KaEmployeeQueryCondition
    {
        /// <summary>
        /// 人员名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 人员编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 标识只进行关键字搜索
        /// </summary>
        public string LikeNameOrCode { get; set; }
        /// <summary>
        /// 移动端专用的 KA 客户类型
        /// </summary>
        public List<EmployeeCustomerType> AppCustTypeList { get; set; }
        /// <summary>
        /// 标识查询移动端专用的 KA 客户
        /// </summary>
        public bool IsMobile { get; } = true;
        /// <summary>
        /// 是否绑定了分组的人员
        /// </summary>
        public bool IsGoupDataFilter { get; } = true;
    }



}
