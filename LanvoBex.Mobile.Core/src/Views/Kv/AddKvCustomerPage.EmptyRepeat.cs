using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddKvCustomerPage : ToolbarPage
	{
    }
}
