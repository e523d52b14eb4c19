/*
 * Request carrying a single Url string that identifies an image source.
 */
namespace LanvoBex.Mobile.Data.Request.File
{
    public class ImageSourceQueryCondition
    {
        public string Url { get; set; }
    }
}
