using LanvoBex.Mobile.Components.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Resources;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Stores.Components.Resources;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Salary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalaryDetailPage : ToolbarPage
    {
    }
}
