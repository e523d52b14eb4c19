/*
 * Collects shared input-validation patterns as string constants, most followed by a Chinese
 * message to show when a value fails, plus a few limits and a separator. The patterns are meant
 * for a regex engine such as Regex.IsMatch. Each is anchored with ^ and $, and IdCard anchors each
 * alternative, so the whole input must match, not just a substring.
 */
namespace LanvoBex.Mobile.Stores.Common
{
    public class BaseConst
    {
        public struct RegExp
        {
            //编码规则验证表达式  必须由不少于三位且不能有中文与空格
            public const string Code = "^[.\\-_A-Za-z0-9]{3,}$";
            //--------------------------------------------------------------------------//

            public const string CodeErrorMsg = "代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！";

            /// <summary>
            /// Same rule as Code, but ~!@#$%^&amp;*|() are also allowed and at least three
            /// characters are still required: "AB#1" matches, "ab" is too short and "a b" fails on
            /// the space.
            /// </summary>
            public const string ProdCode = "^[~!@#$%^&*|().\\-_A-Za-z0-9]{3,}$";

            public const string ProdCodeErrorMsg = "代码请输入大于等于3位且只能包含半角英文字母、数字、字符！";
            //--------------------------------------------------------------------------//

            public const string MobilePhone = "^[-0-9]{6,}$";

            public const string MobilePhoneErrorMsg = "请输入正确的电话号码！";
            //--------------------------------------------------------------------------//

            #region 手机号码

            public const string CellPhone = "^1[345789]\\d{9}$";

            /// <summary>
            /// Pairs with CellPhone, which needs 11 digits with a first digit of 1 and a second of
            /// 3, 4, 5, 7, 8 or 9, so "13000000000" matches and "12000000000" does not.
            /// </summary>
            public const string CellPhoneErrorMsg = "请输入正确的手机号码！";

            #endregion

            #region IdCard

            /// <summary>
            /// 身份验证格式
            /// 身份证最后一位验证规则
            /// 此校验位不可随意指定，发证机关需要根据前17位的计算结果计算出该位的值
            /// </summary>
            public const string IdCard = @"(^\d{15}$)|(^\d{17}([0-9]|X)$)";

            #endregion

            #region EMail

            public const string EMail = @"^(([^<>()\[\]\\.,;:\s@""]+(\.[^<>()\[\]\\.,;:\s@""]+)*)|("".+""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

            public const string EMailErrorMsg = "请输入正确的邮箱地址！";

            #endregion
            //--------------------------------------------------------------------------//

            public const string Name = "^[一-龥A-Za-z0-9-_*().]+$";
            //包括中文下的()
            public const string CustName = @"^[一-龥A-Za-z0-9-_*().（）\s+]+$";

            public const string NameErrorMsg = "名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.";

            /// <summary>
            /// In CustName's brackets, \s and + are class members, so whitespace, a literal plus
            /// and full-width parentheses also pass.
            /// </summary>
            public const string CustNameErrorMsg = "名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）";

            public const string EmpCodeErrorMsg = "代码请输入大于等于3位且只能包含半角英文字母、数字、\"-\"和\"_\"以及\".\"的字符！";

            public const string ChineseName = "^[一-龥]+$";

            public const string ChineseNameErrorMsg = "请输入中文";
            //--------------------------------------------------------------------------//

            #region Number

            /// <summary>
            /// 整数或者浮点数
            /// </summary>
            public const string FloatNum = @"^[0-9]*\.?[0-9]+$";

            public const string FloatNumErrorMsg = "请输入正确的数字";

            //不能为 0
            public const string Number = @"^[1-9]\d*(\.\d+)?$";

            /// <summary>
            /// Number rejects any leading zero, so "05" and "0.5" fail. BroadNumber lets zeros
            /// precede a nonzero digit, so "05" passes, but "0.5" still fails.
            /// </summary>
            public const string BroadNumber = "^0*[1-9]\\d*(\\.\\d+)?$";

            //正整数
            public const string IntNumber = @"^\d+$";

            public const string IntNumberErrorMsg = "请输入正整数数字";
            //--------------------------------------------------------------------------//

            #endregion

            #region Date

            public const string Date = @"^\d{4}/\d{1,2}/\d{1,2}$|^\d{4}-\d{1,2}-\d{1,2}$";

            /// <summary>
            /// Date checks digit counts and requires one separator per match: "1234/5/6" matches,
            /// while "1234/5-6" fails.
            /// </summary>
            public const string DateErrorMsg = "请输入正确的年月日日期";
            //--------------------------------------------------------------------------//

            #endregion

            #region 金额类型

            public const string OneNumber = "^[0-9]+(\\.[0-9]{1,1})?$";
            public const string OneNumberErrorMsg = "格式错误:最多保留1位小数";
            /// <summary>
            /// The integer part is 0 or has no leading zero, and the fraction may have zero to two
            /// digits, so "0.25" and "12." match while "012" and "1.234" fail.
            /// </summary>
            public const string TwoNumber = "^(([1-9]{1}\\d*)|([0]{1}))(\\.(\\d){0,2})?$";
            public const string TwoNumberErrorMsg = "请输入2位小数的正数数字";

            #endregion

            #region 经纬度

            //经度
            public const string Longitude = "^(?:[0-9]|[1-9][0-9]|1[0-7][0-9]|180)\\.[0-9]{1,10}$";

            //纬度
            public const string Latitude = "^(?:[0-9]|[1-8][0-9]|90)\\.[0-9]{1,10}$";

            #endregion
            //--------------------------------------------------------------------------//
            /// 输入必须为字母
            public const string Alphabet = "^[a-zA-Z]+$";
            public const string AlphabetErrorMsg = "请输入字母";

        }

        /// <summary>
        /// 明细错误限制条数
        /// </summary>
        public const long ErrorCount = 20;

        public const string AddressSeparator = "/";

        /// <summary>
        /// 地址复制用，三级地址复制时，记录的总条数
        /// </summary>
        public const int MaxCount = 990;

        public const string CustName = @"^[一-龥A-Za-z0-9-_*().（）\s+]+$";

        public const string CustNameErrorMsg = "名称只能包含中文、英文、数字、*、英文下的-、_、(、)、.、中文下的（）";
    }
}
