/*
 * Base for JavaScript bridge view models: Attach binds this object to a hybrid web view, and
 * disposal releases that binding.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.JsBridge
{
    public class CommBridge : ViewModelBase
    {
        private HybirdPlugin _hybirdPlugin;

        public void Attach(HybridWebView _webView)
        {
            _hybirdPlugin = HybirdPlugin.Bind(this, _webView);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The plugin is null when Attach was never called.
                _hybirdPlugin?.Dispose();
            }
        }
    }
}
