// Stand-in for Java.Lang.Object: the base of every Java object the app sees. A .NET string or string array
// handed where a Java object is expected is carried as one (as a Java string or array would be); two such
// objects are equal when what they carry is equal.
using System;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        public Object()
        {
        }

        internal Object(object value)
        {
            Value = value;
        }

        /// <summary>The .NET value this object carries, if it was made from one.</summary>
        internal object Value { get; }

        public static implicit operator Object(string value) => value == null ? null : new Object(value);

        public static implicit operator Object(string[] value) => value == null ? null : new Object(value);

        public static implicit operator Object(Object[] value) => value == null ? null : new Object(value);

        /// <summary>A Java array seen as one: a carried string array comes out as Java strings.</summary>
        public static explicit operator Object[](Object value)
        {
            switch (value?.Value)
            {
                case null: return null;
                case string[] strings:
                    var array = new String[strings.Length];
                    for (var i = 0; i < strings.Length; i++) array[i] = new String(strings[i]);
                    return array;
                case Object[] objects: return objects;
                default: throw new System.InvalidCastException("Not a Java array: " + value);
            }
        }

        public override bool Equals(object obj) =>
            Value != null ? obj is Object other && Equals(Value, other.Value) : base.Equals(obj);

        public override int GetHashCode() => Value?.GetHashCode() ?? base.GetHashCode();

        public override string ToString() => Value?.ToString() ?? base.ToString();

        /// <summary>Lets go of the Java side of the object.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
