// Stand-in for the WeChat OpenSDK's Com.Tencent.MM.Opensdk.Openapi: the API object an app gets from WXAPIFactory,
// through which it registers, sends requests to WeChat and takes WeChat's response from the intent WeChat starts
// its wxapi.WXEntryActivity with. Here WeChat is the stand-in app of WeChatApp.
using Android.Content;
using Com.Tencent.MM.Opensdk.Modelbase;

namespace Com.Tencent.MM.Opensdk.Openapi
{
    public interface IWXAPIEventHandler
    {
        void OnReq(BaseReq req);

        void OnResp(BaseResp resp);
    }

    public interface IWXAPI
    {
        bool IsWXAppInstalled { get; }

        int WXAppSupportAPI { get; }

        bool RegisterApp(string appId);

        bool SendReq(BaseReq req);

        bool HandleIntent(Intent intent, IWXAPIEventHandler handler);
    }

    public static class WXAPIFactory
    {
        public static IWXAPI CreateWXAPI(Context context, string appId, bool checkSignature) => new WXApiImplV10(context, appId);
    }

    /// <summary>The API object: requests go to the WeChat app; its responses come back in an intent.</summary>
    internal sealed class WXApiImplV10 : Java.Lang.Object, IWXAPI
    {
        private readonly Context _context;
        private string _appId;

        public WXApiImplV10(Context context, string appId)
        {
            _context = context;
            _appId = appId;
        }

        public bool IsWXAppInstalled => WeChatApp.Installed;

        public int WXAppSupportAPI => WeChatApp.SupportApi;

        public bool RegisterApp(string appId)
        {
            if (!WeChatApp.Installed) return false;
            _appId = appId ?? _appId;
            return true;
        }

        public bool SendReq(BaseReq req)
        {
            if (req == null || !WeChatApp.Installed) return false;
            return WeChatApp.Receive(_context?.PackageName ?? Android.App.Application.Context.PackageName, _appId, req);
        }

        /// <summary>Reads WeChat's response from the intent and hands it to the handler; false when the intent
        /// carries none.</summary>
        public bool HandleIntent(Intent intent, IWXAPIEventHandler handler)
        {
            var resp = WeChatApp.ReadResponse(intent);
            if (resp == null) return false;
            handler?.OnResp(resp);
            return true;
        }
    }
}
