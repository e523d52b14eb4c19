namespace LanvoBex.Mobile.Core.Seedwork
{
    /// <summary>
    ///     Define here all of your message, preventing the magic strings
    /// </summary>
    public class Msg
    {
        /// <summary>
        /// Message key built from names, giving "Msg.NoticeRead".
        /// </summary>
        public const string MsgNoticeRead = nameof(Msg) + "." + nameof(NoticeRead);

        public class NoticeRead
        {
        }
    }
}
