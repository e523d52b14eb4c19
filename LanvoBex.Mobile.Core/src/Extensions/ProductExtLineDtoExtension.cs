/*
 * Maps a product extension line to a FirstLevelCategoryDto whose id, code and name come from the
 * line. Its children are copies of the line's product categories, each with ParentId set to the
 * line's id. A null dto gives an empty FirstLevelCategoryDto, and null categories leave
 * ChildCategories null.
 */
using LanvoBex.Mobile.Data.Models.Product;
using System.Linq;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class ProductExtLineDtoExtension
    {
        public static FirstLevelCategoryDto ToCategoryDto(this ProductExtLineRetDto dto)
        {
            var result = new FirstLevelCategoryDto();
            if (dto != null)
            {
                result.Id = dto.ExtProdLineId;
                result.Code = dto.ExtProdLineCode;
                result.Name = dto.ExtProdLineName;
                // Each child copies the source category's fields as they are. ParentId is the only
                // value added, taken from the line.
                result.ChildCategories = dto.ProductCategories?.Select(c => new ChildCategoryDto
                {
                    ParentId = dto.ExtProdLineId,
                    Id = c.Id,
                    Code = c.Code,
                    Name = c.Name,
                    CompanyId = c.CompanyId,
                    CompanyName = c.CompanyName,
                    IsWelnoto = c.IsWelnoto,
                    IsWelnotoName = c.IsWelnotoName,
                    Remark = c.Remark,
                    IsValid = c.IsValid,
                    IsValidName = c.IsValidName,
                    CreateUserId = c.CreateUserId,
                    CreateTime = c.CreateTime,
                    ModifyUserId = c.ModifyUserId,
                    ModifyTime = c.ModifyTime,
                    CreateUserName = c.CreateUserName,
                    ModifyUserName = c.ModifyUserName,
                    Count = c.Count,
                    SedoCount = c.SedoCount,
                    ProductIds = c.ProductIds
                }).ToList();
            }
            return result;
        }
    }
}
