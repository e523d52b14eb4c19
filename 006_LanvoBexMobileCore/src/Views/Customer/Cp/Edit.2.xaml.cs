using LanvoBex.Mobile.Common.Messages;
 
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
using MvvmCross.Navigation;
using LanvoBex.Mobile.Component.TakeOut;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Component.Kitchen.GoodsTag;
using LanvoBex.Mobile.Component.Tab;
using LanvoBex.Mobile.Component.Table;
using LanvoBex.Mobile.Component.Takeout;
using LanvoBex.Mobile.Component.Customer;
using LanvoBex.Mobile.Core.ViewModels.TogetherGo;
using MvvmCross.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Component;
using MvvmCross.Commands;
using LanvoBex.Mobile.Common.TimerDelayAndInterval;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Core.Messages.Account;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
  [EventTrack("EditCpCustomerPage")]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class Edit : ContentPage
  {
  }
}
