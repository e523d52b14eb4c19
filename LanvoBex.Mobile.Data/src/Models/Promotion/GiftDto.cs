/*
 * Describes a promotion gift. GiftDto names the product, its shop product and shop product unit,
 * the gift quantity and the minimum-unit figures. It also holds audit fields, an image key and
 * URL, and the units attached to the gift in Units. Each Unit carries a unit's id, code and name,
 * its ProductUnitType with a display name, and a decimal conversion factor.
 */
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Promotion
{
    public class GiftDto
    {
        public long Id { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public global::System.DateTime CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public global::System.DateTime ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public string IsValidDesc { get; set; }
        public long PromotionRuleId { get; set; }
        public bool IsWelnoto { get; set; }
        public long ProductId { get; set; }
        public long ShopProductId { get; set; }
        public string ProductName { get; set; }
        public string SapCode { get; set; }
        public long ShopProductUnitId { get; set; }
        public string UnitName { get; set; }

        /// <summary>
        /// 赠品数量
        /// </summary>
        public long GiftQty { get; set; }

        public long MinUnitId { get; set; }

        /// <summary>
        /// This is a whole-number long, unlike the decimal UnitFactor on each Unit, so fractional
        /// minimum-unit amounts cannot be stored here.
        /// </summary>
        public long MinUnitQty { get; set; }
        public string ImgKey { get; set; }
        public string ImgUrl { get; set; }

        /// <summary>
        /// This is not initialized here, so it stays null unless something assigns it.
        /// </summary>
        public Unit[] Units { get; set; }
    }

    /// <summary>
    /// event gifts unit
    /// 
    /// Only one row is available per product in table shopProductUnit.
    /// Unit represents the unit of <see cref="GiftDto"/>
    /// </summary>
    public class Unit
    {
        public long ShopProductId { get; set; }
        public long ShopProductUnitId { get; set; }
        public bool IsOldUnit { get; set; }
        public long ProdId { get; set; }
        public string UnitCode { get; set; }
        public ProductUnitType UnitType { get; set; }
        public string UnitTypeName { get; set; }
        public long UnitId { get; set; }
        public string UnitName { get; set; }
        public decimal UnitFactor { get; set; }
    }
}
