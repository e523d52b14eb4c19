/*
 * Reflects over an enum's declared values and returns those whose field carries a given attribute
 * type, in the order Enum.GetValues yields them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 枚举操作帮助类
    /// </summary>
    public static partial class EnumHelper
    {
        /// <summary>
        /// 获取具有相应特性的枚举值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="attributeType"></param>
        /// <returns></returns>
        public static List<T> GetListByAttribute<T>(Type attributeType)
        {
            List<T> resultList = new List<T>();
            Type enumType = typeof(T);
            foreach (T item in Enum.GetValues(enumType))
            {
                // The field is found by the value's ToString name, so when two members share a
                // number the attribute is checked on whichever name ToString picks.
                Attribute attribute = item.GetType().GetField(item.ToString()).GetCustomAttribute(attributeType);
                if (attribute != null)
                {
                    resultList.Add(item);
                }
            }
            return resultList;
        }

    }
}
