/*
 * A closed set of two attribute names backed by strings. The private constructor means the only
 * instances are Attribute1 and Attribute2, and converting from a string hands back one of those.
 * Equality compares the wrapped text.
 */
using System;

namespace LanvoBex.Mobile.Data.Enums
{
    public sealed class CustomerAttributeName : IEquatable<CustomerAttributeName>

    {
        private readonly string _value;

        CustomerAttributeName(string value) => _value = value;

        public override string ToString() => _value;



        public static CustomerAttributeName Attribute1 { get; } = new CustomerAttributeName("Attribute1");
        public static CustomerAttributeName Attribute2 { get; } = new CustomerAttributeName("Attribute2");

        public bool Equals(CustomerAttributeName other) =>
            !ReferenceEquals(other, null) &&
            _value == other._value;

        public override bool Equals(object obj) => Equals(obj as CustomerAttributeName);
        public override int GetHashCode() => _value.GetHashCode();

        public static bool operator ==(CustomerAttributeName left, CustomerAttributeName right)
            => left?.Equals(right) ?? right == null;
        public static bool operator !=(CustomerAttributeName left, CustomerAttributeName right) => !(left == right);
        /// <summary>
        /// The instance must be non-null, since its field is read directly.
        /// </summary>
        public static implicit operator string(CustomerAttributeName attributeName) => attributeName._value;
        /// <summary>
        /// Maps a string back to the shared instance; null or any text other than the two names
        /// yields null, so "Attribute3" converts to null.
        /// </summary>
        public static implicit operator CustomerAttributeName(string value)
        {
            if (value == null)
                return null;
            if (value == Attribute1._value)
                return Attribute1;
            if (value == Attribute2._value)
                return Attribute2;
            return null;
        }
    }
}
