/*
 * Gives helpers of a virtual order screen access to two order services, user prompts, request
 * cancellation and an order refresh.
 */
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder
{
    public interface IVirtualViewModel
    {
        ISedoOrderService SedoOrderService { get; }

        ISubsidiaryOrderService SubsidiaryOrderService { get; }

        void DialogLoading(string message);

        void HideLoading();

        void Message(string message);

        /// <summary>
        /// Cancelling this source cancels every request that was given its token.
        /// </summary>
        CancellationTokenSource RequestCancellationTokenSource { get; }

        void RefreshOrder();

        Task<bool> Alert(string title, string message);
    }
}
