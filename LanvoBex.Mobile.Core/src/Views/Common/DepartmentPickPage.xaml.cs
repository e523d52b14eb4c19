/*
 * Lets the user pick a department: the view model's selection callback wraps the chosen item's Id,
 * Name and Code, plus its Type under extras, into a DataPickResult for the base OnSelected.
 * SetValue passes a distributor id to the view model.
 */
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DepartmentPickPage : DataPickPage
    {
        private readonly DepartmentPickViewModel _viewmodel;
      

        public DepartmentPickPage()
        {
            InitializeComponent();

            // Read after InitializeComponent; a binding context of any other type makes this cast
            // throw.
            _viewmodel = (DepartmentPickViewModel)BindingContext;

            _viewmodel.SelectCallback = data =>
            {
                Dictionary<string, object> extras = new Dictionary<string, object>
                {
                    { "Type", data.Type },
                };
                OnSelected(new DataPickResult(data.Id, data.Name, data.Code, extras));
            };

           

        }

      

        public void SetValue(long distributorId)
        {
            _viewmodel.DistributorId = distributorId;
        }

        /// <summary>
        /// Gives the base page the same view model instance used here.
        /// </summary>
        public override DataPickBaseViewModel Viewmodel => _viewmodel;
    }
}
