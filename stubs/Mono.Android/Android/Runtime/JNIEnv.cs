// Stand-in for Android.Runtime's JNI plumbing that generated binding code calls (JNIEnv, JValue, JniHandleOwnership,
// IJavaObject, RegisterAttribute, XAPeerMembers, JNINativeWrapper, JavaList). There is no Java VM on this device: a
// handle names an object in the device's handle table (strings, arrays and lists handed to Java are kept there until
// their local reference is deleted); a call into a Java method has no Java side to run and returns nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface |
                    AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }

        public string Signature { get; set; }

        public string Connector { get; set; }

        public bool DoNotGenerateAcw { get; set; }

        public int ApiSince { get; set; }
    }

    /// <summary>The peer members of a type bound from an Android library.</summary>
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }

        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>The delegate Java calls to reach a managed override: the delegate itself here.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>One argument of a JNI call: a value or an object handle, kept as plain bits (see JniArgumentValue).</summary>
    public struct JValue
    {
        private readonly JniArgumentValue _value;

        public JValue(bool value) => _value = new JniArgumentValue(value);
        public JValue(sbyte value) => _value = new JniArgumentValue(value);
        public JValue(char value) => _value = new JniArgumentValue(value);
        public JValue(short value) => _value = new JniArgumentValue(value);
        public JValue(int value) => _value = new JniArgumentValue(value);
        public JValue(long value) => _value = new JniArgumentValue(value);
        public JValue(float value) => _value = new JniArgumentValue(value);
        public JValue(double value) => _value = new JniArgumentValue(value);
        public JValue(IntPtr value) => _value = new JniArgumentValue(value);
        public JValue(IJavaObject value) => _value = new JniArgumentValue(value == null ? IntPtr.Zero : JniHandles.NewLocal(value));

        internal object Value => _value.Value;
    }

    public static class JNIEnv
    {
        static readonly Dictionary<(IntPtr, string, string), IntPtr> MethodIds = new Dictionary<(IntPtr, string, string), IntPtr>();

        public static IntPtr FindClass(string className) => JniType.Of(className ?? string.Empty).PeerReference.Handle;

        public static IntPtr FindClass(Type type) => FindClass(GetJniName(type));

        /// <summary>A class looked up through a class loader: the device has one set of classes.</summary>
        public static IntPtr FindClass(string className, IntPtr classLoader) => FindClass(className);

        public static string GetJniName(Type type) =>
            (type?.GetCustomAttributes(typeof(RegisterAttribute), false).FirstOrDefault() as RegisterAttribute)?.Name
            ?? type?.FullName?.Replace('.', '/');

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            var value = JniHandles.Get(jobject);
            return value is Java.Lang.Object peer ? peer.JniPeerMembers.JniPeerType.PeerReference.Handle : FindClass(value?.GetType());
        }

        public static string GetClassNameFromInstance(IntPtr jobject) => JniHandles.Get(jobject)?.GetType().FullName;

        /// <summary>True when the handle names an object (every object here is what its managed type says).</summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass) => JniHandles.Get(jobject) != null;

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            lock (MethodIds)
            {
                if (!MethodIds.TryGetValue((kls, name, signature), out var id))
                    MethodIds[(kls, name, signature)] = id = JniHandles.NewLocal(name + signature);
                return id;
            }
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => GetMethodID(kls, name, signature);

        /// <summary>The handle of a peer (given the first time it is asked for); a peer made for a handle keeps it.</summary>
        internal static IntPtr Register(Java.Lang.Object peer) => JniHandles.OfPeer(peer);

        internal static IntPtr Register(Java.Lang.Object peer, IntPtr handle) => JniHandles.OfPeer(peer);

        /// <summary>The Java object a handle stands for: a peer, or a value handed over as a Java object.</summary>
        internal static Java.Lang.Object Peer(IntPtr handle)
        {
            var value = JniHandles.Get(handle);
            return value as Java.Lang.Object ?? (value == null ? null : new Java.Lang.Object(value));
        }

        /// <summary>Takes over a handle as the ownership says: a transferred local handle ends here.</summary>
        internal static void Transfer(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
                JniHandles.Delete(handle);
        }

        /// <summary>Objects held by global references (a Java field or a static keeps them alive).</summary>
        static readonly Dictionary<IntPtr, object> GlobalRefs = new Dictionary<IntPtr, object>();

        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            var value = JniHandles.Get(jobject);
            if (value != null)
                lock (GlobalRefs) GlobalRefs[jobject] = value;
            return jobject;
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
            lock (GlobalRefs) GlobalRefs.Remove(jobject);
        }

        public static void DeleteLocalRef(IntPtr jobject) => JniHandles.Delete(jobject);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => JniHandles.NewLocal(value);

        public static IntPtr ToJniHandle(IJavaObject value) => JniHandles.NewLocal(value);

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JniHandles.NewLocal(text);

        public static IntPtr NewString(Java.Lang.ICharSequence text) => text == null ? IntPtr.Zero : JniHandles.NewLocal(text.ToString());

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = JniHandles.Get(value)?.ToString();
            if (transfer == JniHandleOwnership.TransferLocalRef) JniHandles.Delete(value);
            return text;
        }

        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : JniHandles.NewLocal(array);

        public static IntPtr NewArray(Array array, Type elementType = null) => array == null ? IntPtr.Zero : JniHandles.NewLocal(array);

        public static T[] GetArray<T>(IntPtr array_ptr) => JniHandles.Get(array_ptr) is IEnumerable items ? items.Cast<T>().ToArray() : null;

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type = null)
        {
            var array = JniHandles.Get(array_ptr) as Array;
            if (transfer == JniHandleOwnership.TransferLocalRef) JniHandles.Delete(array_ptr);
            return array;
        }

        /// <summary>Copies what Java wrote into a handed-over array back into the managed one.</summary>
        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            if (dest != null && JniHandles.Get(src) is Array source && !ReferenceEquals(source, dest))
                Array.Copy(source, dest, Math.Min(source.Length, dest.Length));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            if (src != null && JniHandles.Get(dest) is Array target && !ReferenceEquals(src, target))
                Array.Copy(src, target, Math.Min(src.Length, target.Length));
        }

        public static void CopyArray(IntPtr src, Array dest, Type elementType = null)
        {
            if (dest != null && JniHandles.Get(src) is Array source && !ReferenceEquals(source, dest))
                Array.Copy(source, dest, Math.Min(source.Length, dest.Length));
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => IntPtr.Zero;

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => IntPtr.Zero;

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;

        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;

        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) => IntPtr.Zero;

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
        {
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
        {
        }

        // A Java method called through a handle: there is no Java side to run it.
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => IntPtr.Zero;
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => false;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => false;
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => 0;
        public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => 0;
        public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => 0;
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => 0;
    }

    /// <summary>A java.util.List seen from .NET: a list of items.</summary>
    public class JavaList : Java.Lang.Object, IList
    {
        readonly ArrayList _items;

        public JavaList() => _items = new ArrayList();

        public JavaList(IEnumerable items) => _items = new ArrayList(items?.Cast<object>().ToList() ?? new List<object>());

        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JniHandles.Get(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef) JniHandles.Delete(handle);
            return value as IList ?? (value is IEnumerable items ? new JavaList(items) : null);
        }

        public static IntPtr ToLocalJniHandle(IList items) => items == null ? IntPtr.Zero : JniHandles.NewLocal(items);

        public object this[int index] { get => _items[index]; set => _items[index] = value; }
        public bool IsFixedSize => false;
        public bool IsReadOnly => false;
        public int Count => _items.Count;
        public bool IsSynchronized => false;
        public object SyncRoot => _items.SyncRoot;
        public int Add(object value) => _items.Add(value);
        public void Clear() => _items.Clear();
        public bool Contains(object value) => _items.Contains(value);
        public void CopyTo(Array array, int index) => _items.CopyTo(array, index);
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
        public int IndexOf(object value) => _items.IndexOf(value);
        public void Insert(int index, object value) => _items.Insert(index, value);
        public void Remove(object value) => _items.Remove(value);
        public void RemoveAt(int index) => _items.RemoveAt(index);
    }

    /// <summary>A java.util.List of T seen from .NET.</summary>
    public class JavaList<T> : Java.Lang.Object, IList<T>
    {
        readonly List<T> _items;

        public JavaList() => _items = new List<T>();

        public JavaList(IEnumerable<T> items) => _items = new List<T>(items ?? Enumerable.Empty<T>());

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JniHandles.Get(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef) JniHandles.Delete(handle);
            return value as IList<T> ?? (value is IEnumerable items ? new JavaList<T>(items.Cast<T>()) : null);
        }

        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : JniHandles.NewLocal(items);

        public T this[int index] { get => _items[index]; set => _items[index] = value; }
        public int Count => _items.Count;
        public bool IsReadOnly => false;
        public void Add(T item) => _items.Add(item);
        public void Clear() => _items.Clear();
        public bool Contains(T item) => _items.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
        public int IndexOf(T item) => _items.IndexOf(item);
        public void Insert(int index, T item) => _items.Insert(index, item);
        public bool Remove(T item) => _items.Remove(item);
        public void RemoveAt(int index) => _items.RemoveAt(index);
    }

    /// <summary>Marks an enum parameter generated from a Java int constant.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>Keeps members from the linker (no linker runs here).</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }

        public bool Conditional { get; set; }
    }
}
