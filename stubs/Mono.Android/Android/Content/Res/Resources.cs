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
