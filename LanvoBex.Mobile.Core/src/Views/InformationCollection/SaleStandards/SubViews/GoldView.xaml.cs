/*
 * Builds a XAML content view and exposes its named stack layout and frame to outside code.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component.Behaviors;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoldView : ContentView
    {
        public GoldView()
        {
            // Assigns the XAML-named elements, so the properties below return null until this
            // runs.
            InitializeComponent();
        }
        public StackLayout ChoiceContainerLayout => ChoiceLayout;
        public Frame ChoiceContainerFrame => ChoiceFrame;
    }
}
