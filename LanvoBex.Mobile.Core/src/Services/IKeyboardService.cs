/*
 * Raises events when the soft keyboard is shown or hidden, and can hide it.
 */
using System;

namespace LanvoBex.Mobile.Core.Services
{
    public interface IKeyboardService
    {
        event EventHandler<KeyboardShownEventArg> KeyboardShown;

        event EventHandler<KeyboardShownEventArg> KeyboardHidden;

        void HiddenKeyboard();
    }
}
