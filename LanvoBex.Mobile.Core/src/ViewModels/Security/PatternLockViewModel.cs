/*
 * Holds the shared state of the pattern-lock screens: a preview message, its colour, and an
 * IsVerifyError flag. ErrorText shows a red message and, when a reset text is given, switches back
 * to black text after ErrorDuration. InvokeReset calls ResetAction if one has been set.
 */
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class PatternLockViewModel : ViewModelBase
    {
        public Action ResetAction;

        public TimeSpan ErrorDuration { get; } = TimeSpan.FromSeconds(2);

        private string _previewText;

        private bool _isVerifyError;

        private Xamarin.Forms.Color _previewTextColor;

        public string PreviewText
        {
            get => _previewText;
            set => SetProperty(ref _previewText, value);
        }

        public bool IsVerifyError
        {
            get => _isVerifyError;
            set => SetProperty(ref _isVerifyError, value);
        }

        public Xamarin.Forms.Color PreviewTextColor
        {
            get => _previewTextColor;
            set => SetProperty(ref _previewTextColor, value);
        }

        /// <summary>
        /// Passing no resetText leaves the red message in place until something else changes it.
        /// </summary>
        public async void ErrorText(string text, string resetText = null)
        {
            PreviewTextColor = Xamarin.Forms.Color.Red;
            PreviewText = text;

            if (string.IsNullOrEmpty(resetText))
            {
                return;
            }

            BeginWhenErrorDuration(() => Text(resetText));
        }

        public void Text(string text)
        {
            PreviewTextColor = Xamarin.Forms.Color.Black;
            PreviewText = text;
        }

        /// <summary>
        /// Returns to the caller at the await, and the action runs two seconds later. A later
        /// ErrorText call does not cancel a reset that is already pending.
        /// </summary>
        public async void BeginWhenErrorDuration(Action action)
        {
            await Task.Delay(ErrorDuration);

            action.Invoke();
        }

        public void InvokeReset()
        {
            ResetAction?.Invoke();
        }
    }
}
