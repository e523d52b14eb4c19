 
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
using MvvmCross.Navigation;
using LanvoBex.Mobile.Core.ViewModels;
using MvvmCross.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Component;
using MvvmCross.Commands;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
  [EventTrack("EditCpCustomerPage")]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class Edit : ContentPage
  {
  }
}
