/*
 * Reads and writes an object's property chosen by a lambda such as x => x.Name, resolving it to a
 * PropertyInfo through GetProperty and then using reflection. GetProperty accepts a plain member
 * access and one wrapped in a conversion, which appears when a value-type property is selected
 * through a lambda returning object or another wider type.
 */
#region Using Directives

using System;
using System.Linq.Expressions;
using System.Reflection;

#endregion

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 表达式树帮助类
    /// </summary>
    public class ExpressionHelper
    {
        /// <summary>
        /// 设置指示属性的值
        /// </summary>
        /// <param name="item">目标元素</param>
        /// <param name="value">要设置的值</param>
        /// <param name="propertyExpression">指定属性的表达式</param>
        public static void SetValue<T, TValue>(T item, TValue value, Expression<Func<T, TValue>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            var property = GetProperty(propertyExpression);
            property.SetValue(item, value);
        }

        /// <summary>
        /// 获取指示属性的值
        /// </summary>
        /// <param name="item">目标元素</param>
        /// <param name="propertyExpression">指定属性的表达式</param>
        public static TValue GetValue<T, TValue>(T item, Expression<Func<T, TValue>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            var property = GetProperty(propertyExpression);
            // A lambda that selects a field yields no PropertyInfo, so the default is returned
            // without reading anything.
            if (property == null)
            {
                return default(TValue);
            }

            var value = property.GetValue(item);
            // A null property value also gives default(TValue), which for a reference or nullable
            // TValue is null.
            if (value == null)
            {
                return default(TValue);
            }

            return (TValue)value;
        }

        /// <summary>
        /// 从指定表达式获取对应的属性访问器信息
        /// </summary>
        public static PropertyInfo GetProperty<T, TValue>(Expression<Func<T, TValue>> propertyExpression)
        {
            // Only member-access bodies are supported; a method call or other expression makes the
            // cast to MemberExpression throw InvalidCastException.
            if (propertyExpression.Body.NodeType == ExpressionType.Convert)
            {
                return ((MemberExpression)((UnaryExpression)propertyExpression.Body).Operand).Member as PropertyInfo;
            }
            else
            {
                return ((MemberExpression)propertyExpression.Body).Member as PropertyInfo;
            }
        }
    }
}
