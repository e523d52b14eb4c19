/*
 * Uses a FragmentContainerView with the nav_host_fragment id as the native view of a Forms View,
 * for subclasses that place fragments in it through FragmentManager.
 */
using Android.Content;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid.Renderers
{
    /// <summary>
    /// 容器.
    /// </summary>
    public class BaseContentRenderer : ViewRenderer
    {
        /// <summary>
        /// Set only after base disposal; once it is set, FragmentManager returns null.
        /// </summary>
        protected bool _isDisposed = false;

        protected BaseContentRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    // The container is created only once, when an element first arrives.
                    SetNativeControl(CreateNativeControl());
                }
            }
        }

        protected override global::Android.Views.View CreateNativeControl()
        {
            // The fixed id lets fragment transactions find this container.
            return new FragmentContainerView(Context)
            {
                Id = Resource.Id.nav_host_fragment
            };
        }

        protected FragmentManager FragmentManager
        {
            get
            {
                if (_isDisposed)
                {
                    return null;
                }
                // Only a FragmentActivity context provides a manager; any other context gives
                // null.
                if (Context is FragmentActivity activity)
                    return activity.SupportFragmentManager;
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _isDisposed = true;
        }
    }
}
