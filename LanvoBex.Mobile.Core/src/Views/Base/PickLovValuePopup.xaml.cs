/*
 * Shows a popup for picking a value and returns the picked model to the awaiting caller. The view
 * model's pick callback dismisses the popup with that model, which ends the awaited ExecuteAsync
 * call in PickAsync.
 */
using LanvoBex.Mobile.Core.Models.Base;
using LanvoBex.Mobile.Core.ViewModels.Base;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickLovValuePopup : ResultPopup<PickLovValueModel>
    {
        public PickLovValuePopup()
        {
            InitializeComponent();

            // Registered once here, so every later pick closes the popup and becomes its result.
            ViewModel.ItemPicked = (model) =>
            {
                Dismiss(model);
            };
        }

        public async Task<PickLovValueModel> PickAsync(string typeCode, string selectedCode)
        {
            // Runs before ExecuteAsync so the type and current selection are set before the popup
            // shows.
            ViewModel.Init(typeCode, selectedCode);
            var popupResult = await ExecuteAsync();
            return popupResult.ResultData;
        }
    }
}
