/*
 * Contract for a web view that loads a URL with extra request headers.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Controls.HyBrid
{
    public interface IWebViewHeaderDelegate
    {
        void LoadUrl(string url, IDictionary<string, string> headers);
    }
}
