// Stand-in for a drawable from the app's resources (res/drawable): the device builds no APK, so it has the drawable's
// name (from the app's resource class) but no picture for it; it draws nothing and says its name.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Graphics.Drawables
{
    public sealed class ResourceDrawable : Drawable
    {
        internal ResourceDrawable(int id)
        {
            Id = id;
            Name = NameOf(id) ?? "0x" + id.ToString("x8");
        }

        public int Id { get; }

        public string Name { get; }

        public override void Draw(Canvas canvas)
        {
        }

        public override string ToString() => Name;

        private static string NameOf(int id)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var designer = assembly.GetCustomAttributes<Android.Runtime.ResourceDesignerAttribute>().FirstOrDefault(a => a.IsApplication);
                var table = designer == null ? null : assembly.GetType(designer.FullName)?.GetNestedType("Drawable");
                var field = table?.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
                if (field != null) return field.Name;
            }
            return null;
        }
    }
}
