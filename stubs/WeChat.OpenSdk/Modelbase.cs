// Stand-in for the WeChat OpenSDK's Com.Tencent.MM.Opensdk.Modelbase: a request an app sends to WeChat and the
// response WeChat sends back (its type, error code and text, the request's transaction).
namespace Com.Tencent.MM.Opensdk.Modelbase
{
    public abstract class BaseReq : Java.Lang.Object
    {
        public string Transaction { get; set; }

        public string OpenId { get; set; }

        /// <summary>The kind of request (ConstantsAPI.Command*).</summary>
        public abstract int Type { get; }
    }

    public abstract class BaseResp : Java.Lang.Object
    {
        /// <summary>Error codes: 0 is success, -2 the user cancelled.</summary>
        public static class ErrCodeValues
        {
            public const int Ok = 0;
            public const int Comm = -1;
            public const int UserCancel = -2;
        }

        public int ErrCode { get; set; }

        public string ErrStr { get; set; }

        public string Transaction { get; set; }

        public string OpenId { get; set; }

        /// <summary>The kind of request answered (ConstantsAPI.Command*).</summary>
        public abstract int Type { get; }
    }

    public static class ConstantsAPI
    {
        public const int CommandSendauth = 1;
        public const int CommandSendmessageToWx = 2;
        public const int CommandPayByWx = 5;
    }
}
