// Stand-in for Android.App.Dialog: a window over the activity that shows a view (its content, in its window's decor
// view). Open dialogs are kept in Showing (the top one last) for the text screen; Cancel (the back key) tells the
// cancel listener, then dismisses; Dismiss tells the dismiss listener.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly object Sync = new object();
        static readonly List<Dialog> ShowingDialogs = new List<Dialog>();

        private IDialogInterfaceOnCancelListener _cancelListener;
        private IDialogInterfaceOnDismissListener _dismissListener;

        public Dialog(Context context) : this(context, 0)
        {
        }

        public Dialog(Context context, int themeResId)
        {
            Context = context;
            Window = new Window(context);
        }

        /// <summary>Open dialogs, the top one last.</summary>
        internal static IReadOnlyList<Dialog> Showing
        {
            get
            {
                lock (Sync) return ShowingDialogs.ToArray();
            }
        }

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        internal bool Cancelable { get; private set; } = true;

        public void SetContentView(View view) => Window.SetContentView(view);

        /// <summary>The content from one of the app's layouts.</summary>
        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _cancelListener = listener;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _dismissListener = listener;

        public virtual void Show()
        {
            lock (Sync)
            {
                if (IsShowing) return;
                IsShowing = true;
                ShowingDialogs.Add(this);
            }
            // The window takes the screen: its views are laid out to it and attached.
            var metrics = (Context?.Resources ?? Android.Content.Res.Resources.System).DisplayMetrics;
            Window.DecorView.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
            Window.DecorView.DispatchAttachedToWindow(true);
        }

        public virtual void Dismiss()
        {
            lock (Sync)
            {
                if (!IsShowing) return;
                IsShowing = false;
                ShowingDialogs.Remove(this);
            }
            Window.DecorView.DispatchAttachedToWindow(false);
            _dismissListener?.OnDismiss(this);
        }

        public virtual void Cancel()
        {
            _cancelListener?.OnCancel(this);
            Dismiss();
        }

        /// <summary>The back key: a cancelable dialog is cancelled.</summary>
        public virtual void OnBackPressed()
        {
            if (Cancelable) Cancel();
        }
    }
}
