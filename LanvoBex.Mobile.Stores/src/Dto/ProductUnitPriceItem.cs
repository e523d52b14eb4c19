using System;

namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 商品单位价格项目
    /// 说明：处理功能性价格
    /// </summary>
    public class ProductUnitPriceItem
    {
        /// <summary>
        /// 商品规格单位ID
        /// </summary>
        public long ProdUnitId { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 价格类型
        /// 1:基础价格表
        /// 2:一级经销商价格申请
        /// 3:一级经销商客户价格申请
        /// 4:一级经销商组织机构价格申请
        /// 5:一级经销商客户联系人价格申请
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

    }
}
