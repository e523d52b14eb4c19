// Stand-in for Java.Util.UUID: a 128-bit id, e.g. the service record a Bluetooth socket connects to.
using System;

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid _value;

        private UUID(Guid value) : base(value)
        {
            _value = value;
        }

        public static UUID FromString(string name) => new UUID(Guid.Parse(name));

        public override string ToString() => _value.ToString("D");
    }
}
