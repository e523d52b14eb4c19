/*
 * Wraps a lambda as an IEqualityComparer<T> for LINQ calls such as Distinct. Equals is false when
 * either argument is null, and hashing uses ToString, so equal items need equal strings.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Common
{
    public class Compare<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _lambdaComparer;

        public Compare(Func<T, T, bool> lambdaComparer)
        {
            _lambdaComparer = lambdaComparer ?? throw new ArgumentNullException(nameof(lambdaComparer));
        }

        public bool Equals(T x, T y)
        {
            return x != null && y != null && _lambdaComparer(x, y);
        }

        public int GetHashCode(T obj)
        {
            return obj.ToString().GetHashCode();
        }
    }
}
