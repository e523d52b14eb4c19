/*
 * Builds a lookup from integer operation-log codes to the text of their Description attributes.
 * The static constructor fills a private dictionary once by reflection, and GetDescription then
 * only reads from it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace LanvoBex.Mobile.Data
{
    public static class AmapOperateLogType
    {
        private static readonly Dictionary<int, string> _descriptions;

        static AmapOperateLogType()
        {
            _descriptions = new Dictionary<int, string>();

            // GetFields() with no flags returns only public fields, including const ones. The
            // private _descriptions field is not returned, so the int cast below never sees it.
            var fields = typeof(AmapOperateLogType).GetFields();
            foreach (var field in fields)
            {
                var attribute = field.GetCustomAttribute<DescriptionAttribute>();
                if (attribute != null)
                {
                    // Add throws on a repeated key, so two constants with the same number would
                    // make the type initializer fail.
                    _descriptions.Add((int)field.GetValue(null), attribute.Description);
                }
            }
        }

        [Description("新增终端选择高德门店")]
        public const int CreateTerminalWithAmap = 1;

        [Description("高德未控门店转已控")]
        public const int ConvertAmapToControlled = 2;

        [Description("修改关联高德门店")]
        public const int ChangeLinkedAmap = 3;

        [Description("传统渠道已控客户关联高德门店")]
        public const int NewLinkToAmap = 4;

        [Description("高德门店关联已控客户")]
        public const int AmapLinkToControlled = 5;

        [Description("解除关联")]
        public const int UnlinkAmap = 6;

        [Description("标准门店无效解除已控客户关系")]
        public const int AvoidStandardCustomer = 7;

        [Description("系统同步")]
        public const int SyncFromAmap = 8;

        [Description("增量下载")]
        public const int IncrementalDownload = 9;

        /// <summary>
        /// A code with no described constant, such as 0, returns string.Empty.
        /// </summary>
        public static string GetDescription(int value)
            => _descriptions.TryGetValue(value, out var desc) ? desc : string.Empty;
    }
}
