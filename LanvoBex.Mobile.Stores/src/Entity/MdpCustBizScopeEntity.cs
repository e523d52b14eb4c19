using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户业务范围(业务范围1：一对多)
    /// </summary>
    [Table("mdp_cust_biz_scope")]
    public class MdpCustBizScopeEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 主数据创建流水号
        /// </summary>
        public long MdpSerialNo { get; set; }

        /// <summary>
        /// 客户档案编码
        /// </summary>
        public Int64 CustMdpId { get; set; }

        /// <summary>
        /// 销售组织ID
        /// </summary>
        public Int64 SaleOrgMdpId { get; set; }

        /// <summary>
        /// 销售组织PX码
        /// </summary>
        public String SaleOrgSapCode { get; set; }

        /// <summary>
        /// 业务线ID
        /// </summary>
        public Int64 BussLineId { get; set; }

        /// <summary>
        /// 业务线主数据编码
        /// </summary>
        public Int64 BussLineMdpId { get; set; }

        /// <summary>
        /// 产品组ID
        /// </summary>
        public Int64 ProdLineId { get; set; }

        /// <summary>
        /// 产品组ID主数据编码
        /// </summary>
        public Int64 ProdLineMdpId { get; set; }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public Int64 BrandId { get; set; }

        /// <summary>
        /// 品牌ID主数据编码
        /// </summary>
        public Int64 BrandMdpId { get; set; }

        /// <summary>
        /// 国家ID
        /// </summary>
        public Int64 CountryId { get; set; }

        /// <summary>
        /// 国家主数据编码
        /// </summary>
        public Int64 CountryMdpId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }



        /// <summary>
        /// 业务办公室ID
        /// </summary>
        public Int64 BusOfficeID
        {
            // Business office id and name are stored on each scope row so no join is needed to
            // show them.
            get;
            set;
        }

        /// <summary>
        /// 业务办公室名称
        /// </summary>
        public string BusOfficeName
        {
            get;
            set;
        }
    }
}
