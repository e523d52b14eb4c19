/*
 * Provides a compiled XAML control template whose back-button handler pops the current page
 * through the shared navigation helper.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Views.CheckAttendance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckAttendanceTemplate : ControlTemplate
    {
        public CheckAttendanceTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handlers must return void, so this is async void and nothing awaits it or sees its
        /// exceptions.
        /// </summary>
        private async void Button_Back_Clicked(object sender, EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
        }
    }
}
