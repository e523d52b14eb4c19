/*
 * Label subclass whose properties are set by its XAML, compiled ahead of time and applied at
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireTitleView : Label
    {
        public QuestionnaireTitleView()
        {
            // Applies the XAML-defined properties, so a new instance carries them before any
            // caller uses it.
            InitializeComponent();
        }
    }
}
