using LanvoBex.Mobile.Common.Extensions;
using LanvoBex.Mobile.Component.Extensions;
using LanvoBex.Mobile.Component.Navigation;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Dtos.Kv;
using LanvoBex.Mobile.Service.Index;
using LanvoBex.Mobile.Service.Kv;
using LanvoBex.Mobile.Service.Mconst;
using LanvoBex.Mobile.Service.Show;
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
