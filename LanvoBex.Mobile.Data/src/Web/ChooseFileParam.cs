/*
 * Holds a file-choice request: the accepted MIME types and a title.
 */
namespace LanvoBex.Mobile.Data.Web
{
    public class ChooseFileParam
    {
        public string[] MimeTypes { get; set; }

        public string Title { get; set; }
    }
}
