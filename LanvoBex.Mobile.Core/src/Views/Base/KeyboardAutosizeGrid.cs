using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// A grid that keeps room at its bottom for the soft keyboard while it is shown, so an input
    /// at the bottom of the page (a reply box) stays above the keyboard.
    /// </summary>
    public class KeyboardAutosizeGrid : Grid
    {
        private IKeyboardService _keyboardService;

        protected override void OnParentSet()
        {
            base.OnParentSet();
            _keyboardService = _keyboardService ?? DependencyService.Get<IKeyboardService>();
            if (_keyboardService == null)
            {
                return;
            }

            _keyboardService.KeyboardShown -= OnKeyboardShown;
            _keyboardService.KeyboardHidden -= OnKeyboardHidden;
            if (Parent != null)
            {
                _keyboardService.KeyboardShown += OnKeyboardShown;
                _keyboardService.KeyboardHidden += OnKeyboardHidden;
            }
        }

        private void OnKeyboardShown(object sender, KeyboardShownEventArg e)
        {
            Padding = new Thickness(Padding.Left, Padding.Top, Padding.Right, e.Height);
        }

        private void OnKeyboardHidden(object sender, KeyboardShownEventArg e)
        {
            Padding = new Thickness(Padding.Left, Padding.Top, Padding.Right, 0);
        }
    }
}
