/*
 * Maps each customer-list tab item to the page shown in that tab, for a Xamarin.Forms control that
 * asks a DataTemplateSelector for each item's template. Each selector instance creates its six
 * templates once. Each template builds a new list view wrapped in a flat, unpadded frame each time
 * it is instantiated. OnSelectTemplate picks one from the tab's enum value.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Potential;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public class TabItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The templates are property initializers, so every item of the same tab gets the same
        /// DataTemplate instance from this selector.
        /// </summary>
        public DataTemplate Client { get; } = new DataTemplate(() => FixiOSInsetBugView(new CustomerClientView()));
        public DataTemplate KA { get; } = new DataTemplate(() => FixiOSInsetBugView(new CustomerKvView()));
        public DataTemplate DalviTorTerminal { get; } = new DataTemplate(() => FixiOSInsetBugView(new DalviTorTerminalListView()));
        public DataTemplate HighSeas { get; } = new DataTemplate(() => FixiOSInsetBugView(new HighSeasCustomerListView()));
        public DataTemplate Subidiary { get; } = new DataTemplate(() => FixiOSInsetBugView(new SubsidiaryCustomerListView()));
        public DataTemplate Potential { get; } = new DataTemplate(() => FixiOSInsetBugView(new PotentialCustomerListView()));

        protected override DataTemplate OnSelectTemplate(Object item, BindableObject container)
        {
            // An item that is not a TabViewModel gets null.
            if (item is TabViewModel tab)
            {
                switch (tab.Tab)
                {
                    case CustomerListTab.CustomerClient: return Client;
                    case CustomerListTab.CustomerKv: return KA;
                    case CustomerListTab.CustomerPotinal: return Potential;
                    case CustomerListTab.HighSeasCustomer: return HighSeas;
                    case CustomerListTab.DalviTorTerminal: return DalviTorTerminal;
                    case CustomerListTab.SubsidiaryCustomer: return Subidiary;
                    // A tab value without a case here, such as one added to the enum later, also
                    // gets null.
                    default: return null;
                }
            }
            else
            {
                return null;
            }
        }

        // Gets around a weird iOS bug that destroys the insets of child tab views if you just use their ContentView straight up
        static View FixiOSInsetBugView(View inner) => new Frame()
        {
            HasShadow = false,
            Padding = 0,
            CornerRadius = 0,
            Content = inner,
        };
    }
}
