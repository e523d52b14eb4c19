/*
 * Builds a customer add, edit or review page, choosing its title from the id and review flag and
 * passing startup arguments, review mode and a completion callback to the view model that the page
 * gets as its BindingContext. The view model is initialized once, on the first appearance. Review
 * pushes such a page in review mode.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [EventTrack("EditCpCustomerPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Edit : ContentPage
    {
        private readonly EditViewModel _viewmodel;
        private bool _initialized;

        /// <summary>
        /// Only a positive id counts as an existing customer; a null, zero or negative id gives the
        /// add title.
        /// </summary>
        public Edit(StartupCallbackArgs args = null, long? id = null, bool isReview = false, System.Func<long, Task> completeAction = null) : this(completeAction)
        {
            if (id != null && id > 0L)
            {
                _viewmodel.Id = (ID)id.Value;
                if (isReview)
                { 
                    _viewmodel.Title = "客户审核";
                }
                else
                {
                    _viewmodel.Title = "编辑客户";
                }
            }
            else
            {
                _viewmodel.Title = "新增客户";
            }

            _viewmodel.SetupBase(args, isReview);
        }

        public Edit(System.Func<long, Task> completeAction = null)
        {
            InitializeComponent();

            // This must follow InitializeComponent so that BindingContext is already assigned.
            _viewmodel = (EditViewModel)BindingContext;
            _viewmodel.CompleteAction = completeAction;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing fires on every return to the page, so this flag keeps Initialize to the
            // first time.
            if (_initialized)
            {
                return;
            }

            _viewmodel.Initialize();
            _initialized = true;
        }

        public static Task Review(long id, StartupCallbackArgs args, System.Action callback)
        {
            // The callback is wrapped to fit Func<long, Task>; the long argument is ignored, and a
            // null callback stays null.
            return NavigationHelper.PushPageAsync(new Edit(args, id, true, callback == null ? null : a =>
            {
                callback();
                return Task.CompletedTask;
            }));
        }
    }
}
