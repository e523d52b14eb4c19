using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// Filter for list-of-values entries, with single and list forms of the id, code and name.
    /// </summary>
    public class LovValueQueryDto
    {
        /// <summary>
        /// Not nullable, so it is 0 when the caller does not set it; NoContainId behaves the same
        /// way.
        /// </summary>
        public long Id { get; set; }

        public List<long> Ids { get; set; }

        /// <summary>
        ///     LOV类型代码
        /// </summary>
        public string LovTypeCode { get; set; }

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
        /// List form of Name, for matching several names at once.
        /// </summary>
        public List<string> Names { get; set; }
        /// <summary>
        ///  不等于 多语言内容
        /// </summary>
        public List<string> LanguageTexts { get; set; }

        /// <summary>
        ///     是否有效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// 语言Code
        /// </summary>
        public string LanguageCode { get; set; }
        /// <summary>
        /// 默认语言内容名称值
        /// </summary>
        public string LanguageText { get; set; }

        /// <summary>
        /// 组合唯一键值：__lov_code+lov_type_code 注意左右字符的默认处理
        /// </summary>
        public List<string> UniqueKeys { get; set; }

        /// <summary>
        /// 排除编号内容
        /// </summary>
        public long NoContainId { get; set; }

        /// <summary>
        /// Nullable, so null leaves the modify time unfiltered.
        /// </summary>
        public DateTime? ModifyTime { get; set; }
    }
}
