/*
 * Lists the members of an enum type through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LanvoBex.Mobile.Common.Helpers
{
    public class EnumHelper
    {
        public static IEnumerable<TEnum> GetEnumValues<TEnum>()
        {
            var type = typeof(TEnum);

            if (!type.GetTypeInfo().IsEnum)
            {
                throw new NotSupportedException();
            }

            // Only literal fields are enum members; the instance value__ field is filtered out,
            // and the array is built eagerly.
            return type.GetRuntimeFields()
                .Where(field => field.IsLiteral)
                .Select(field => (TEnum)field.GetValue(type))
                .ToArray();
        }
    }
}
