using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.DaliyChemical
{
    /// <summary>
    /// 日化人员返回数据的Dto
    /// </summary>
    public class DaliyChemicalUserResDto
    {
        /// <summary>
        /// 员工ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string EmpCode { get; set; }

        /// <summary>
        /// 事业部ID
        /// </summary>
        public BusinessLineEnum? BusinessLineId { get; set; }

        /// <summary>
        /// 渠道类型ID
        /// </summary>
        public CpChannelType? ChannelTypeId { get; set; }

        /// <summary>
        /// 产品线ID
        /// </summary>
        public long? ExtProdLineId { get; set; }

        /// <summary>
        /// 业务员员工是否是必选的
        /// </summary>
        public bool IsRequird { get; set; }
    }
}
