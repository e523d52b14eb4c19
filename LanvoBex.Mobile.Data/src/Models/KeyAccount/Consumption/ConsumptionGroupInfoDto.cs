using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Consumption
{
    /// <summary>
    /// This groups survey rows under one category. TotalMConsumption arrives with the payload; this
    /// class does not sum it from the list, so the two can differ.
    /// </summary>
    public class ConsumptionGroupInfoDto
    {
        /// <summary>
        /// 分类别名
        /// </summary>
        public string CategoryAlias { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// M均耗量合计
        /// </summary>
        public double? TotalMConsumption { get; set; }
        /// <summary>
        /// 消耗量调研分页列表dto集合
        /// </summary>
        public List<ConsumptionInfoDto> KaCompetitiveSurveyListDtos { get; set; }

    }
}
