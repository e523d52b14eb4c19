/*
 * Holds shared constants: an error-count limit, an address separator, a batch-size cap, and
 * regular-expression patterns paired with the Chinese messages shown when input fails them. The
 * patterns are plain strings, so callers must hand them to a regex engine themselves.
 */
namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 常量参数
    /// </summary>
    public partial class BaseConst
    {
        /// <summary>
        /// 数据读取的最大错误次数
        /// </summary>
        public const long ErrorCount = 20;
        /// <summary>
        /// 地址分隔符
        /// </summary>
        public const string AddressSeparator = "/";
        /// <summary>
        /// 最大数量 990 为了解决Dapper 的无法结果
        /// </summary>
        public const int MaxCount = 990;

        /// <summary>
        /// 客户名称 能于通用名称字符限制不相同
        /// </summary>
        public const string CustName = @"^[一-龥A-Za-z0-9-_*().（）\s+]+$";

        public const string CustNameErrorMsg = "名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）";

        /// <summary>
        /// 正则表达式
        /// </summary>
        public partial struct RegExp
        {
            /// <summary>
            /// 代码
            /// </summary>
            public const string Code = @"^[.\-_A-Za-z0-9]{3,}$";
            public const string CodeErrorMsg = "代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！";

            public const string ProdCode = @"^[~!@#$%^&*|().\-_A-Za-z0-9]{3,}$";
            public const string ProdCodeErrorMsg = "代码请输入大于等于3位且只能包含半角英文字母、数字、字符！";

            /// <summary>
            /// Accepts six or more characters, each a digit or hyphen, so 010-1234 passes.
            /// </summary>
            public const string MobilePhone = @"^[-0-9]{6,}$";
            public const string MobilePhoneErrorMsg = "请输入正确的电话号码！";

            /// <summary>
            /// Needs exactly eleven digits: a leading 1, then one of 3, 4, 5, 7, 8 or 9. For
            /// example, 13000000000 matches and 12000000000 fails.
            /// </summary>
            public const string CellPhone = @"^1[345789]\d{9}$";
            public const string CellPhoneErrorMsg = "请输入正确的手机号码！";

            /// <summary>
            /// 15位或18位数字
            /// </summary>
            public const string IdCard = @"(^\d{15}$)|(^\d{17}([0-9]|X)$)";

            /// <summary>
            /// 邮箱
            /// </summary>
            public const string EMail = @"^(([^<>()\[\]\\.,;:\s@""]+(\.[^<>()\[\]\\.,;:\s@""]+)*)|("".+""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

            /// <summary>
            /// 邮箱格式不对
            /// </summary>
            public const string EMailErrorMsg = "请输入正确的邮箱地址！";
            /// <summary>
            /// 可为null的名称/便捷码/pos端App编码(只能中文,英文,数字,_,-,*）
            /// </summary>
            public const string Name = @"^[一-龥A-Za-z0-9-_*().]+$";
            /// <summary>
            /// Same as Name but also allows full-width parentheses, whitespace and a literal plus
            /// sign, because \s and + inside the brackets are class members.
            /// </summary>
            public const string CustName = @"^[一-龥A-Za-z0-9-_*().（）\s+]+$";
            public const string NameErrorMsg = "名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.";
            public const string CustNameErrorMsg = "名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）";

            public const string EmpCodeErrorMsg = "代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！";

            /// <summary>
            /// The range 一-龥 spans the common CJK ideographs, so any digit, Latin letter or
            /// full-width punctuation fails.
            /// </summary>
            public const string ChineseName = @"^[一-龥]+$";
            public const string ChineseNameErrorMsg = "请输入中文";

            /// <summary>
            /// Allows a leading point but not a trailing one: .5 matches and 5. fails.
            /// </summary>
            public const string FloatNum = @"^[0-9]*\.?[0-9]+$";
            public const string FloatNumErrorMsg = "请输入正确的数字";

            /// <summary>
            /// Rejects zero and leading zeros: 12.5 matches, while 0.5 and 012 fail.
            /// </summary>
            public const string Number = @"^[1-9]\d*(\.\d+)?$";
            /// <summary>
            /// 前面是0开头的 这用作于数字下拉菜单的校验
            /// </summary>
            public const string BroadNumber= @"^0*[1-9]\d*(\.\d+)?$";
            /// <summary>
            /// 整数正则
            /// </summary>
            public const string IntNumber = @"^\d+$";
            public const string IntNumberErrorMsg = "请输入正整数数字";

            /// <summary>
            /// Checks only the digit shape, using either all slashes or all hyphens; mixed
            /// separators fail.
            /// </summary>
            public const string Date = @"^\d{4}/\d{1,2}/\d{1,2}$|^\d{4}-\d{1,2}-\d{1,2}$";
            public const string DateErrorMsg = "请输入正确的年月日日期";

            /// <summary>
            /// 最多1位小数
            /// </summary>
            public const string OneNumber = @"^[0-9]+(\.[0-9]{1,1})?$";
            /// <summary>
            /// Pairs with OneNumber: 3.5 matches and 3.55 fails.
            /// </summary>
            public const string OneNumberErrorMsg = "格式错误:最多保留1位小数";

            /// <summary>
            /// The integer part is a lone 0 or has no leading zero, and the point may carry up to
            /// two digits. So 0.25 and 1. match, while 01.5 fails.
            /// </summary>
            public const string TwoNumber = @"^(([1-9]{1}\d*)|([0]{1}))(\.(\d){0,2})?$";
            public const string TwoNumberErrorMsg = "请输入2位小数的正数数字";
            /// <summary>
            /// 经度
            /// </summary>
            public const string Longitude = @"^(?:[0-9]|[1-9][0-9]|1[0-7][0-9]|180)\.[0-9]{1,10}$";
            /// <summary>
            /// 维度
            /// </summary>
            public const string Latitude = @"^(?:[0-9]|[1-8][0-9]|90)\.[0-9]{1,10}$";

            /// <summary>
            /// 字母正则表达式
            /// </summary>
            public const string Alphabet = @"^[a-zA-Z]+$";
            public const string AlphabetErrorMsg = "请输入字母";
        }
    }
}
