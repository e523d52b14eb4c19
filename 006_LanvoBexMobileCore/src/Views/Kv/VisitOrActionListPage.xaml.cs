using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// 活动 表List
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitOrActionListPage : ContentPage
    {
        public VisitOrActionListPage()
        {
            // Builds the compiled XAML tree; every row binds commands and reply text through this
            // page's BindingContext, which this constructor leaves unset.
            InitializeComponent();
        }
    }
}
