/*
 * Detects the soft keyboard appearing and disappearing and raises KeyboardShown or KeyboardHidden
 * with its height. The constructor picks one mechanism by API level: below Android Q it listens
 * for global layout changes and compares the DecorView height with a remembered baseline; from Q
 * on it reads the IME inset from the window insets. Both need MainActivity.Instance to exist when
 * the service is constructed; otherwise no listener is attached and no events fire. Adding or
 * removing a handler re-reads the baseline height, and ShowKeyboard and HiddenKeyboard drive the
 * InputMethodManager directly.
 */
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Droid.Helpers;

using System;
using Application = Android.App.Application;
using AndroidX.Core.View;
using AndroidX.Core.Graphics;
using Android.OS;


namespace LanvoBex.Mobile.Droid.Services
{
    public class KeyboardService : Java.Lang.Object, IKeyboardService, ViewTreeObserver.IOnGlobalLayoutListener, IOnApplyWindowInsetsListener
    {
        private EventHandler<KeyboardShownEventArg> _keyboardShown;
        private EventHandler<KeyboardShownEventArg> _keyboardHidden;

        /// <summary>
        /// Each subscription change resets the baseline, so the next layout pass compares against
        /// the current height rather than a stale one.
        /// </summary>
        public event EventHandler<KeyboardShownEventArg> KeyboardShown
        {
            add
            {
                _keyboardShown += value;
                FetchLastHeight();
            }
            remove
            {
                _keyboardShown -= value;
                FetchLastHeight();
            }
        }

        public event EventHandler<KeyboardShownEventArg> KeyboardHidden
        {
            add
            {
                _keyboardHidden += value;
                FetchLastHeight();
            }
            remove
            {
                _keyboardHidden -= value;
                FetchLastHeight();
            }
        }

    

        private InputMethodManager inputMethodManager;

        bool wasShown;
        /// <summary>
        /// DecorView height in pixels at the last baseline; used only on the global-layout path.
        /// </summary>
        private int _lastHeight;
        /// <summary>
        /// Last IME height seen on the insets path. It is reported again in KeyboardHidden because
        /// the hiding insets carry a bottom of 0.
        /// </summary>
        private int _keyboradHeight;


        public KeyboardService()
        {
            GetInputMethodManager();
            SubscribeEvents();
        }
       
        private void FetchLastHeight()
        {
            _lastHeight = MainActivity.Instance?.Window?.DecorView?.Height ?? 0;
        }

        public void OnGlobalLayout()
        {
            GetInputMethodManager();
            var height = MainActivity.Instance?.Window?.DecorView?.Height ?? 0;
            // A shrinking DecorView gives a positive difference. If the converted difference is
            // 300, KeyboardShown fires with 300; -300 fires KeyboardHidden; 100 is under the 150
            // threshold, fires nothing and keeps the old baseline.
            var keyboardHeight = RendererHelper.ConvertToDp(MainActivity.Instance?.ApplicationContext, _lastHeight - height);

            if (Math.Abs(keyboardHeight) > 150f)
            {
                if (keyboardHeight > 0)
                {
                    _keyboardShown?.Invoke(this, new KeyboardShownEventArg(keyboardHeight, 0, 0));
                }
                else
                {
                    _keyboardHidden?.Invoke(this, new KeyboardShownEventArg(keyboardHeight, 0, 0));
                }

                // The baseline moves only after an event, so small layout changes keep being
                // measured against the old height until their total crosses the threshold.
                _lastHeight = height;
            }

        }


        bool IsCurrentlyShown()
        {
            return inputMethodManager.IsAcceptingText;
        }

        private void GetInputMethodManager()
        {
            // Fetched again when missing or when its Java peer handle has been released.
            if (MainActivity.Instance != null &&
                (inputMethodManager == null ||
                 inputMethodManager.Handle == IntPtr.Zero))
            {
                inputMethodManager =
                  InputMethodManager.FromContext(MainActivity.Instance.ApplicationContext);
            }
        }

        private void SubscribeEvents()
        {
            if (MainActivity.Instance?.Window?.DecorView?.ViewTreeObserver == null)
            {
                return;
            }

            FetchLastHeight();

            if((int)Build.VERSION.SdkInt<(int)BuildVersionCodes.Q)
            {
                MainActivity.Instance?.Window?.DecorView?.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            }
            else
            {
               // DecorView
              if(MainActivity.Instance?.Window?.DecorView!=null)
                {
                    ViewCompat.SetOnApplyWindowInsetsListener(MainActivity.Instance.Window.DecorView,this);
                }

            }
        }

        [Obsolete]
        public void ShowKeyboard()
        {
            // Targets the focused view, falling back to the DecorView, and uses the Forced flag.
            inputMethodManager.ShowSoftInput(MainActivity.Instance.Window.CurrentFocus ?? MainActivity.Instance.Window.DecorView, ShowFlags.Forced);
        }

        public void HiddenKeyboard()
        {
            inputMethodManager.HideSoftInputFromWindow(MainActivity.Instance.Window.DecorView.WindowToken, HideSoftInputFlags.None);
        }

        private Android.Content.Context Context => Application.Context;

        public WindowInsetsCompat OnApplyWindowInsets(View? v, WindowInsetsCompat? insets)
        {
            // Only the IME inset type is read; any bottom above 0 counts as open.
            Insets i = insets.GetInsets(WindowInsetsCompat.Type.Ime());
       
            var keyboardOpened = i.Bottom > 0;
            int height=(int)RendererHelper.ConvertToDp(MainActivity.Instance?.ApplicationContext, i.Bottom);
            if (keyboardOpened)
            {
                _keyboradHeight = height;
                _keyboardShown?.Invoke(this, new KeyboardShownEventArg(height, 0, 0));
            }
            else
            {
                // Reports the last open height, which is 0 if the keyboard was never seen open on
                // this path.
                _keyboardHidden?.Invoke(this, new KeyboardShownEventArg(_keyboradHeight, 0, 0));
            }

            // The insets are returned for further dispatch: round-tripped through the platform
            // type when that conversion succeeds, and returned unchanged otherwise.
            var windowInset=insets.ToWindowInsets();
            if(windowInset == null)
            {
                return insets;
            }    
            return WindowInsetsCompat.ToWindowInsetsCompat(windowInset);
        }
    }

 

}
