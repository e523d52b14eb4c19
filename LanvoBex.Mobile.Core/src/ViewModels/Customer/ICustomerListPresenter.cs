/*
 * Contract for a customer list presenter that raises events when the tab, the per-tab query
 * parameters or the location change, and that holds a page for landscape detail.
 */
using LanvoBex.Mobile.Core.Services;
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public interface ICustomerListPresenter
    {
        event EventHandler<TabChangedEventArgs> CustomerListTabChanged;

        event EventHandler<CustomerClientQueryArgs> QueryCustomerClientParamChanged;

        event EventHandler<CustomerKvQueryArgs> QueryCustomerKvParamChanged;

        event EventHandler<CustomerPotentinalQueryArgs> QueryCustomerPotentialParamChanged;

        event EventHandler<HighSeasCustomerQueryArgs> QueryHighSeasCustomerParamChanged;

        /// <summary>
        /// This is a settable callback rather than an event, so assigning it replaces any earlier
        /// handler instead of adding another.
        /// </summary>
        Action<FilterOpenStateArgs> FilterOpenStateChanged { get; set; }

        event EventHandler<SubsidiaryCustomerClientQueryArgs> SubsidiaryCustomerParamChanged;

        /// <summary>
        /// Uses the same argument type as QueryCustomerClientParamChanged.
        /// </summary>
        event EventHandler<CustomerClientQueryArgs> DalviTorTerminalFilterParamChanged;

        event EventHandler<AMapLocationInfo> LocationChanged;

        Page LandScapePageDetail { get; set; }
    }
}
