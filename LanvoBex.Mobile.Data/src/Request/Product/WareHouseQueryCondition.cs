using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class WareHouseQueryCondition
    {
        public List<string> CodeDistributors { get; set; }
        public List<string> Codes { get; set; }
        /// <summary>
        /// LIKE %NAME%
        /// </summary> 
        public string Name { get; set; }

        /// <summary>
        /// 仓库ids
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 查询条件 2017.08.14新增
        /// </summary>
        public string NameCode { get; set; }

        /// <summary>
        /// 2017.09.25增加
        /// </summary>
        public List<string> TypeCodes { get; set; }

        /// <summary>
        /// 筛选GXP仓库
        /// </summary>
        private bool isfilterGXP = true;
        public bool IsfilterGXP
        {
            get
            {
                return isfilterGXP;
            }
        }

        /// <summary>
        /// 筛选FX仓库
        /// </summary>
        private bool isfilterFX = true;
        public bool IsfilterFX
        {
            get
            {
                return isfilterFX;
            }
        }

        /// <summary>
        /// 仓库是否可用
        /// </summary>
        public bool? IsValid { get; set; } = true;

        /// <summary>
        /// 经销商
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 网点
        /// </summary>
        public long? BranchId { get; set; }

        /// <summary>
        /// E销宝私有字段，判断是否是E销宝仓
        /// </summary>
        public bool? isVanSale { get; set; }
    }
}
