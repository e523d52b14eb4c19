using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Consumption
{
    /// <summary>
    /// This is the save payload for a survey row. It carries the editable fields of
    /// ConsumptionInfoDto without its audit fields.
    /// </summary>
    public class ConsumptionParam
    {
        /// <summary>
        /// Brief 记录的唯一标识
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 分类ID 
        /// </summary>
        public long CategoryId { get; set; }


        /// <summary>
        /// 分类名称 
        /// </summary>
        public string CategoryName { get; set; }


        /// <summary>
        ///  品牌ID 
        /// </summary>
        public long BrandId { get; set; }

        /// <summary>
        ///  品牌名称 
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        ///  产品ID 
        /// </summary>
        public long KCProductId { get; set; }


        /// <summary>
        /// 产品名称 
        /// </summary>
        public string KCProductName { get; set; }

        /// <summary>
        /// 规格ID 
        /// </summary>
        public long SpecificationId { get; set; }

        /// <summary>
        ///  规格名称 
        /// </summary>
        public string SpecificationName { get; set; }


        /// <summary>
        /// 是否另类品牌
        /// </summary>
        public bool IsCompetitive { get; set; }

        /// <summary>
        ///  是否其他分类
        /// </summary>
        public bool IsOther { get; set; }

        /// <summary>
        ///  价格(元/规格)
        /// </summary>
        public double? Price { get; set; }

        /// <summary>
        ///  M均耗量
        /// </summary>
        public double? MConsumption { get; set; }


        /// <summary>
        /// 是否更新图片
        /// </summary>
        public bool IsUpdatePhoto { get; set; }
        /// <summary>
        /// This uses the same photo type as ConsumptionInfoDto, so a loaded list can be reused
        /// directly. It is null unless set.
        /// </summary>
        public List<ConsumptionPhoto> KaCompetitiveSurveyPhotoListDtos { get; set; }
    }
}
