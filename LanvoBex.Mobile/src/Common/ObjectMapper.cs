using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LanvoBex.Mobile.Common
{
    /// <summary>
    /// Object conversion helper class
    /// </summary>
    public static class ObjectMapper
    {
        /// <summary>
        /// This list is not synchronised, so registration is expected to finish before mapping
        /// starts.
        /// </summary>
        private static readonly List<ObjectConverter> _converters = new List<ObjectConverter>();

        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> _propertyCache =
            new ConcurrentDictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// 注册转换器
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="convert"></param>
        public static void Register<TSource, TTarget>(Func<TSource, TTarget> convert)
            where TSource : class
            where TTarget : class
        {
            // Registering the same pair twice keeps both, and only the first one registered is
            // ever used.
            _converters.Add(new ObjectConverter
            {
                SourceType = typeof(TSource),
                TargetType = typeof(TTarget),
                Convert = source => convert(source as TSource)
            });
        }

        /// <summary>
        /// Convert the source object to the target object type
        /// </summary>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TTarget Map<TTarget>(object source) where TTarget : class
        {
            // A null source throws here. Matching uses the runtime type, so a converter registered
            // for a base type is not chosen for a subclass.
            Type sourceType = source.GetType();
            Type targetType = typeof(TTarget);

            // check converters first
            var converter = _converters.FirstOrDefault(t => t.SourceType == sourceType && t.TargetType == targetType);
            if (converter != null)
            {
                return (TTarget)converter.Convert(source);
            }

            // convert dynamically with reflection
            PropertyInfo[] properties = _propertyCache.GetOrAdd(targetType, t => t.GetProperties());
            // The target type needs a public parameterless constructor.
            TTarget target = (TTarget)Activator.CreateInstance(targetType);

            foreach (PropertyInfo property in properties)
            {
                // Properties are matched by name only; a differing type makes SetValue throw, and
                // a read-only target property is skipped.
                var sourceProperty = sourceType.GetProperty(property.Name);
                if (sourceProperty == null || !property.CanWrite)
                {
                    continue;
                }

                object value = sourceProperty.GetValue(source);
                property.SetValue(target, value);
            }

            return target;
        }
    }
}
