/*
 * Xamarin.Forms page that creates its own TimeLimitKillViewModel and binds its XAML controls to
 * it.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
	public partial class TimeLimitKillPage : ContentPage
	{
        private TimeLimitKillViewModel _viewModel;
        public TimeLimitKillPage()
		{
            _viewModel = new TimeLimitKillViewModel();
            // Set before InitializeComponent, so the XAML's bindings find this view model as they
            // are created.
            BindingContext = _viewModel;
            
            InitializeComponent();
		}

        void Next_Clicked(object sender, EventArgs e)
        {

        }
    }
}
