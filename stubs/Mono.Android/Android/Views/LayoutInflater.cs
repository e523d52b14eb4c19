// Stand-in for Android.Views.LayoutInflater: builds views from one of the app's layouts. The device builds no APK,
// so a layout is read from the app's resource class (named by [assembly: ResourceDesigner(..., IsApplication =
// true)]): Resource.Layout.<name> is its id, the resource layout/<name>.xml embedded in the app's assembly its layout
// XML, Resource.Id.<name> the ids
// that "@+id/<name>" stands for. An element names a widget of Android.Widget / Android.Views, or a view class of the
// app or a library it uses by its Java name (a bound type's [Register] name, else the type of that name in .NET casing). The attributes given to
// the views: android:id, android:text, android:contentDescription, android:visibility.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        private LayoutInflater(Context context)
        {
            Context = context;
        }

        /// <summary>A copy of an inflater for another context (what a wrapping inflater builds on).</summary>
        protected LayoutInflater(LayoutInflater original, Context newContext) : this(newContext)
        {
        }

        public Context Context { get; }

        /// <summary>Told of each view made, with the attributes its layout gives it (as Android's inflater asks its
        /// factory): a binding inflater reads the views' bindings from them.</summary>
        internal Action<View, IAttributeSet> ViewCreated { get; set; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var resources = AppResources() ?? throw new InvalidOperationException("The app names no resource class ([assembly: ResourceDesigner])");
            var name = NameOf(resources.GetNestedType("Layout"), resource)
                ?? throw new ArgumentException($"No layout with id 0x{resource:x8}");
            using var source = resources.Assembly.GetManifestResourceStream("layout/" + name + ".xml")
                ?? throw new ArgumentException($"The layout {name} has no source");
            var view = Create(XElement.Load(source), resources, Classes(resources.Assembly));
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private static Type AppResources()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var designer = assembly.GetCustomAttributes<ResourceDesignerAttribute>().FirstOrDefault(a => a.IsApplication);
                if (designer != null) return assembly.GetType(designer.FullName);
            }
            return null;
        }

        private static string NameOf(Type table, int id) =>
            table?.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;

        /// <summary>The assemblies the app's classes come from: the app's and those it references.</summary>
        private static List<Assembly> Classes(Assembly app)
        {
            var assemblies = new List<Assembly> { app };
            foreach (var name in app.GetReferencedAssemblies())
            {
                try { assemblies.Add(Assembly.Load(name)); }
                catch (System.IO.IOException) { }
            }
            return assemblies;
        }

        private View Create(XElement element, Type resources, List<Assembly> classes)
        {
            var attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration)
                .Select(a => (a.Name.NamespaceName, a.Name.LocalName, a.Value)).ToList();
            var attrs = new XmlAttributeSet(attributes);
            var type = ViewType(element.Name.LocalName, classes) ?? throw new ArgumentException("No view class " + element.Name.LocalName);
            var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            var view = (View)(constructor != null ? constructor.Invoke(new object[] { Context, attrs }) : Activator.CreateInstance(type, Context));

            var id = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "id");
            if (id != null)
            {
                var idName = id.Substring(id.IndexOf('/') + 1);
                var field = resources.GetNestedType("Id")?.GetField(idName, BindingFlags.Public | BindingFlags.Static)
                    ?? throw new ArgumentException("No id " + idName);
                view.Id = (int)field.GetValue(null);
            }
            var text = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "text");
            if (text != null && view is Android.Widget.TextView textView) textView.Text = text;
            if (view is Android.Widget.TextView styledText) styledText.ApplyStyle(attrs);
            var description = attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "contentDescription");
            if (description != null) view.ContentDescription = description;
            switch (attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }

            ViewCreated?.Invoke(view, attrs);

            foreach (var child in element.Elements())
            {
                if (!(view is ViewGroup group)) throw new ArgumentException(element.Name.LocalName + " holds no views");
                group.AddView(Create(child, resources, classes));
            }
            return view;
        }

        private static Type ViewType(string name, List<Assembly> classes)
        {
            if (!name.Contains('.'))
                return typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
            var javaName = name.Replace('.', '/');
            var dotNetName = string.Join(".", name.Split('.').Select(part => char.ToUpperInvariant(part[0]) + part.Substring(1)));
            foreach (var assembly in classes)
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var type = types.FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && t.GetCustomAttribute<RegisterAttribute>(false)?.Name.Replace('.', '/') == javaName)
                    ?? types.FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && t.FullName == dotNetName);
                if (type != null) return type;
            }
            return null;
        }
    }
}
