using System;

namespace LanvoBex.Mobile.Core.Extensions
{
    /// <summary>
    /// Value checks with a fallback, called as Check.Ensure(value, ...) or value.Ensure(...).
    /// </summary>
    public static class Check
    {
        /// <summary>
        /// Returns value when it passes the check, otherwise fallback; e.g. an empty sale type
        /// gives the default one.
        /// </summary>
        public static T Ensure<T>(this T value, Func<T, bool> predicate, T fallback)
        {
            return predicate(value) ? value : fallback;
        }
    }
}
