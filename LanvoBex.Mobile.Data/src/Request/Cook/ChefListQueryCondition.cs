/*
 * Filters a chef list by cuisine, product line, brand, position and grade arrays, org ids, name,
 * code-or-name text and corporation.
 */
namespace LanvoBex.Mobile.Data.Request.Cook
{
    public class ChefListQueryCondition
    {
        /// <summary>
        /// 菜系
        /// </summary>
        public string[] ChefCuisineTypes { get; set; }
        /// <summary>
        /// 产品线
        /// </summary>
        public string[] ChefProductLines { get; set; }
        /// <summary>
        /// 产品品牌
        /// </summary>
        public string[] ChefProductBrands { get; set; }
        
        /// <summary>
        /// 职位
        /// </summary>
        public string[] Positions { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public string[] Grades { get; set; }
        public long[] OrgIds { get; set; }
        public string Name { get; set; } 
        public string CodeOrName { get; set; }
        public string Corporation { get; set; }
        
        /// <summary>
        /// Get-only with an initializer and no constructor to set it, so every instance reports
        /// true and nothing can change it.
        /// </summary>
        public bool IsValid { get; } = true;
    }
}
