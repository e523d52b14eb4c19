/*
 * Employee-type picker page that takes its view model from the XAML binding context, turns each
 * selection into a DataPickResult passed to OnSelected, and lets callers preset the selected code
 * and limit the offered codes.
 */
using System.Linq;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeTypePickPage : DataPickPage
    {
        private readonly EmployeeTypePickViewModel _viewmodel;

        public EmployeeTypePickPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets BindingContext; any other context type
            // makes this cast throw.
            _viewmodel = (EmployeeTypePickViewModel)BindingContext;
            _viewmodel.SelectCallback = data => OnSelected(new DataPickResult(
                data.Id,
                data.Name,
                data.Code
            ));
        }

        public void SetSelectedCode(string code)
        {
            _viewmodel.SelectedCode = code;
        }

        public void SetSpecifiedCodes(params string[] codes)
        {
            // Calling with no arguments gives an empty list.
            _viewmodel.Codes = codes.ToList();
        }

        #region Overrides of DataPickPage

        public override DataPickBaseViewModel Viewmodel => _viewmodel;

        #endregion Overrides of DataPickPage
    }
}
