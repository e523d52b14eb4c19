/*
 * Picks a post type: the XAML-built view model handles the choices, and each selection it reports
 * becomes a DataPickResult passed to OnSelected.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System.Linq;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostTypePickPage : DataPickPage
    {
        private readonly PostTypePickViewModel _viewmodel;
        public PostTypePickPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets BindingContext; the cast throws if it is
            // not a PostTypePickViewModel.
            _viewmodel = (PostTypePickViewModel)BindingContext;

            _viewmodel.SelectCallback = data =>
            {
                OnSelected(new DataPickResult(data.Id, data.Name, data.Code));
            };

        }

        /// <summary>
        /// 设置已选项
        /// </summary>
        public void SetSelectedCode(string code)
        {
            _viewmodel.SelectedCode = code;
        }

        /// <summary>
        /// 设置指定选项
        /// </summary>
        public void SetSpecifiedCodes(params string[] codes)
        {
            // Calling with no arguments stores an empty list.
            _viewmodel.Codes = codes.ToList();
        }

        /// <summary>
        /// Returns the view model taken from BindingContext in the constructor.
        /// </summary>
        public override DataPickBaseViewModel Viewmodel => _viewmodel;

    }
}
