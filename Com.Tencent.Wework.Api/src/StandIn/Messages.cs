// Stand-in for the message classes of the WeCom SDK (com.tencent.wework.api.model) that this part's binding lacks:
// a link and a text to share, the WeCom app's plain answer, and the open-data and conversation items the binding's
// signatures name. Each is a plain message object: its fields keep what is set on them.
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Tencent.Wework.Api.Model
{
    /// <summary>A web page to share: its address, with the title, description and thumbnail of WWMediaMessage.</summary>
    [Register("com/tencent/wework/api/model/WWMediaLink", DoNotGenerateAcw = true)]
    public class WWMediaLink : WWMediaMessage.WWMediaObject
    {
        public string WebpageUrl { get; set; }

        public override int Type => TypeUrl;

        /// <summary>A link needs its address.</summary>
        public override bool CheckArgs() => !string.IsNullOrEmpty(WebpageUrl);
    }

    /// <summary>A text to share.</summary>
    [Register("com/tencent/wework/api/model/WWMediaText", DoNotGenerateAcw = true)]
    public class WWMediaText : WWMediaMessage.WWMediaObject
    {
        public WWMediaText()
        {
        }

        public WWMediaText(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public override int Type => TypeText;

        /// <summary>A text needs some text.</summary>
        public override bool CheckArgs() => !string.IsNullOrEmpty(Text);
    }

    /// <summary>The WeCom app's answer to a message: its error code and message (WWBaseRespMessage).</summary>
    [Register("com/tencent/wework/api/model/WWSimpleRespMessage", DoNotGenerateAcw = true)]
    public class WWSimpleRespMessage : WWBaseRespMessage
    {
        private readonly int _type;

        public WWSimpleRespMessage()
        {
        }

        /// <summary>The answer to a message of the type.</summary>
        public WWSimpleRespMessage(int type)
        {
            _type = type;
        }

        /// <summary>The type of the message answered.</summary>
        public override int Type => _type;
    }

    /// <summary>An open-data item asked of the WeCom app.</summary>
    [Register("com/tencent/wework/api/model/OpenData", DoNotGenerateAcw = true)]
    public class OpenData : Java.Lang.Object
    {
    }

    /// <summary>One conversation of a merged-conversation message.</summary>
    [Register("com/tencent/wework/api/model/WWMediaConversation", DoNotGenerateAcw = true)]
    public class WWMediaConversation : WWMediaMessage.WWMediaObject
    {
        public override int Type => TypeConversation;
    }
}
