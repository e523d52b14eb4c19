/*
 * Handles touch gestures for a floating service button: a single tap opens customer service
 * through CustServiceHelper, down and double-tap events are consumed, and scrolls are declined.
 * The window size is read once from the default display when the listener is built.
 */
using Android.Content;
using Android.Views;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Widget;
using static Android.Views.ScaleGestureDetector;
using static Android.Views.View;

namespace LanvoBex.Mobile.Droid.Services
{
    public class ServiceButtonGestureListener : GestureDetector.SimpleOnGestureListener
    {
     
        private readonly Context _context;
        private readonly ViewGroup _button;
        private readonly IWindowManager _windowManager;

        private int _windowWidth;
        private int _windowHeight;
        public ServiceButtonGestureListener(Context context, ViewGroup button, IWindowManager windowManager)
        {
            _context = context;
            _button = button;
            _windowManager = windowManager;
            var displayMetrics = new Android.Util.DisplayMetrics();
            windowManager.DefaultDisplay.GetMetrics(displayMetrics);
            // Measured once, so later rotation or size changes are not reflected.
            _windowWidth = displayMetrics.WidthPixels;
            _windowHeight= displayMetrics.HeightPixels;
        }
        public override bool OnSingleTapUp(MotionEvent e)
        {
            // Also fires on the first lift of a double tap, since OnSingleTapUp does not wait for
            // double-tap detection.
            CustServiceHelper.OpenCustService();
            return true;
        }

        public override void OnLongPress(MotionEvent e)
        {
            base.OnLongPress(e);
            
        }

        public override bool OnDown(MotionEvent e)
        {
            // Returning true from OnDown claims the gesture, so the later tap events are reported.
            return true;
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            return true;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return base.OnFling(e1, e2, velocityX, velocityY);

        }


        public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            // Returning false leaves scroll movement unhandled here.
            return false;
        }
    }


 
}
