// Stand-in for Java.Interop's JniObjectReference, JniArgumentValue, IJavaPeerable and EventHelper (see
// Android.Runtime.JNIEnv: a Java object is its managed peer, known by handle).
using System;

namespace Java.Interop
{
    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>A JNI call argument. It is kept as plain bits (so arguments can be put on the stack, as generated
    /// code does) with its kind, and read back as a .NET value.</summary>
    public struct JniArgumentValue
    {
        private readonly long _bits;
        private readonly byte _kind;

        private JniArgumentValue(long bits, byte kind)
        {
            _bits = bits;
            _kind = kind;
        }

        public JniArgumentValue(bool value) : this(value ? 1 : 0, 1) { }
        public JniArgumentValue(sbyte value) : this(value, 2) { }
        public JniArgumentValue(char value) : this(value, 3) { }
        public JniArgumentValue(short value) : this(value, 4) { }
        public JniArgumentValue(int value) : this(value, 5) { }
        public JniArgumentValue(long value) : this(value, 6) { }
        public JniArgumentValue(float value) : this(BitConverter.SingleToInt32Bits(value), 7) { }
        public JniArgumentValue(double value) : this(BitConverter.DoubleToInt64Bits(value), 8) { }
        public JniArgumentValue(IntPtr value) : this((long)value, 9) { }
        public JniArgumentValue(JniObjectReference value) : this((long)value.Handle, 9) { }
        public JniArgumentValue(IJavaPeerable value) : this((long)(value?.PeerReference.Handle ?? IntPtr.Zero), 9) { }

        /// <summary>The value passed (an object is passed as its handle).</summary>
        public object Value
        {
            get
            {
                switch (_kind)
                {
                    case 1: return _bits != 0;
                    case 2: return (sbyte)_bits;
                    case 3: return (char)_bits;
                    case 4: return (short)_bits;
                    case 5: return (int)_bits;
                    case 6: return _bits;
                    case 7: return BitConverter.Int32BitsToSingle((int)_bits);
                    case 8: return BitConverter.Int64BitsToDouble(_bits);
                    case 9: return (IntPtr)_bits;
                    default: return null;
                }
            }
        }
    }

    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }

        JniPeerMembers JniPeerMembers { get; }
    }

    /// <summary>
    /// Joins .NET events to a Java listener: one implementor object per source carries the handlers; it is set as
    /// the listener when the first handler comes and unset when the last one goes.
    /// </summary>
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator,
            Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor?.Target is not TImplementor impl)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty,
            Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor?.Target is not TImplementor impl) return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(default);
                implementor = null;
                impl.Dispose();
            }
        }
    }
}
