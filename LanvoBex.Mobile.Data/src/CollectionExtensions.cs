/*
 * Extension helpers for IList that add an item only when a flag or predicate allows it, and that
 * read or act on an item by index. Reading or acting on an item quietly does nothing when the list
 * is null or the index is out of range.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// 集合扩展方法
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// 如果条件成立，则将指定的值添加到集合末尾
        /// </summary>
        public static void AddIf<TValue>(this IList<TValue> collection, TValue value, bool condition)
        {
            if (condition)
            {
                collection.Add(value);
            }
        }

        /// <summary>
        /// 如果条件成立，则将指定的值添加到集合末尾
        /// </summary>
        public static void AddIf<TValue>(this IList<TValue> collection, TValue value, Func<TValue, bool> condition)
        {
            // The predicate is called directly, so a null delegate throws here, unlike
            // AddIfNotContains.
            if (condition(value))
            {
                collection.Add(value);
            }
        }

        /// <summary>
        /// 如果条件成立且值在集合中不存在，则将指定的值添加到集合末尾
        /// </summary>
        public static void AddIfNotContains<TValue>(this IList<TValue> collection, TValue value, Func<TValue, bool> condition)
        {
            // A null condition counts as true, so the call becomes a plain add-if-absent. Contains
            // uses the list's own equality check, which is a linear scan on List<T>.
            if ((condition == null || condition(value)) && !collection.Contains(value))
            {
                collection.Add(value);
            }
        }

        /// <summary>
        /// 获取索引对应的元素（索引超出范围或列表为空则返回null）
        /// </summary>
        public static T ItemAt<T>(this IList<T> source, int index)
        {
            if (source == null)
            {
                // default is null for reference types but 0 or false for value types. For example,
                // an int list with an out-of-range index returns 0, which looks the same as a
                // stored 0.
                return default;
            }
            else if (index >= 0 && index < source.Count)
            {
                return source[index];
            }
            else
            {
                return default;
            }
        }

        /// <summary>
        /// 对索引对应的元素执行指定操作（索引超出范围或列表为空则不执行）
        /// </summary>
        public static void ItemAt<T>(this IList<T> source, int index, Action<T> action)
        {
            if (source == null)
            {
                return;
            }
            // The action runs only for a valid index. A null action still throws if the index is
            // valid.
            if (index >= 0 && index < source.Count)
            {
                action(source[index]);
            }
        }
    }
}
