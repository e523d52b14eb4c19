using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.CommunityToolkit.Markup;
using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Stores.ViewModels;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.ViewModels;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CpCustomerListView : ContentView
{

}
