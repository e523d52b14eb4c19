/*
 * Applies a page's status bar settings to the hosting Activity's window, and puts back the
 * window's previous state when the page goes away. On attach it snapshots the window's status bar
 * colour, layout flags, system UI visibility and navigation bar colour, then applies StatusBarType
 * and StatusBarColor. Appearing applies them again and Disappearing restores the snapshot through
 * Reset. Detach can come from the framework or from the parent's ChildRemoved event. _isDetached
 * makes whichever comes second do nothing.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LanvoBex.Mobile.Droid.Extension;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.PageEffect), "Page")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class PageEffect : PlatformEffect
    {
        /// <summary>
        /// These three values are captured by TakeOriginalElement before any change. They are
        /// written back by Reset and by the default StatusBarType case.
        /// </summary>
        int statusBarColor;
        WindowManagerFlags windowFlags;
        StatusBarVisibility systemUiVisiblity;
        int navigationBarColor;
        /// <summary>
        /// Makes the navigation bar colour capture happen once per effect instance, so the first
        /// value seen wins.
        /// </summary>
        bool bottomBarStateInitialized;
        private bool _isDetached = false;
        /// <summary>
        /// Parent at attach time, kept so the ChildRemoved handler can be removed from it when the
        /// page is taken out.
        /// </summary>
        private Xamarin.Forms.Element _parent;


        protected override void OnAttached()
        {
            if (Element is Page page)
            {
                page.Appearing += PageOnAppearing;
                page.Disappearing += Page_Disappearing;
                
                // A page with no parent at attach gets no ChildRemoved subscription and depends on
                // the framework's own detach.
                if (page.Parent != null)
                {
                    _parent = page.Parent;
                    page.Parent.ChildRemoved += ParentOnChildRemoved;                    
                }
            }

            // The snapshot is taken before any change, so Reset restores the state from before
            // this page touched the window.
            TakeOriginalElement();
            ChangeStatusType();
            ChangeBottomBarStatus();
            ChangeStatusBarColor();
        }

        void ParentOnChildRemoved(object sender, ElementEventArgs e)
        {
            // Only removal of this effect's own page counts; removing sibling pages is ignored.
            if (e.Element == Element)
            {
                // OnDetached restores the window and sets _isDetached, so a later framework detach
                // does not reset the window a second time.
                OnDetached();
                // The sender is the removed page, so the parent kept at attach is used.
                if (_parent != null)
                {
                    _parent.ChildRemoved -= ParentOnChildRemoved;
                }
                if (Element is Page page)
                {
                    page.Appearing -= PageOnAppearing;
                    page.Disappearing -= Page_Disappearing;
                }
            }
        }

        void PageOnAppearing(object sender, EventArgs e)
        {
            ChangeStatusType();
            ChangeBottomBarStatus();
            ChangeStatusBarColor();
        }


        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            // The two status bar properties are matched by literal names; the bottom bar one is
            // matched through its bindable property.
            if (args.PropertyName.Equals("StatusBarType"))
            {
                ChangeStatusType();
            }
            else if (args.PropertyName.Equals("StatusBarColor"))
            {
                ChangeStatusBarColor();
            }
            else if (args.PropertyName.Equals(PageSpecific.IsBottomBarTransparentProperty.PropertyName))
            {
                ChangeBottomBarStatus();
            }
        }

        void TakeOriginalElement()
        {
            if (Container != null)
            {
                // When the context is not an Activity nothing is captured, and the snapshot fields
                // keep their default zero values.
                var activity = Container?.Context as Activity;
                if (activity != null)
                {
                    var window = activity.Window;
                    statusBarColor = window.StatusBarColor;
                    windowFlags = window.Attributes.Flags;
                    systemUiVisiblity = window.DecorView.SystemUiVisibility;
                    TakeOriginBottomBar();
                }
            }
        }

        void TakeOriginBottomBar()
        {
            if (bottomBarStateInitialized) return;

            var activity = Container?.Context as Activity;
            if (activity == null) return;

            // The navigation bar colour is read only on Lollipop (API 21) and later.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                navigationBarColor = activity.Window.NavigationBarColor;
            }

            bottomBarStateInitialized = true;
        }

        void ChangeStatusType()
        {
            if (Container == null) return;
            var activity      = Container?.Context as Activity;
            var window        = activity?.Window;
            var page          = Element as Page;
            var decorView     = window?.DecorView;

            // Without a window, or when the element is not a Page, the window is left as it is.
            if (window != null && page != null)
            {
                var type = page.OnThisPlatform().StatusBarType();
                switch (type)
                {
                    // Translucent: the window lays out under a transparent status bar, and
                    // LightStatusBar asks for dark status icons.
                    case StatusBarTypes.Translucent:
                        window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                        window.DecorView.SetSystemUiVisibility((int)(SystemUiFlags.LayoutStable |
                                                                     SystemUiFlags.LayoutFullscreen |
                                                                     SystemUiFlags.LightStatusBar));

                        window.SetStatusBarColor(Android.Graphics.Color.Transparent);
                        break;
                    // LightStatus: a white bar with dark icons, drawn by the window itself.
                    case StatusBarTypes.LightStatus:
                        window.SetStatusBarColor(Android.Graphics.Color.White);
                        window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                        window.DecorView.SetSystemUiVisibility((int)SystemUiFlags.LightStatusBar);
                        break;
                    // Immerse: adds TranslucentStatus and DrawsSystemBarBackgrounds, and leaves
                    // the colour and UI visibility as they are.
                    case StatusBarTypes.Immerse:
                        window.Attributes.Flags |= WindowManagerFlags.TranslucentStatus;
                        window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                        break;
                    // Any other type puts back the snapshot taken at attach.
                    default:
                        window.SetStatusBarColor(new Android.Graphics.Color(statusBarColor));
                        var windowLayoutParams = window.Attributes;
                        windowLayoutParams.Flags = windowFlags;
                        // Attributes are assigned back so the window applies the changed flags.
                        window.Attributes = windowLayoutParams;
                        window.DecorView.SetSystemUiVisibility((int)systemUiVisiblity);
                        break;
                }
                // decorView is non-null here because window is. The relayout lets the page pick up
                // the new status bar insets.
                decorView.RequestLayout();
                (Element as Page).ForceLayout();
            }
        }
        
        void ChangeStatusBarColor()
        {
            if (Element is Page page)
            {
                // A colour equal to default(Color) counts as unset and leaves the window alone.
                if (page.OnThisPlatform().StatusBarColor() != default(Xamarin.Forms.Color))
                {
                    var window = (Container?.Context as Activity)?.Window;
                    if (window == null) return;
                    
                    // White sets LightStatusBar for dark icons. Any other colour sets visibility
                    // to Visible (0). Either assignment replaces all visibility flags, including
                    // any LayoutFullscreen set by ChangeStatusType, which runs first in both
                    // OnAttached and PageOnAppearing.
                    if (page.OnThisPlatform().StatusBarColor().Equals(Xamarin.Forms.Color.White))
                    { 
                        window.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LightStatusBar;   
                    }
                    else
                    {
                        window.DecorView.SystemUiVisibility = StatusBarVisibility.Visible;
                    }

                    window?.SetStatusBarColor(page.OnThisPlatform()
                                                  .StatusBarColor().ToAndroid());
                }
            }   
        }

        void ChangeBottomBarStatus()
        {
          
        }

        void Page_Disappearing(object sender, EventArgs e)
        {
            // Disappearing restores the snapshot; the next Appearing applies the page's settings
            // again.
            Reset();
        }

        void Reset()
        {
            if (Container == null) return;
            var host = Container?.Context as Activity;
            var window = host?.Window;
            var decorView = host?.FindViewById<FrameLayout>(Android.Resource.Id.Content);
            if (window != null)
            {
                // Bar colours are restored only on Lollipop and later; flags and UI visibility are
                // restored on every version.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    window.SetNavigationBarColor(new Android.Graphics.Color(navigationBarColor));
                    window.SetStatusBarColor(new Android.Graphics.Color(statusBarColor));
                }
                var windowLayoutParams = window.Attributes;
                windowLayoutParams.Flags = windowFlags;
                window.Attributes = windowLayoutParams;
                window.DecorView.SetSystemUiVisibility((int)systemUiVisiblity);
            }
        }

        protected override void OnDetached()
        {
            // Makes detach run once, whether it comes from ChildRemoved or from the framework.
            if (_isDetached) return;
            _isDetached = true;

            if (Element is Page page)
            {
                page.Appearing -= PageOnAppearing;
                page.Disappearing -= Page_Disappearing;
                if (page.Parent != null)
                {
                    page.Parent.ChildRemoved -= ParentOnChildRemoved;
                }
            }
            
            // Restores the window to the snapshot taken at attach.
            Reset();
        }

        /// <summary>
        /// Runs an action once, when a given view is attached to a window. It removes itself after
        /// the first attach or detach of that view.
        /// </summary>
        internal class ContainerAttachCallback : Java.Lang.Object, Android.Views.View.IOnAttachStateChangeListener
        {
            System.Action _attached;
            Android.Views.View _target;

            internal ContainerAttachCallback(System.Action attached, Android.Views.View target)
            {
                _attached = attached;
                _target = target;
            }

            public void OnViewAttachedToWindow(Android.Views.View attachedView)
            {
                // Callbacks for any view other than the target are ignored.
                if (_target == attachedView)
                {
                    _attached?.Invoke();
                    _target.RemoveOnAttachStateChangeListener(this);
                }
            }

            public void OnViewDetachedFromWindow(Android.Views.View detachedView)
            {
                if (_target == detachedView)
                {
                    _target.RemoveOnAttachStateChangeListener(this);
                }
            }
        }
    }
}
