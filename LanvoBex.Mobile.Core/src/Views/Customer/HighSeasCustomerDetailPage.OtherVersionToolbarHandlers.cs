/*
 * Routes the page's toolbar save and back clicks to its SaveBtnEvent and BackBtnEvent routines,
 * each started on a thread-pool task.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.Customer
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class HighSeasCustomerDetailPage : ToolbarPage
  {
    protected override void OnSaveClick(object sender, EventArgs e)
    {
       // The task is not awaited, so the click handler returns before the save finishes.
       Task.Run(async() =>await SaveBtnEvent(sender, e));
    }

    protected override void OnBackClick(object sender, EventArgs e)
    {
       Task.Run(async() =>await BackBtnEvent(sender, e));
    }

    /// <summary>
    /// Overrides the base hook without setting any text.
    /// </summary>
    protected override void SetText()
    {
      
    }
  }
}
