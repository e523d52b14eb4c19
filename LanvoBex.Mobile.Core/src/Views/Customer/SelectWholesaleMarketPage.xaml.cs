/*
 * Packs the market filter into a parameter tuple, loads the XAML, then passes the optional
 * selection callback to the page's view model.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;





using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectWholesaleMarketPage
    {
	    public SelectWholesaleMarketPage(long? provinceId, long? cityId, string marketType, string provinceName = null, string cityName = null, Action<WholesaleMarketDto> callback = null)
	    {
	        // The tuple order is market type, province id, city id, province name, city name, and
	        // it is set before the XAML loads.
	        OnPageCreateCommandParameter = new Tuple<string, long?, long?, string, string>(marketType, provinceId, cityId, provinceName, cityName);
            // After loading, the binding context must be a SelectWholesaleMarketViewModel;
            // otherwise the cast yields null and setting the callback throws.
            InitializeComponent();
		    (BindingContext as SelectWholesaleMarketViewModel).SelectCallback = callback;
	    }
	}
}
