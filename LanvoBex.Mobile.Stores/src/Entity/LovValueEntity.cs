using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// Lov(值)
    /// </summary>
    [Table("lov_value")]
    public class LovValueEntity : BaseEntity<long>
    {
        /// <summary>
        /// 类型(字典id)编码
        /// </summary>
        public string LovTypeCode { get; set; }

        /// <summary>
        /// 类型(字典id)名称
        /// </summary>
        public string LovTypeName { get; set; }

        /// <summary>
        /// 字典数值名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 字典数值名称code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsActive { get; set; }

        /// <summary>
        /// 父级名称(一般存储code)
        /// </summary>
        public string ParentCode { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int? Sort { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 语言编码(LanguageTypeEnum)
        /// </summary>
        public string LanguageCode { get; set; }

        /// <summary>
        /// 语言内容
        /// </summary>
        public string LanguageText { get; set; }

        /// <summary>
        /// 语言名称(zh-Hans,en,zh-Hant)
        /// </summary>
        public string LanguageName { get; set; }

        /// <summary>
        /// 唯一Key
        /// </summary>
        public string UniqueKey { get; set; }
    }
}
