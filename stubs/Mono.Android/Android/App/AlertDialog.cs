// Stand-in for Android.App.AlertDialog: a dialog window over the current screen, with a title, a message, an
// optional list of items, an optional text field and up to three buttons. Shown dialogs are kept in Showing (the
// top one last) for the text screen (stubs/AndroidDevice), which prints them and answers them from its input.
using System;
using System.Collections.Generic;

namespace Android.App
{
    public partial class AlertDialog
    {
        static readonly object Sync = new object();
        static readonly List<AlertDialog> ShowingDialogs = new List<AlertDialog>();

        /// <summary>Open dialogs, the top one last.</summary>
        internal static IReadOnlyList<AlertDialog> Showing
        {
            get
            {
                lock (Sync) return ShowingDialogs.ToArray();
            }
        }

        internal AlertDialog()
        {
        }

        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public bool IsShowing { get; private set; }

        // What the dialog holds, each with what choosing it does.
        internal IReadOnlyList<string> Items { get; set; } = Array.Empty<string>();
        internal Action<int> ItemChosen { get; set; }
        internal bool HasTextField { get; set; }
        internal string Text { get; set; }
        internal string Hint { get; set; }
        internal int MaxLength { get; set; } = -1;
        internal string PositiveText { get; set; }
        internal Action PositiveClicked { get; set; }
        internal string NegativeText { get; set; }
        internal Action NegativeClicked { get; set; }
        /// <summary>The back key or a touch outside (when cancelable).</summary>
        internal Action Cancelled { get; set; }
        internal bool Cancelable { get; set; } = true;

        public void Show()
        {
            lock (Sync)
            {
                if (IsShowing) return;
                IsShowing = true;
                ShowingDialogs.Add(this);
            }
        }

        public void Dismiss()
        {
            lock (Sync)
            {
                IsShowing = false;
                ShowingDialogs.Remove(this);
            }
        }

        public void Cancel()
        {
            if (!Cancelable) return;
            Dismiss();
            Cancelled?.Invoke();
        }

        internal void ChooseItem(int index)
        {
            Dismiss();
            ItemChosen?.Invoke(index);
        }

        internal void ClickPositive()
        {
            Dismiss();
            PositiveClicked?.Invoke();
        }

        internal void ClickNegative()
        {
            Dismiss();
            NegativeClicked?.Invoke();
        }
    }
}
