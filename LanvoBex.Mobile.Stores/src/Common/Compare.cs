/*
 * Adapts a caller-supplied equality delegate into an IEqualityComparer<T>, so collection APIs that
 * take a comparer can use lambda equality, while hashing falls back to each value's ToString text.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 集合比较器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class Compare<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _lambdaComparer;

        public Compare(Func<T, T, bool> lambdaComparer)
        {
            _lambdaComparer = lambdaComparer ?? throw new ArgumentNullException(nameof(lambdaComparer));
        }

        public bool Equals(T x, T y)
        {
            // Either side being null gives false, including two nulls.
            return x != null && y != null && _lambdaComparer(x, y);
        }

        public int GetHashCode(T obj)
        {
            return obj.ToString().GetHashCode();
        }
    }
}
