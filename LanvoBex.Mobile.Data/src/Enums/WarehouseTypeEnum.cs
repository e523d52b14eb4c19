using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 仓库类型
    /// </summary>
    public enum WarehouseTypeEnum
    {
        /// <summary>
        /// None = 0 has no description and is the default; the named types are 1 to 10.
        /// </summary>
        None = 0,

        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 1,

        /// <summary>
        /// 虚拟仓
        /// </summary>
        [Description("虚拟仓")]
        Virtual = 2,

        /// <summary>
        /// 分销商
        /// </summary>
        [Description("分销商")]
        Distributor = 3,

        /// <summary>
        /// 借入借出
        /// </summary>
        [Description("借入借出")]
        BorrowInOrOut = 4,

        /// <summary>
        /// 残次仓
        /// </summary>
        [Description("残次仓")]
        Imperfect = 5,

        /// <summary>
        /// 车销仓
        /// </summary>
        [Description("车销仓")]
        Vansale = 6,

        /// <summary>
        /// 广宣品仓
        /// </summary>
        [Description("广宣品仓")]
        Publicity = 7,

        /// <summary>
        /// 直发仓
        /// </summary>
        [Description("直发仓")]
        Straight = 8,

        /// <summary>
        /// 电商仓
        /// </summary>
        [Description("电商仓库")]
        EBusiness = 9,

        /// <summary>
        /// 国储仓
        /// </summary>
        [Description("国储仓库")]
        NationalReserve = 10,
        [Description("门店自提仓")]
        StoreSelfPickWarehouse = 11,
        VanSaleWarehouse = Vansale,
        DistributorWarehouse = Distributor,
        ShareWarehouse = 12,
        // Names the Core code uses.
        VanSales = Vansale,
        // Name the stock query uses when no warehouse is picked.
        Default = None,
    }
}
