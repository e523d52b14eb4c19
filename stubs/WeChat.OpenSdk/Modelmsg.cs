// Stand-in for the WeChat OpenSDK's Com.Tencent.MM.Opensdk.Modelmsg: the message an app shares (a web page, a text
// or a mini program, with title, description and thumbnail), the share request and its scene (a chat or the
// moments timeline), and the sign-in (auth) request and response.
using Com.Tencent.MM.Opensdk.Modelbase;

namespace Com.Tencent.MM.Opensdk.Modelmsg
{
    public partial class WXMediaMessage : Java.Lang.Object
    {
        public interface IMediaObject
        {
        }

        public WXMediaMessage()
        {
        }

        public WXMediaMessage(IMediaObject mediaObject)
        {
            MediaObject = mediaObject;
        }

        public string Title { get; set; }

        public string Description { get; set; }

        public byte[] ThumbData { get; set; }

        public IMediaObject MediaObject { get; set; }
    }

    public class WXWebpageObject : Java.Lang.Object, WXMediaMessage.IMediaObject
    {
        public string WebpageUrl { get; set; }
    }

    public class WXTextObject : Java.Lang.Object, WXMediaMessage.IMediaObject
    {
        public string Text { get; set; }
    }

    public class WXMiniProgramObject : Java.Lang.Object, WXMediaMessage.IMediaObject
    {
        public string WebpageUrl { get; set; }

        public string UserName { get; set; }

        public string Path { get; set; }

        public int MiniprogramType { get; set; }
    }

    public class SendMessageToWX : Java.Lang.Object
    {
        public class Req : BaseReq
        {
            public const int WXSceneSession = 0;
            public const int WXSceneTimeline = 1;
            public const int WXSceneFavorite = 2;

            public WXMediaMessage Message { get; set; }

            public int Scene { get; set; }

            public override int Type => ConstantsAPI.CommandSendmessageToWx;
        }

        public class Resp : BaseResp
        {
            public override int Type => ConstantsAPI.CommandSendmessageToWx;
        }
    }

    public class SendAuth : Java.Lang.Object
    {
        public class Req : BaseReq
        {
            public string Scope { get; set; }

            public string State { get; set; }

            public override int Type => ConstantsAPI.CommandSendauth;
        }

        public class Resp : BaseResp
        {
            public string Code { get; set; }

            public string State { get; set; }

            public string Url { get; set; }

            public string Lang { get; set; }

            public string Country { get; set; }

            public override int Type => ConstantsAPI.CommandSendauth;
        }
    }
}
