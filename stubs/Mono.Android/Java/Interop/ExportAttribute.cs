// Stand-in for Java.Interop.ExportAttribute: exports a method to the Java side under the given name (here the name
// is kept; there is no Java side to call it).
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name) => Name = name;

        public string Name { get; }
    }
}
