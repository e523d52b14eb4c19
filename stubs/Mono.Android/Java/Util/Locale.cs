// Stand-in for Java.Util.Locale: the device's language and country (the culture this process runs in).
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private readonly CultureInfo _culture;

        private Locale(CultureInfo culture)
        {
            _culture = culture;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture);

        public static Locale GetDefault(Category category) =>
            new Locale(category == Category.Format ? CultureInfo.CurrentCulture : CultureInfo.CurrentUICulture);

        /// <summary>The two-letter country code, or "" for a locale without one.</summary>
        public string Country
        {
            get
            {
                if (string.IsNullOrEmpty(_culture.Name) || _culture.IsNeutralCulture) return string.Empty;
                try { return new RegionInfo(_culture.Name).TwoLetterISORegionName; }
                catch (System.ArgumentException) { return string.Empty; }
            }
        }

        public override string ToString() => _culture.Name.Replace('-', '_');

        public sealed class Category : Java.Lang.Object
        {
            private readonly string _name;

            private Category(string name)
            {
                _name = name;
            }

            public static Category Display { get; } = new Category("DISPLAY");

            public static Category Format { get; } = new Category("FORMAT");

            public override string ToString() => _name;
        }
    }
}
