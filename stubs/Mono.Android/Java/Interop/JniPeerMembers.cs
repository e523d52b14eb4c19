// Stand-in for Java.Interop.JniPeerMembers: a bound Java class's fields, methods and constructors, reached by
// "name.signature" keys. There is no Java VM: a field keeps the value last set on it (per object, or per class for
// a static field); a method call runs the Java code that a library's stand-in registered for it (JavaSide), and
// where none is registered it reaches nothing on the Java side and gives the type's default.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Java.Interop
{
    /// <summary>The kind of a JNI reference (every handle here is the same kind: it names an object).</summary>
    public enum JniObjectReferenceType
    {
        Invalid = 0,
        Local = 1,
        Global = 2,
        WeakGlobal = 3
    }

    /// <summary>A Java class as the runtime sees it.</summary>
    public class JniType
    {
        private static readonly Dictionary<string, JniType> Types = new Dictionary<string, JniType>();

        private JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JniHandles.OfPeer(this));
        }

        public string Name { get; }

        public JniObjectReference PeerReference { get; }

        /// <summary>The .NET type bound to this class, once a binding names it.</summary>
        internal Type ManagedType { get; set; }

        public bool SupportsInstanceFieldBinding => true;

        internal static JniType Of(string name)
        {
            lock (Types)
            {
                if (!Types.TryGetValue(name, out var type)) Types[name] = type = new JniType(name);
                return type;
            }
        }
    }

    /// <summary>The Java code of a library whose Java side is absent, written in .NET by the library's stand-in:
    /// the body a method ("name.signature") of a Java class ("com/example/Foo") runs when it is called.</summary>
    public static class JavaSide
    {
        /// <summary>A method's body: the object called (null for a static method) and the arguments (Java objects
        /// as their peers, strings as strings, primitives as .NET values); returns the result (or null).</summary>
        public delegate object Body(object self, object[] args);

        private static readonly Dictionary<string, Body> Bodies = new Dictionary<string, Body>();

        public static void Register(string jniClass, string key, Body body)
        {
            lock (Bodies) Bodies[jniClass + "/" + key] = body;
        }

        internal static Body Find(string jniClass, string key)
        {
            lock (Bodies) return jniClass != null && Bodies.TryGetValue(jniClass + "/" + key, out var body) ? body : null;
        }

        /// <summary>Runs the method's body: the most derived class of the object first (Java dispatches a call to
        /// it), then the class that declares it.</summary>
        internal static unsafe object Invoke(string declaringClass, string key, IJavaPeerable self, JniArgumentValue* args, bool @virtual = true)
        {
            var body = (@virtual && self != null ? Find(self.JniPeerMembers?.JniPeerTypeName, key) : null) ?? Find(declaringClass, key);
            return body?.Invoke(self, Decode(key, args));
        }

        /// <summary>The arguments as the method's signature ("name.(ILjava/lang/String;)V") types them.</summary>
        internal static unsafe object[] Decode(string key, JniArgumentValue* args)
        {
            var codes = ParameterCodes(key);
            var values = new object[codes.Count];
            for (var i = 0; i < codes.Count && args != null; i++)
                values[i] = codes[i] == 'L' && args[i].Value is IntPtr handle ? JniHandles.Get(handle) : args[i].Value;
            return values;
        }

        internal static List<char> ParameterCodes(string key)
        {
            var codes = new List<char>();
            var start = key.IndexOf('(');
            if (start < 0) return codes;
            for (var i = start + 1; i < key.Length && key[i] != ')'; i++)
            {
                var code = key[i];
                codes.Add(code == '[' ? 'L' : code);
                while (key[i] == '[') i++;
                if (key[i] == 'L') i = key.IndexOf(';', i);
            }
            return codes;
        }

        internal static T Result<T>(object value)
        {
            if (value == null) return default;
            if (value is T t) return t;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        internal static JniObjectReference Reference(object value) => new JniObjectReference(JniHandles.NewLocal(value));
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = JniType.Of(jniPeerTypeName);
            JniPeerType.ManagedType ??= managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }

        public JniType JniPeerType { get; }

        public Type ManagedPeerType { get; }

        public JniInstanceMethods InstanceMethods { get; }

        public JniInstanceFields InstanceFields { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }

        public sealed unsafe class JniInstanceMethods
        {
            private readonly JniPeerMembers _members;

            internal JniInstanceMethods(JniPeerMembers members) => _members = members;

            private object Call(string key, IJavaPeerable self, JniArgumentValue* args, bool @virtual = true) =>
                JavaSide.Invoke(_members.JniPeerTypeName, key, self, args, @virtual);

            /// <summary>A new Java object of the class: the .NET peer being built is the object.</summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
                default;

            /// <summary>Runs the Java constructor's body on the new object, if the library's stand-in has one.</summary>
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) =>
                Call("<init>." + constructorSignature, self, parameters, false);

            public void InvokeVirtualVoidMethod(string key, IJavaPeerable self, JniArgumentValue* args) => Call(key, self, args);
            public void InvokeAbstractVoidMethod(string key, IJavaPeerable self, JniArgumentValue* args) => Call(key, self, args);
            public void InvokeNonvirtualVoidMethod(string key, IJavaPeerable self, JniArgumentValue* args) => Call(key, self, args, false);
            public bool InvokeVirtualBooleanMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<bool>(Call(key, self, args));
            public bool InvokeAbstractBooleanMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<bool>(Call(key, self, args));
            public int InvokeVirtualInt32Method(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<int>(Call(key, self, args));
            public int InvokeAbstractInt32Method(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<int>(Call(key, self, args));
            public long InvokeVirtualInt64Method(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<long>(Call(key, self, args));
            public float InvokeVirtualSingleMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<float>(Call(key, self, args));
            public float InvokeAbstractSingleMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<float>(Call(key, self, args));
            public double InvokeVirtualDoubleMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Result<double>(Call(key, self, args));
            public JniObjectReference InvokeVirtualObjectMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Reference(Call(key, self, args));
            public JniObjectReference InvokeAbstractObjectMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Reference(Call(key, self, args));
            public JniObjectReference InvokeNonvirtualObjectMethod(string key, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Reference(Call(key, self, args, false));
        }

        public sealed unsafe class JniStaticMethods
        {
            private readonly JniPeerMembers _members;

            internal JniStaticMethods(JniPeerMembers members) => _members = members;

            private object Call(string key, JniArgumentValue* args) => JavaSide.Invoke(_members.JniPeerTypeName, key, null, args, false);

            public void InvokeVoidMethod(string key, JniArgumentValue* args) => Call(key, args);
            public bool InvokeBooleanMethod(string key, JniArgumentValue* args) => JavaSide.Result<bool>(Call(key, args));
            public short InvokeInt16Method(string key, JniArgumentValue* args) => JavaSide.Result<short>(Call(key, args));
            public int InvokeInt32Method(string key, JniArgumentValue* args) => JavaSide.Result<int>(Call(key, args));
            public long InvokeInt64Method(string key, JniArgumentValue* args) => JavaSide.Result<long>(Call(key, args));
            public float InvokeSingleMethod(string key, JniArgumentValue* args) => JavaSide.Result<float>(Call(key, args));
            public double InvokeDoubleMethod(string key, JniArgumentValue* args) => JavaSide.Result<double>(Call(key, args));
            public JniObjectReference InvokeObjectMethod(string key, JniArgumentValue* args) => JavaSide.Reference(Call(key, args));
        }

        /// <summary>Instance fields: each object keeps the values set on its fields.</summary>
        public sealed class JniInstanceFields
        {
            private static readonly ConditionalWeakTable<object, Dictionary<string, object>> Fields =
                new ConditionalWeakTable<object, Dictionary<string, object>>();

            internal JniInstanceFields(JniPeerMembers members)
            {
            }

            private static object Get(string key, IJavaPeerable self)
            {
                var fields = Fields.GetOrCreateValue(self);
                lock (fields) return fields.TryGetValue(key, out var value) ? value : null;
            }

            private static void Set(string key, IJavaPeerable self, object value)
            {
                var fields = Fields.GetOrCreateValue(self);
                lock (fields) fields[key] = value;
            }

            public JniObjectReference GetObjectValue(string key, IJavaPeerable self) => JavaSide.Reference(Get(key, self));
            public bool GetBooleanValue(string key, IJavaPeerable self) => JavaSide.Result<bool>(Get(key, self));
            public int GetInt32Value(string key, IJavaPeerable self) => JavaSide.Result<int>(Get(key, self));
            public long GetInt64Value(string key, IJavaPeerable self) => JavaSide.Result<long>(Get(key, self));
            public float GetSingleValue(string key, IJavaPeerable self) => JavaSide.Result<float>(Get(key, self));
            public double GetDoubleValue(string key, IJavaPeerable self) => JavaSide.Result<double>(Get(key, self));

            public void SetValue(string key, IJavaPeerable self, JniObjectReference value) => Set(key, self, JniHandles.Get(value.Handle));
            public void SetValue(string key, IJavaPeerable self, JniObjectReference value, JniObjectReferenceType type) => Set(key, self, JniHandles.Get(value.Handle));
            public void SetValue(string key, IJavaPeerable self, bool value) => Set(key, self, value);
            public void SetValue(string key, IJavaPeerable self, int value) => Set(key, self, value);
            public void SetValue(string key, IJavaPeerable self, long value) => Set(key, self, value);
            public void SetValue(string key, IJavaPeerable self, float value) => Set(key, self, value);
            public void SetValue(string key, IJavaPeerable self, double value) => Set(key, self, value);
        }

        /// <summary>Static fields: the class keeps the values set on them.</summary>
        public sealed class JniStaticFields
        {
            private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

            internal JniStaticFields(JniPeerMembers members)
            {
            }

            private object Get(string key)
            {
                lock (_fields) return _fields.TryGetValue(key, out var value) ? value : null;
            }

            private void Set(string key, object value)
            {
                lock (_fields) _fields[key] = value;
            }

            public JniObjectReference GetObjectValue(string key) => JavaSide.Reference(Get(key));
            public bool GetBooleanValue(string key) => JavaSide.Result<bool>(Get(key));
            public int GetInt32Value(string key) => JavaSide.Result<int>(Get(key));
            public long GetInt64Value(string key) => JavaSide.Result<long>(Get(key));
            public float GetSingleValue(string key) => JavaSide.Result<float>(Get(key));
            public double GetDoubleValue(string key) => JavaSide.Result<double>(Get(key));

            public void SetValue(string key, JniObjectReference value) => Set(key, JniHandles.Get(value.Handle));
            public void SetValue(string key, bool value) => Set(key, value);
            public void SetValue(string key, int value) => Set(key, value);
            public void SetValue(string key, long value) => Set(key, value);
            public void SetValue(string key, float value) => Set(key, value);
            public void SetValue(string key, double value) => Set(key, value);
        }
    }
}
