/*
 * Returns, in Enum.GetValues order, the values of enum T whose declared field carries an attribute
 * of the given type, finding the field by each value's ToString name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LanvoBex.Mobile.Stores.Common
{
     public static class EnumHelper
    {
        public static System.Collections.Generic.List<T> GetListByAttribute<T>(System.Type attributeType)
        {
            List<T> list = new List<T>();
            foreach (T enums in Enum.GetValues(typeof(T)))
            {
                if (enums.GetType().GetField(enums.ToString()).GetCustomAttribute(attributeType) != null)
                    list.Add(enums);
            }
            return list;
        }
    }
}
