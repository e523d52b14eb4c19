// Stand-in for Android.Content.Res.Resources and Configuration: the screen's density (the stand-in screen is
// 360 x 780 dp at 3 pixels a dp), the user's font scale, and the system dimensions (bars) looked up by name.
using System.Collections.Generic;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        /// <summary>System dimensions in dp, by "package:type/name" (the ids are their positions here).</summary>
        private static readonly List<(string Name, float Dp)> Dimensions = new List<(string, float)>
        {
            ("android:dimen/status_bar_height", 24f),
            ("android:dimen/navigation_bar_height", 48f)
        };

        internal static Resources System { get; } = new Resources();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>The files the app carries in its package.</summary>
        public AssetManager Assets { get; } = new AssetManager();

        /// <summary>The id of a resource, or 0 when there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var key = defPackage + ":" + defType + "/" + name;
            var index = Dimensions.FindIndex(d => d.Name == key);
            return index < 0 ? 0 : 0x01050000 + index;
        }

        /// <summary>A dimension in pixels.</summary>
        public float GetDimension(int id)
        {
            var index = id - 0x01050000;
            if (index < 0 || index >= Dimensions.Count) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, Dimensions[index].Dp, DisplayMetrics);
        }

        /// <summary>A string of the app's resources: the app's resource class (named by [assembly: ResourceDesigner(...,
        /// IsApplication = true)]) has its id in Resource.String and its text in values/strings.xml, embedded in the
        /// app's assembly.</summary>
        public string GetString(int id)
        {
            foreach (var assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
            {
                var designer = (Android.Runtime.ResourceDesignerAttribute)global::System.Attribute.GetCustomAttribute(assembly, typeof(Android.Runtime.ResourceDesignerAttribute));
                var table = designer != null && designer.IsApplication ? assembly.GetType(designer.FullName) : null;
                if (table == null) continue;
                var flags = global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static;
                foreach (var field in table.GetNestedType("String")?.GetFields(flags) ?? new global::System.Reflection.FieldInfo[0])
                {
                    if (field.FieldType != typeof(int) || (int)field.GetValue(null) != id) continue;
                    using var strings = assembly.GetManifestResourceStream("values/strings.xml");
                    var text = strings == null ? null : global::System.Linq.Enumerable.FirstOrDefault(
                        global::System.Xml.Linq.XDocument.Load(strings).Root.Elements("string"), e => (string)e.Attribute("name") == field.Name);
                    if (text != null) return text.Value;
                }
            }
            throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        /// <summary>A string of the app's resources with its format arguments put in (Java's %s, %d, %1$s ...).</summary>
        public string GetString(int id, params Java.Lang.Object[] formatArgs)
        {
            var format = GetString(id);
            var next = 0;
            return global::System.Text.RegularExpressions.Regex.Replace(format, @"%(?:(\d+)\$)?[sd]|%%", m =>
            {
                if (m.Value == "%%") return "%";
                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                return formatArgs != null && index < formatArgs.Length ? formatArgs[index]?.ToString() ?? "null" : m.Value;
            });
        }

        public class NotFoundException : System.Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class Configuration : Java.Lang.Object
    {
        /// <summary>The user's font size setting (1 = normal).</summary>
        public float FontScale { get; set; } = 1f;
    }
}
