// Stand-in for Java.Lang.Class, ClassLoader, Enum and Throwable.
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>A Java class, by its name.</summary>
    public sealed class Class : Object
    {
        public Class(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => "class " + Name;
    }

    public abstract class ClassLoader : Object
    {
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Enum()
        {
        }
    }

    /// <summary>A Java exception.</summary>
    public class Throwable : Exception, IJavaObject
    {
        private readonly Object _peer = new Object();

        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public IntPtr Handle => _peer.Handle;

        public void Dispose() => _peer.Dispose();
    }
}
