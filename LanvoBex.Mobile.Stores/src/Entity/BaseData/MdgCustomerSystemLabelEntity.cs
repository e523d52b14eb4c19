namespace LanvoBex.Mobile.Stores.Entity.BaseData
{
    /// <summary>
    /// 主数据客户系统标签
    /// </summary>
    [SQLite.Table("mdg_customersystem_label")]
    public class MdgCustomerSystemLabelEntity : BaseEntity<long>
    {
        /// <summary>
        /// 销售组织编码
        /// </summary>
        public string SaleOrgCode { set; get; }

        /// <summary>
        /// 客户系统编码
        /// </summary>
        public string CustSystemCode { set; get; }

        /// <summary>
        /// 系统标签
        /// </summary>
        public string Label { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }
    }
}
