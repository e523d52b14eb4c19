// Stand-in for Android.Content.IDialogInterface and its listeners: a dialog that can be cancelled (back key, touch
// outside) or dismissed, telling the listener set on it.
namespace Android.Content
{
    public interface IDialogInterface
    {
        void Cancel();

        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }
}
