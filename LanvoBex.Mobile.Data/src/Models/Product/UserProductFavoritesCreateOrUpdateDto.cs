/*
 * Identifies a user's favorites record for a product by ids and a remark, with IsValid starting
 * true unless set.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class UserProductFavoritesCreateOrUpdateDto
    {
        public Int64 Id { get; set; }       
        public Int64 CompanyId { get; set; }
        public Int64 UserId { get; set; }
        public Int64 ProdId { get; set; }

        public string Remark { get; set; }
        public bool IsValid { get; set; } = true;
    }

    /// <summary>
    /// Adds IsCollect to the inherited fields.
    /// </summary>
    public class ProductFavoriteJsDto : UserProductFavoritesCreateOrUpdateDto
    {
        public bool IsCollect { get; set; }
    }

}
