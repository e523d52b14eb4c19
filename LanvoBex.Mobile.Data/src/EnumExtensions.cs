/*
 * Reads an enum value's Description attribute text, returning null when the value is not declared
 * or has no description. GetStringValue returns the underlying number as decimal text instead.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// 枚举类型扩展
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// 获取该枚举的描述
        /// </summary>
		/// <returns>描述</returns>
		public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                return null;
            }

            var type = value.GetType();
            // GetName returns null for a number that no member declares, such as a combined flag
            // or an arbitrary cast, so those values return null.
            var name = Enum.GetName(type, value);
            if (name == null)
            {
                return null;
            }

            var field = type.GetField(name);
            if (field == null)
            {
                return null;
            }

            var attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            if (attr == null)
            {
                // A value declared under several names: the description sits on one of them.
                foreach (var other in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // Equals compares the boxed values, which are of the same enum type, so
                    // members declared under other names match.
                    if (Equals(other.GetValue(null), value))
                    {
                        attr = Attribute.GetCustomAttribute(other, typeof(DescriptionAttribute));
                        if (attr != null) break;
                    }
                }
            }

            // If no name carrying that value has a description, the result is null rather than the
            // member name.
            return (attr as DescriptionAttribute)?.Description;
        }

        /// <summary>
        /// 获取该枚举的字符串值
        /// </summary>
        /// <returns>字符串值</returns>
        public static string GetStringValue(this Enum value)
            => Convert.ToInt32(value).ToString();
    }
}
