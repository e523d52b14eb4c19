/*
 * MainTab is a TabView subclass whose content and tabs come entirely from its compiled XAML, which
 * the constructor loads through InitializeComponent.
 */
using LanvoBex.Mobile.Component.Widget.TabView;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainTab : TabView
    {
        public MainTab()
        {
            InitializeComponent();
        }
    }
}
