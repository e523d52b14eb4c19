using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The company staff list.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonnelExhibitionListPage : ContentPage
    {
        public PersonnelExhibitionListPage()
        {
            InitializeComponent();
        }
    }
}
