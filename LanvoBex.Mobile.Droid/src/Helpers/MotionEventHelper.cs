using Android.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Droid.Helpers
{
    /// <summary>
    /// Passes a touch that a renderer did not take on to its parent view when the renderer's
    /// element is input-transparent, so the view under it gets the touch.
    /// </summary>
    public class MotionEventHelper
    {
        private VisualElement _element;

        public void UpdateElement(VisualElement element)
        {
            _element = element;
        }

        /// <summary>True when the parent took the touch.</summary>
        public bool HandleMotionEvent(IViewParent parent, MotionEvent motionEvent)
        {
            if (_element == null || !_element.InputTransparent || motionEvent.Action == MotionEventActions.Cancel)
                return false;

            return parent is Android.Views.View view && view.OnTouchEvent(motionEvent);
        }
    }
}
