/*
 * Lets the user drag a floating button that lives in its own window. Each move shifts the button's
 * window layout by the finger's raw displacement since the previous event and clamps it inside
 * screen margins, then applies it through the window manager. Every event also goes to the gesture
 * detector, and its result is returned for actions other than down and move, so taps stay with it.
 */
using System;
using Android.Content;
using Android.Views;
using AndroidX.Core.View;
using LanvoBex.Mobile.Droid.Helpers;

namespace LanvoBex.Mobile.Droid.Services
{
    public class ServiceButtonTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private GestureDetectorCompat _gestureDetector;
        private View _button;
        private Context _context;
        private int _windowWidth;
        private int _windowHeight;
        private float _startX;
        private float _startY;
        private WindowManagerLayoutParams _layoutParams;
        private IWindowManager _windowManager;

        public ServiceButtonTouchListener(GestureDetectorCompat gestureDetector, View button, int windowWidth, int windowHeight, IWindowManager windowManager)
        {
            _button = button;
            _context = button.Context;
            _windowWidth = windowWidth;
            _windowHeight = windowHeight;
            _gestureDetector = gestureDetector;
            _windowManager = windowManager;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            var handledByDetector = _gestureDetector.OnTouchEvent(e);
            switch (e.Action)
            {
                // Consuming Down makes the following Move events come to this listener; the start
                // point is kept in raw screen coordinates, truncated to whole pixels.
                case MotionEventActions.Down:
                    _startX = (int)e.RawX;
                    _startY = (int)e.RawY;

                    return true;
                case MotionEventActions.Move:
                    {
                        var topLimit = RendererHelper.GetStatusBarHeight(_context);
                        var bottomLimit = RendererHelper.ConvertToPixel(_context, 48);
                        var leftLimit = RendererHelper.ConvertToPixel(_context, 20);
                        var rightLimit = RendererHelper.ConvertToPixel(_context, 20);

                        // The bounds apply to the top-left corner, so half the button may extend
                        // past the right and bottom limits, and the top edge stays below the
                        // status bar.
                        var maxX = _windowWidth - rightLimit - (_button.Width / 2);
                        var minX = leftLimit;
                        var maxY = _windowHeight - bottomLimit - (_button.Height / 2);
                        var minY = topLimit;

                        //更新浮动窗口位置 
                        WindowManagerLayoutParams param = (WindowManagerLayoutParams)_button.LayoutParameters;

                        float distanceX = e.RawX - _startX;
                        float distanceY = e.RawY - _startY;

                        // Moving the start point on every event makes the distances incremental; a
                        // previous RawX of 100 and a new one of 130 move X by 30 before clamping.
                        _startX = e.RawX;
                        _startY = e.RawY;

                        var totalDistanceX = param.X + distanceX;
                        var totalDistanceY = param.Y + distanceY;

                        // Clamps into range; with minX 60 and maxX 900, a computed 950 becomes 900
                        // and a computed 10 becomes 60.
                        var x = Math.Min(Math.Max(totalDistanceX, minX), maxX);
                        var y = Math.Min(Math.Max(totalDistanceY, minY), maxY);

                        param.X = (int)x;
                        param.Y = (int)y;

                        Android.Util.Log.Debug("ServiceButton", $"X: {param.X}, Y: {param.Y}, DistanceX: ${distanceX}, distanceY:${distanceY}");

                        _windowManager.UpdateViewLayout(_button, param);
                        return true;
                    }

            }

            return handledByDetector;
        }
    }
}
