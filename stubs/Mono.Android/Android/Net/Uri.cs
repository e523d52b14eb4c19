// Stand-in for Android.Net.Uri: an address such as "tel:123", "file:///..." or "content://...".
namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        private protected Uri(string value) : base(value)
        {
        }

        public static Uri Parse(string uriString) => uriString == null ? null : new StringUri(uriString);

        public static Uri FromFile(Java.IO.File file) => new StringUri(new System.Uri(file.AbsolutePath).AbsoluteUri);

        public string Scheme
        {
            get
            {
                var text = ToString();
                var colon = text.IndexOf(':');
                return colon > 0 ? text.Substring(0, colon) : null;
            }
        }

        /// <summary>The path of a file: address.</summary>
        public string Path => Scheme == "file" ? new System.Uri(ToString()).LocalPath : null;

        private sealed class StringUri : Uri
        {
            public StringUri(string value) : base(value)
            {
            }
        }
    }
}
