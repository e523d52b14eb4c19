using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace LanvoBex.Mobile.Stores.ORM
{
    /// <summary>
    /// 存为 JSON 数组文本的字段的判断
    /// </summary>
    public static class SqlJsonUtility
    {
        /// <summary>
        /// json 为 JSON 数组（或逗号分隔的文本）时，是否含有 value 这一项
        /// </summary>
        public static bool Contains(string json, string value)
        {
            if (string.IsNullOrWhiteSpace(json) || value == null)
            {
                return false;
            }
            var text = json.Trim();
            if (text.StartsWith("["))
            {
                var items = JArray.Parse(text).Select(t => t.ToString()).ToList();
                if (value.Trim().StartsWith("["))
                {
                    return JArray.Parse(value.Trim()).All(v => items.Contains(v.ToString()));
                }
                return items.Contains(value);
            }
            return text.Split(',').Select(t => t.Trim()).Contains(value.Trim());
        }
    }
}
