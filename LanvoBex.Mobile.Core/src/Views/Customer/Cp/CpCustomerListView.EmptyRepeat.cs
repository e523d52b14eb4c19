using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;
using Xamarin.CommunityToolkit.Markup;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Common;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CpCustomerListView : ContentView
{

}
