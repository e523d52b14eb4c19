// Stand-in for Android.Net.Http.SslError and Android.Webkit.SslErrorHandler: a certificate error and the answer to
// it (go on, or cancel).
namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
        public SslError(string url) => Url = url;

        public string Url { get; }
    }
}

namespace Android.Webkit
{
    public class SslErrorHandler : Java.Lang.Object
    {
        /// <summary>True once the load was told to go on, false once cancelled, null before.</summary>
        public bool? Proceeded { get; private set; }

        public void Proceed() => Proceeded = true;

        public void Cancel() => Proceeded = false;
    }
}
