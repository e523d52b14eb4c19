/*
 * Shows a text message in an alert page built on BaseAlertPage, and runs caller-supplied callbacks
 * on commit or cancel. A constructor flag decides whether a background tap or the back button
 * cancels the dialog. AutoClose decides whether the base commit and cancel handling runs around
 * those callbacks.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class AlertMessagePage : BaseAlertPage
    {
        private bool _bgClickAndBackPressToCancelCall;

        public string Message { get; set; }
        public Action CommitCallback { get; set; }
        public Action CancelCallback { get; set; }
        public bool AutoClose { get; set; } = true;

        public AlertMessagePage(bool closeOutside = true)
        {
            BackgroundAndBackPressToCancel = closeOutside;
        }

        public bool BackgroundAndBackPressToCancel
        {
            get
            {
                return _bgClickAndBackPressToCancelCall;
            }
            set
            {
                // Keeps the base close-on-background flag in step with whether the cancel handler
                // is attached.
                _bgClickAndBackPressToCancelCall = value;
                CloseWhenBackgroundIsClicked = value;
                if (value)
                    BackgroundClicked += AlertMessagePage_BackgroundClicked;
                else
                    BackgroundClicked -= AlertMessagePage_BackgroundClicked;
            }
        }

        private void AlertMessagePage_BackgroundClicked(object sender, EventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// The cancel behaviour is set up first; Message and DialogTitle are assigned before Init
        /// runs.
        /// </summary>
        public AlertMessagePage(string title, string message, bool closeOutside = true) : this(closeOutside)
        {
            Message = message;
            DialogTitle = title;
            Init();
        }

        protected override View CreateContent()
        {
            var content = new Label() { Text = Message, FontSize = 16, TextColor = Color.FromHex("#333333"), MinimumHeightRequest = 100 };
            return content;
        }

        protected override void OnCommit()
        {
            // On commit, the base handling runs before the callback, the reverse of the cancel
            // order.
            if (AutoClose)
            {
                base.OnCommit();
            }
            CommitCallback?.Invoke();
        }

        protected override void OnCancel()
        {
            CancelCallback?.Invoke();
            if (AutoClose)
            {
                base.OnCancel();
            }
        }
        /// <summary>
        /// Returns true on both branches, so the back press is consumed even when it does not
        /// cancel.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (BackgroundAndBackPressToCancel)
            {
                OnCancel();
                return true;
            }
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            return false;
        }

    }

}
