namespace LanvoBex.Mobile.Data.Models
{
    /// <summary>
    /// These members describe a product and its three unit ids and factors.
    /// </summary>
    public interface IProduct
    {
        /// <summary>
        /// Id and Name have no comment.
        /// </summary>
        long Id { get; set; }

        string Name { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        long MinUnitId { get; set; }

        /// <summary>
        /// 外包装单位Id
        /// </summary>
        long BaseUnitId { get; set; }

        /// <summary>
        /// 辅助单位ID
        /// </summary>
        long AuxUnitId { get; set; }

        /// <summary>
        /// 外至最小系数
        /// </summary>
        decimal MinFactor { get; set; }

        /// <summary>
        /// 外至辅助系数
        /// </summary>
        decimal AuxFactor { get; set; }
    }
}
