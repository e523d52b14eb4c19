// Stand-in for the dialogs of Xamarin.Forms.Platform.Android: a page's DisplayAlert, DisplayActionSheet and
// DisplayPromptAsync send a signal through MessagingCenter; each becomes an AlertDialog on the screen whose
// answer completes the page's task.
using System.Linq;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal static class PopupManager
    {
        static readonly object Subscriber = new object();

        public static void Subscribe()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, arguments) => ShowAlert(arguments));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, arguments) => ShowActionSheet(arguments));
            MessagingCenter.Subscribe<Page, PromptArguments>(Subscriber, Page.PromptSignalName, (page, arguments) => ShowPrompt(arguments));
        }

        static void ShowAlert(AlertArguments arguments)
        {
            var dialog = new AlertDialog
            {
                Title = arguments.Title,
                Message = arguments.Message,
                Cancelled = () => arguments.SetResult(false)
            };
            if (arguments.Accept != null)
            {
                dialog.PositiveText = arguments.Accept;
                dialog.PositiveClicked = () => arguments.SetResult(true);
            }
            dialog.NegativeText = arguments.Cancel;
            dialog.NegativeClicked = () => arguments.SetResult(false);
            dialog.Show();
        }

        static void ShowActionSheet(ActionSheetArguments arguments)
        {
            var items = (arguments.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null).ToList();
            if (arguments.Destruction != null)
                items.Insert(0, arguments.Destruction);
            var dialog = new AlertDialog
            {
                Title = arguments.Title,
                Items = items,
                ItemChosen = index => arguments.SetResult(items[index]),
                Cancelled = () => arguments.SetResult(null)
            };
            if (arguments.Cancel != null)
            {
                dialog.NegativeText = arguments.Cancel;
                dialog.NegativeClicked = () => arguments.SetResult(arguments.Cancel);
            }
            dialog.Show();
        }

        static void ShowPrompt(PromptArguments arguments)
        {
            var dialog = new AlertDialog
            {
                Title = arguments.Title,
                Message = arguments.Message,
                HasTextField = true,
                Text = arguments.InitialValue,
                Hint = arguments.Placeholder,
                MaxLength = arguments.MaxLength,
                Cancelled = () => arguments.SetResult(null)
            };
            dialog.PositiveText = arguments.Accept;
            dialog.PositiveClicked = () => arguments.SetResult(dialog.Text ?? string.Empty);
            dialog.NegativeText = arguments.Cancel;
            dialog.NegativeClicked = () => arguments.SetResult(null);
            dialog.Show();
        }
    }
}
