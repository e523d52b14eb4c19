/*
 * Builds a compiled XAML page on BasePage and binds it to a new history questionnaire tab view
 * model.
 */
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryQuestionnaireListPage : BasePage
    {
        public HistoryQuestionnaireListPage()
        {
            InitializeComponent();

            // Each page instance gets its own view model, built with a null argument.
            BindingContext = new HistoryListQuestionnaireTabViewModel(null);
        }
    }
}
