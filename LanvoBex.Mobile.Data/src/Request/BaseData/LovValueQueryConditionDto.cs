using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// Filter for list-of-values entries; the nullable members are null when no filter is wanted.
    /// </summary>
    public class LovValueQueryConditionDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public List<long> Ids { set; get; }

        /// <summary>
        ///     LOV类型代码
        /// </summary>
        public string LovTypeCode { get; set; }

        /// <summary>
        /// List form of LovTypeCode, for matching several types at once.
        /// </summary>
        public List<string> LovTypeCodes { get; set; }
        /// <summary>
        ///     Lov值代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 左匹配code
        /// </summary>
        public string LikeCode { get; set; }

        /// <summary>
        /// List form of Code, for matching several values at once.
        /// </summary>
        public List<string> Codes { get; set; }

        /// <summary>
        ///     Lov值名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///  不等于 多语言内容
        /// </summary>
        public List<string> LanguageTexts { get; set; }

        /// <summary>
        ///     是否有效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// Parent value code, used to look up child values.
        /// </summary>
        public string ParentCode { get; set; }

        /// <summary>
        /// 语言Code
        /// </summary>
        public string LanguageCode { get; set; }
        /// <summary>
        /// 默认语言内容名称值
        /// </summary>
        public string LanguageText { get; set; }
    }
}
