/*
 * Equality comparer built from two delegates, so collections and LINQ can compare items by a rule
 * the caller supplies.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Seedwork
{
    public class GenericEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, int> _hashCodeFunc;
        private readonly Func<T, T, bool> _compareFunc;

        public GenericEqualityComparer(Func<T, T, bool> compareFunc, Func<T, int> hashCodeFunc)
        {
            _compareFunc = compareFunc;
            _hashCodeFunc = hashCodeFunc;
        }

        public bool Equals(T x, T y) => _compareFunc.Invoke(x, y);

        /// <summary>
        /// With no hash delegate it falls back to the item's own GetHashCode. Hashes must agree
        /// with compareFunc, or hashed lookups miss items it calls equal.
        /// </summary>
        public int GetHashCode(T obj) => _hashCodeFunc?.Invoke(obj) ?? obj.GetHashCode();
    }
}
