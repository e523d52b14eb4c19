// Stand-in for the parts of the WeCom SDK's binding (com.tencent.wework.api) that this part lacks: the IWWAPI and
// IWWAPIEventHandler interfaces, the app-type classes nested in IWWAPI, and the callback interfaces; members as
// the binding's own invokers and implementations use them.
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.Wework.Api
{
    [Register("com/tencent/wework/api/IWWAPI", "", "Com.Tencent.Wework.Api.IWWAPIInvoker")]
    public interface IWWAPI : IJavaObject, IJavaPeerable
    {
        IList<WWAPIWWKApiAppType> InstalledApiAppTypes { get; }
        bool IsSupportBufferMsgForward { get; }
        bool IsSupportMultiMsgForward { get; }
        bool IsWWAppInstalled { get; }
        bool IsWWAppSupportAPI { get; }
        string WWAppName { get; }
        int WWAppSupportAPI { get; }
        void Detach();
        void GetOpenData(IList<Model.OpenData> p0, Callbacks.IGetOpenDataCallBack p1);
        string GetWWAppName(WWAPIWWAppType p0);
        bool HandleIntent(Android.Content.Intent p0, IWWAPIEventHandler p1);
        void InitOpenData(Callbacks.IInitOpenDataCallBack p0);
        bool InvokeIsSupportBufferMsgForward(WWAPIWWAppType p0);
        bool InvokeIsSupportMultiMsgForward(WWAPIWWAppType p0);
        bool InvokeIsWWAppInstalled(WWAPIWWAppType p0);
        bool InvokeIsWWAppInstalled(WWAPIWWKApiAppType p0);
        bool OpenWWApp();
        bool RegisterApp(string p0);
        bool SendMessage(Model.BaseMessage p0);
        bool SendMessage(Model.BaseMessage p0, WWAPIWWAppType p1);
        bool SendMessage(Model.BaseMessage p0, WWAPIWWAppType p1, IWWAPIEventHandler p2);
        bool SendMessage(Model.BaseMessage p0, WWAPIWWKApiAppType p1);
        bool SendMessage(Model.BaseMessage p0, WWAPIWWKApiAppType p1, IWWAPIEventHandler p2);
        bool SendMessage(Model.BaseMessage p0, IWWAPIEventHandler p1);
        void SetSessionKey(string p0);
        void SetSessionKeyUpdateCallack(Callbacks.ISessionKeyUpdateCallback p0);
        void SetWWKApiAppType(WWAPIWWKApiAppType p0);
        void UnregisterApp();
    }

    /// <summary>Receives the WeCom app's answer to a message sent to it.</summary>
    [Register("com/tencent/wework/api/IWWAPIEventHandler", "", "Com.Tencent.Wework.Api.IWWAPIEventHandlerInvoker")]
    public interface IWWAPIEventHandler : IJavaObject, IJavaPeerable
    {
        void HandleResp(Model.BaseMessage p0);
    }

    /// <summary>IWWAPI.WWAppType: which WeCom app a message goes to.</summary>
    [Register("com/tencent/wework/api/IWWAPI$WWAppType", DoNotGenerateAcw = true)]
    public sealed class WWAPIWWAppType : Java.Lang.Object
    {
    }

    /// <summary>IWWAPI.WWKApiAppType: which WeCom API app a message goes to.</summary>
    [Register("com/tencent/wework/api/IWWAPI$WWKApiAppType", DoNotGenerateAcw = true)]
    public sealed class WWAPIWWKApiAppType : Java.Lang.Object
    {
    }
}

namespace Com.Tencent.Wework.Api.Callbacks
{
    [Register("com/tencent/wework/api/callbacks/GetOpenDataCallBack", "", "")]
    public interface IGetOpenDataCallBack : IJavaObject, IJavaPeerable
    {
    }

    [Register("com/tencent/wework/api/callbacks/InitOpenDataCallBack", "", "")]
    public interface IInitOpenDataCallBack : IJavaObject, IJavaPeerable
    {
    }

    [Register("com/tencent/wework/api/callbacks/SessionKeyUpdateCallback", "", "")]
    public interface ISessionKeyUpdateCallback : IJavaObject, IJavaPeerable
    {
    }
}

namespace Com.Tencent.Wework.Api.Util
{
    [Register("com/tencent/wework/api/util/SessionProvider", "", "")]
    public interface ISessionProvider : IJavaObject, IJavaPeerable
    {
    }
}
