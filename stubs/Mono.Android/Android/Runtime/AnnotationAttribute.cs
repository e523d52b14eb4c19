// Stand-in for Android.Runtime.AnnotationAttribute: names the Java annotation a .NET attribute stands for.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class AnnotationAttribute : Attribute
    {
        public AnnotationAttribute(string javaName)
        {
            JavaName = javaName;
        }

        public string JavaName { get; }
    }
}
