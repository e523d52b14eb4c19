// Stand-in for AndroidX.Fragment.App.DialogFragment: a fragment shown in its own dialog. Show adds it to a manager
// (the transaction runs on the main thread; ShowNow at once); its view becomes the dialog's content and the dialog
// is shown; cancelling the dialog tells OnCancel and dismisses the fragment; Dismiss removes it and closes the dialog.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        public const int StyleNoFrame = 2;
        public const int StyleNoInput = 3;

        private bool _dismissed;

        public DialogFragment()
        {
        }

        public DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public int Style { get; private set; }

        public int Theme { get; private set; }

        public bool Cancelable { get; set; } = true;

        public void SetStyle(int style, int theme)
        {
            Style = style;
            Theme = theme;
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext(), Theme);

        public Dialog RequireDialog() => Dialog ?? throw new InvalidOperationException("DialogFragment " + this + " does not have a Dialog.");

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public void ShowNow(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).CommitNow();
        }

        internal override void AfterViewCreated()
        {
            // The dialog is made before the view is handed over (OnViewCreated may use it): see PrepareDialog.
            Dialog.SetCancelable(Cancelable);
            Dialog.Show();
        }

        internal override void PlaceView(Android.Views.View view, Android.Views.ViewGroup container) => Dialog.SetContentView(view);

        /// <summary>Makes the dialog (before OnCreateView, as Android does when it asks for the layout inflater).</summary>
        internal override void BeforeCreateView()
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_dismissed) DismissInternal(false);
        }

        public virtual void Dismiss() => DismissInternal(false);

        public virtual void DismissAllowingStateLoss() => DismissInternal(false);

        public void DismissNow() => DismissInternal(true);

        private void DismissInternal(bool now)
        {
            if (_dismissed) return;
            _dismissed = true;
            Dialog?.Dismiss();
            var manager = ParentFragmentManager;
            if (manager == null) return;
            var transaction = manager.BeginTransaction().Remove(this);
            if (now) transaction.CommitNow();
            else transaction.Commit();
        }
    }
}
