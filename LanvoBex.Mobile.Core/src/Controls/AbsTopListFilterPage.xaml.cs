/*
 * Abstract popup page base for list filters: after the XAML layout is built, selections in the
 * filter view go to an overridable hook, and background taps are forwarded to the base page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public abstract partial class AbsTopListFilterPage : LayoutPopupPage
    {
        public AbsTopListFilterPage()
        {
            InitializeComponent();

            // Subscribe only after InitializeComponent, because filterView is assigned there.
            filterView.ItemSelected += FilterView_ItemSelected;
        }

        protected virtual void FilterView_ItemSelected(object sender, FilterItem e)
        {
          
        }

        private void Background_Clicked(object sender, EventArgs e)
        {
            SendBackgroundClicked();
        }
    }
}
