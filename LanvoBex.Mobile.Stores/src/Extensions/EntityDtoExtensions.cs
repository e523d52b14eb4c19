using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Extensions
{
    /// <summary>
    /// 实体与 Dto 的转换
    /// </summary>
    public static class EntityDtoExtensions
    {
        /// <summary>
        /// 销售标准实体转列表项（与 GetSaleStandardListAsync 的字段相同）；实体为空时返回空
        /// </summary>
        public static SaleStandardListDto ToDto(this SaleStandardEntity entity)
        {
            if (entity == null)
            {
                return null;
            }
            return new SaleStandardListDto
            {
                Id = entity.Id,
                Name = entity.SaleStandardName,
                LastCheckTime = entity.LastCheckTime,
                SaleStandardId = entity.SaleStandardId,
                CollectType = entity.CollectType,
                StandardType = entity.StandardType,
                Remark = entity.Remark
            };
        }

        /// <summary>
        /// 客户产品使用频率 Dto 转实体
        /// </summary>
        public static ProductCustomerUseFrequencyEntity ToEntity(this ProductCustomerUseFrequencyDto dto)
        {
            return new ProductCustomerUseFrequencyEntity
            {
                Id = dto.Id,
                CompanyId = dto.CompanyId,
                CustId = dto.CustId,
                ProdId = dto.ProdId,
                Frequency = dto.Frequency,
                CreateTime = dto.CreateTime,
                ModifyTime = dto.ModifyTime,
                IsValid = true,
            };
        }
    }
}
