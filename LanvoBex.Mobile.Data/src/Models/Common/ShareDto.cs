namespace LanvoBex.Mobile.Data.Models.Common
{
    /// <summary>
    /// What a page offers to share: the link, title, description and thumbnail, and the channels.
    /// </summary>
    public class ShareDto
    {
        public bool IsShareEnabled { get; set; }

        public bool IsWechatShare { get; set; }

        public bool IsWeComShare { get; set; }

        public string ShareLink { get; set; }

        public string ShareTitle { get; set; }

        public string Describe { get; set; }

        public string ThumbnailUrl { get; set; }
    }
}
