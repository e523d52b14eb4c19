/*
 * Parameters for opening a URL. Every flag, TokenBearer included, defaults to true, so setting
 * only Url leaves all of them on.
 */
namespace LanvoBex.Mobile.Data.Web
{
    public class OpenUrlParam
    {
        public string Url { get; set; }

        public bool ShowToolbar { get; set; } = true;

        public string Title { get; set; }

        public bool ShowStatusBar { get; set; } = true;

        public bool ResizeOnKeyboard { get; set; } = true;

        public bool TokenBearer { get; set; } = true;
    }
}
