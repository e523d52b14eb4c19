// Stand-in for Java.Net.URLEncoder: encodes text for an HTML form (spaces as '+').
using System.Net;

namespace Java.Net
{
    public static class URLEncoder
    {
        public static string Encode(string s, string enc) => s == null ? null : WebUtility.UrlEncode(s);
    }
}
