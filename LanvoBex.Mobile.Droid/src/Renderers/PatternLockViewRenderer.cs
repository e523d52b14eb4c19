/*
 * Renders the Forms PatternLockView on Android by inflating a layout that holds a GestureLockView,
 * a PreGestureLockView preview and a TextView. The renderer registers itself as the element's
 * PatterLockNative so shared code can call Reset. Changes to the preview text, text color and
 * Config are pushed to the native views. PatternLockListener receives the gesture callbacks. It
 * turns the library's digit-string password into row/column points for DrawingChanged, and on
 * completion either shows the error state and resets after ErrorDuration or resets at once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Miterel.Library;
using Com.Miterel.Library.Listener;
using Com.Miterel.Library.Painter;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Forms.Platform.Android;
using Java.Lang;

[assembly: Xamarin.Forms.ExportRenderer(typeof(PatternLockView), typeof(LanvoBex.Mobile.Droid.Renderers.PatternLockViewRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    public class PatternLockViewRenderer : ViewRenderer<PatternLockView, ViewGroup>, IPatterLockNative
    {
        /// <summary>
        /// Internal so PatternLockListener can show the error status and post the delayed reset on
        /// it.
        /// </summary>
        internal GestureLockView _lockView;
        internal PreGestureLockView _lockPreview;
        private TextView _tvPreview;

        protected override void OnElementChanged(ElementChangedEventArgs<PatternLockView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Views are inflated and wired only when no native control exists yet.
                if (Control == null)
                {
                    SetNativeControl(CreateNativeControl());
                    InitView();
                    e.NewElement.PatterLockNative = this;
                }
            }

            if (e.OldElement != null)
            {
                // Detaching the old element stops it from calling Reset on this renderer.
                e.OldElement.PatterLockNative = null;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Each handled property returns early, so one change triggers at most one update.
            if (e.PropertyName == PatternLockView.PreviewTextProperty.PropertyName)
            {
                ChangePreviewText();
                return;
            }

            if (e.PropertyName == PatternLockView.ConfigProperty.PropertyName)
            {
                SetupWithConfig();
                return;
            }
            
            if (e.PropertyName == PatternLockView.PreviewTextColorProperty.PropertyName)
            {
                ChangePreviewTextColor();
            }
        }

        private void InitView()
        {
            // Detaches the listener from any lock view found earlier, before the views are looked
            // up again.
            _lockView?.SetGestureLockListener(null);
            _lockPreview = Control?.FindViewById<PreGestureLockView>(Resource.Id.pre_lock_view);
            _tvPreview = Control?.FindViewById<TextView>(Resource.Id.tv_preview);
            _lockView = Control?.FindViewById<GestureLockView>(Resource.Id.lock_view);
            if (Element != null)
            {
                _lockView?.SetPainter(new PatterLockPainter(Element));
                // The preview painter gets the radius from ConvertToPixel(Context, 2) instead of
                // Config.CircleRadius.
                _lockPreview?.SetPainter(new PatterLockPainter(Element, RendererHelper.ConvertToPixel(Context, 2)));
                _lockView?.SetGestureLockListener(new PatternLockListener(this));
                // The preview is bound only here; later Config changes only toggle its visibility
                // in SetupWithConfig.
                if (Element.Config?.IsPreviewVisible ?? false)
                {
                    _lockView?.BindPreviewView(_lockPreview);
                }
                SetupWithConfig();
                ChangePreviewText();
                ChangePreviewTextColor();
            }
        }

        public override Xamarin.Forms.SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            return base.GetDesiredSize(widthConstraint, heightConstraint);
        }

        private void SetupWithConfig()
        {
            if (Element?.Config == null) return;
            if (_tvPreview != null)
            {
                _tvPreview.Visibility = Element.Config.IsPreviewVisible ? ViewStates.Visible : ViewStates.Gone;
            }
            if (_lockPreview != null)
            {
                // The Forms color is converted to an Android color and cast to its ARGB int.
                _lockPreview.SetNormalColor((int) Element.Config.CircleColor.ToAndroid());
                _lockPreview.Visibility = Element.Config.IsPreviewVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void ChangePreviewText()
        {
            if (Element == null) return;
            if (_tvPreview != null)
            {
                _tvPreview.Text = Element.PreviewText;
            }
        }
        
        private void ChangePreviewTextColor()
        {
            if (Element == null) return;
            if (_tvPreview != null)
            {
                _tvPreview.SetTextColor(Element.PreviewTextColor.ToAndroid());
            }
        }

        protected override ViewGroup CreateNativeControl()
        {
            // Inflated with attachToRoot false; SetNativeControl adds it to the renderer.
            return (ViewGroup) LayoutInflater.From(Context)?.Inflate(Resource.Layout.pattern_lock_view, this, false);
        }

        /// <summary>
        /// Called by the listener and through PatterLockNative; the preview is cleared only when
        /// Config shows it.
        /// </summary>
        public void Reset()
        {
            if (Element == null) return;
            _lockView?.ClearView();
            if (Element.Config?.IsPreviewVisible ?? false)
            {
                _lockPreview?.ClearView();
            }
        }
    }

    internal class PatternLockListener : Java.Lang.Object, IOnGestureLockListener
    {
        /// <summary>
        /// A weak reference, so the native listener does not keep the renderer alive.
        /// </summary>
        private WeakReference<PatternLockViewRenderer> _lockViewReference;
        internal PatternLockListener(PatternLockViewRenderer renderer)
        {
            _lockViewReference = new WeakReference<PatternLockViewRenderer>(renderer);
        }

        /// <summary>
        /// Maps a dot index 0–8 to {row, column} on a 3x3 grid in row-major order, e.g. index 5
        /// gives {1, 2}.
        /// </summary>
        private static readonly int[][] Matrix33 = new[]
        {
            new [] {0, 0},
            new [] {0, 1},
            new [] {0, 2},
            new [] {1, 0},
            new [] {1, 1},
            new [] {1, 2},
            new [] {2, 0},
            new [] {2, 1},
            new [] {2, 2}
        };

        /// <summary>
        /// IsError is read before DrawingCompleted is raised; when it is true the error colors stay
        /// on screen until the delayed Reset.
        /// </summary>
        public void OnComplete(string password)
        {
            if (!_lockViewReference.TryGetTarget(out var lockView) || lockView.Element == null) return;
            if (lockView.Element?.IsError ?? false)
            {
                lockView._lockView?.ShowErrorStatus();
                lockView.Element.InvokeDrawingCompleted();
                // Falls back to one second when Config or ErrorDuration is unavailable.
                TimeSpan duration = lockView.Element.Config?.ErrorDuration ?? TimeSpan.FromSeconds(1);
                // Posted on the lock view's message queue, so Reset runs on the UI thread after
                // the delay in milliseconds.
                lockView._lockView?.PostDelayed(() => { lockView.Reset(); }, (long) duration.TotalMilliseconds);
            }
            else
            {
                lockView.Element?.InvokeDrawingCompleted();
                lockView.Reset();
            }
        }

        public void OnProgress(string password)
        {
            if (!_lockViewReference.TryGetTarget(out var lockView)) return;
            lockView.Element?.InvokeDrawingChanged(ConvertPasswordToPoints(password));
        }

        public void OnStarted()
        {
        }

        /// <summary>
        /// Example: "158" gives indexes 1, 5, 8, which become (row 0, column 1), (row 1, column 2),
        /// (row 2, column 2), each with an empty id.
        /// </summary>
        private System.Collections.Generic.List<LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point> ConvertPasswordToPoints(string password)
        {
            return SplitPasswordToPointIndex(password).Select(point =>
                {
                    var m = Matrix33[point];
                    return new LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point(id: "", column: m[1], row: m[0]);
                })
                .ToList();
        }

        private System.Collections.Generic.List<int> SplitPasswordToPointIndex(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return new System.Collections.Generic.List<int>();
            }

            // Each character minus '0' gives its index; a character outside '0'–'8' gives an index
            // that makes Matrix33 throw IndexOutOfRangeException.
            return password.Select(word => word - '0').ToList();
        }
    }
}
