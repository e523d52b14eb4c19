// Stand-in for Android.App.AlertDialog.Builder and DialogClickEventArgs: how an app or a library builds an alert
// dialog: a title, a message, optionally a text field (an EditText set as its view: what the user types lands in
// it), and buttons whose handlers run when they are clicked.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }

    public partial class AlertDialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog = new AlertDialog();
            private EditText _field;
            private IDialogInterfaceOnCancelListener _cancelListener;

            public Builder(Context context)
            {
                Context = context;
            }

            public Context Context { get; }

            public Builder SetTitle(string title)
            {
                _dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog.Message = message;
                return this;
            }

            /// <summary>The dialog's view: an EditText becomes its text field.</summary>
            public Builder SetView(View view)
            {
                _field = view as EditText;
                _dialog.HasTextField = _field != null;
                if (_field != null)
                {
                    _dialog.Text = _field.Text;
                    _dialog.Hint = _field.Hint;
                }
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.PositiveText = text;
                _dialog.PositiveClicked = () =>
                {
                    if (_field != null) _field.Text = _dialog.Text;
                    handler?.Invoke(_dialog, new DialogClickEventArgs(ButtonPositive));
                };
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.NegativeText = text;
                _dialog.NegativeClicked = () => handler?.Invoke(_dialog, new DialogClickEventArgs(ButtonNegative));
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _dialog.Cancelable = cancelable;
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                _cancelListener = listener;
                return this;
            }

            public AlertDialog Create()
            {
                var cancelListener = _cancelListener;
                if (cancelListener != null) _dialog.Cancelled = () => cancelListener.OnCancel(_dialog);
                return _dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public partial class AlertDialog : IDialogInterface
    {
        void IDialogInterface.Cancel() => Cancel();

        void IDialogInterface.Dismiss() => Dismiss();
    }
}
