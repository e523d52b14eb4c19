namespace LanvoBex.Mobile.Data.Models.Common
{
    /// <summary>
    /// A WeChat mini program to share: its user name and the page path.
    /// </summary>
    public class MiniProgramDto
    {
        public string UserName { get; set; }

        public string Path { get; set; }
    }
}
