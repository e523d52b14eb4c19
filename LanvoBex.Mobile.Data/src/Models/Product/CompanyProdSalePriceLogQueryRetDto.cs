using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    /// <summary>
    /// 商品销售价格记录查询返回结果
    /// </summary>
    public class CompanyProdSalePriceLogQueryRetDto: BaseDto<long>
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        //暂时仅限微信端
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 业务单Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 业务单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime ICDate { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime BillCreateTime { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }


        /// <summary>
        /// 单位名称
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Nullable because older log rows may not store a unit id; Unit still gives the name.
        /// </summary>
        public long? UnitId { get; set; }


        /// <summary>
        /// Null when a price log row is not tied to a bill detail.
        /// </summary>
        public long? BillDetlId { get; set; }
    }
}
