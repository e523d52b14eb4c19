/*
 * Bridge contract that opens a reply view completing with text, requests scrolling, and raises
 * query-started and page-destroyed events.
 */
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public interface ICustomerVisitActiveCallBridge
    {
        Task<string> OpenReplyView(string placeHolder);

        void OnScrollRequested();

        event EventHandler<QueryVisitActiveParamArg> OnQueryStarted;

        event EventHandler OnPageDestroyed;
    }
}
