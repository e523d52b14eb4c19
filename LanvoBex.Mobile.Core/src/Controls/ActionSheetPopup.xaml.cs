/*
 * Shows a popup listing actions supplied by the caller. Show builds the page, whose constructor
 * copies each item into the view model's Actions collection, and then pushes the page. Tapping an
 * item runs its Action and closes the popup, while CloseCommand only closes it.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionSheetPopup : PopupPage
    {
        /// <summary>
        /// Private, so Show is the only way to open the popup; Actions stays empty when no items
        /// are passed.
        /// </summary>
        ActionSheetPopup(params ActionSheetItem[] actions)
        {
            InitializeComponent();

            // The cast relies on InitializeComponent having set the binding context to this view
            // model; any other type throws here.
            var vm = (ActionSheetPopupViewModel)BindingContext;

            foreach (var action in actions)
            {
                vm.Actions.Add(action);
            }
        }

        public static async Task Show(params ActionSheetItem[] actions)
        {
            await NavigationHelper.PushPopupAsync(new ActionSheetPopup(actions));
        }
    }

    public class ActionSheetPopupViewModel
    {
        public ICommand CloseCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PopPopupAsync();
        });

        public System.Collections.ObjectModel.ObservableCollection<ActionSheetItem> Actions { get; } = new System.Collections.ObjectModel.ObservableCollection<ActionSheetItem>();
    }

    public class ActionSheetItem
    {
        public ActionSheetItem(string text, System.Action action)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; set; }

        public System.Action Action { get; set; }

        public ICommand Command => new AsyncCommand(async () =>
        {
            // Runs the action first and then closes the popup; a null Action is skipped and the
            // popup still closes.
            Action?.Invoke();
            await NavigationHelper.PopPopupAsync();
        });
    }
}
