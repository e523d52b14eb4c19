using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    /// <summary>
    /// Zero is UnValidate, so an unset rule means no check.
    /// </summary>
    public enum PropertyValidateEnum
    {
        /// <summary>
        /// 不验证
        /// </summary>
        [Description("不验证")]
        UnValidate=0,
        /// <summary>
        /// 数字
        /// </summary>
        [Description("数字")]
        Number=1,
        /// <summary>
        /// 字母
        /// </summary>
        [Description("字母")]
        Alphabet=2,
        /// <summary>
        ///汉字
        /// </summary>
        [Description("汉字")]
        Chinese=3,
        /// <summary>
        ///手机号 
        /// </summary>
        [Description("手机号")]
        Phone =4,
        /// <summary>
        ///邮箱 
        /// </summary>
        [Description("邮箱")]
        Email=5,
        Num = Number,
        StrAlphabet = Alphabet,
        StrChinese = Chinese,
        Tel = Phone,
    }
}
