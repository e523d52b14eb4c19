/*
 * Lets the user review a captured photo shown with Glide, and reports the choice to the parent
 * through the fragment result API under KeyResult. Close and discard both delete the photo file
 * and send ResultIsCommited as false; close also sets ResultClose. Confirm sends true with the
 * path under ResultPath. After any choice the fragment removes itself, and _isPoped turns later
 * clicks and removals into no-ops. The path comes from saved state or from the arguments set by
 * Create. RequestListener hides the initially visible progress bar once a load succeeds.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using LanvoBex.Mobile.Droid.Extension;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Essentials;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System;
    using global::Android.Views;
    using Bumptech.Glide;
    using Bumptech.Glide.Load.Engine;
    using Bumptech.Glide.Request;
    using Fragment = AndroidX.Fragment.App.Fragment;
    using global::Android.OS;
    using global::Android.Util;
    using System.IO;
    using global::Android.Graphics;
    
    public class PreviewCapturePhotoFragment : Fragment
    {
        /// <summary>
        /// Turns disk caching off and fits each image inside the view while keeping its aspect
        /// ratio.
        /// </summary>
        private static readonly RequestOptions RequestOptions = new RequestOptions()
            .SetDiskCacheStrategy(DiskCacheStrategy.None).FitCenter();

        /// <summary>
        /// The result key and bundle keys the parent reads from the fragment result.
        /// </summary>
        public const string KeyResult = "key_preview_result";
        public const string ResultPath = "result_preview";
        public const string ResultIsCommited = "result_is_commited";
        public const string ResultClose = "result_close";

        private const string ExtraPhotoPath = "extra_photo_path";

        /// <summary>
        /// Set only by PopSelf and never cleared, so a removed fragment ignores every later click.
        /// </summary>
        private bool _isPoped;
        private ImageView _ivphoto;
        private View _buttonClose;
        private View _buttonDestroy;
        private View _buttonCofirm;
        internal ProgressBar _progressBar;

        private string _photoPath;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(LanvoBex.Mobile.Droid.Resource.Layout.fragment_capture_photo, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Saved state comes before arguments, so a path saved by OnSaveInstanceState is the
            // one restored after recreation.
            var args = savedInstanceState ?? Arguments;
            _photoPath = args?.GetString(ExtraPhotoPath);
            _ivphoto = view.FindViewById<ImageView>(Resource.Id.ivphoto);
            _buttonClose = view.FindViewById(Resource.Id.buttonClose);
            _buttonDestroy = view.FindViewById(Resource.Id.buttonDestroy);
            _buttonCofirm = view.FindViewById(Resource.Id.buttonCofirm);
            _progressBar = (ProgressBar)view.FindViewById(Resource.Id.progress_bar);
            _progressBar.Visibility = ViewStates.Visible;

            if (_buttonClose.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams)
            {
                // Pushes the close button below the status bar: the status bar height plus 8dp in
                // pixels. At density 3, the 8dp adds 24 pixels.
                layoutParams.TopMargin = (int) (RendererHelper.GetStatusBarHeight(RequireContext()) + TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, RequireContext().Resources.DisplayMetrics));
                _buttonClose.RequestLayout();
            }
                
            _buttonClose.SetClickListener((v) =>
            {
                if (_isPoped)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(_photoPath))
                {
                    // File.Delete does nothing if the file is already gone, so repeated cleanup is
                    // harmless.
                    File.Delete(_photoPath);
                }
                var bundle = new Bundle();
                bundle.PutBoolean(ResultIsCommited, false);
                bundle.PutBoolean(ResultClose, true);
                ParentFragmentManager?.SetFragmentResult(KeyResult, bundle);
                PopSelf();
            });

            _buttonDestroy.SetClickListener((v) =>
            {
                if (_isPoped)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(_photoPath))
                {
                    File.Delete(_photoPath);
                }
                var bundle = new Bundle();
                bundle.PutBoolean(ResultIsCommited, false);
                ParentFragmentManager?.SetFragmentResult(KeyResult, bundle);
                PopSelf();
            });

            // Confirm leaves the file in place and passes its path on to the parent.
            _buttonCofirm.SetClickListener((v) =>
            {
                if (_isPoped)
                {
                    return;
                }
                var bundle = new Bundle();
                bundle.PutBoolean(ResultIsCommited, true);
                bundle.PutString(ResultPath, _photoPath);
                ParentFragmentManager?.SetFragmentResult(KeyResult, bundle);
                PopSelf();
            });

            ShowPhoto();
        }

        private void ShowPhoto()
        {
            Glide.With(this).AsDrawable().Apply(RequestOptions).Load(_photoPath).Listener(new RequestListener(this)).Into(_ivphoto);
        }

        public void PopSelf()
        {
            if (_isPoped)
            {
                return;
            }
            // CommitAllowingStateLoss lets removal go through even after state has been saved. The
            // flag is set after the commit so any second call returns early.
            ParentFragmentManager?.BeginTransaction()?.Remove(this)?.CommitAllowingStateLoss();
            _isPoped = true;
        }
        
        /// <summary>
        /// The IsAdded check keeps a second call from adding the same instance twice.
        /// </summary>
        public void ShowSelf(FragmentManager fragmentManager, int container, string tag = "preview_capture_photo")
        {
            if (IsAdded)
            {
                return;
            }
            fragmentManager.BeginTransaction().Add(container, this, tag).CommitAllowingStateLoss();
        }
        
        public override void OnSaveInstanceState(Bundle outState)
        {
            // Stores the current path so OnViewCreated can restore it when the fragment is
            // recreated.
            outState.PutString(ExtraPhotoPath, _photoPath);
            base.OnSaveInstanceState(outState);
        }

        public static PreviewCapturePhotoFragment Create(string photoPath = null)
        {
            var args = new Bundle();
            var fragment = new PreviewCapturePhotoFragment();
            args.PutString(ExtraPhotoPath, photoPath);
            fragment.Arguments = args;
            return fragment;
        }

        /// <summary>
        /// Displays the bytes but leaves _photoPath as it was, so the buttons still act on the
        /// stored path.
        /// </summary>
        public void ReloadPhoto(byte[] data)
        {
            if (IsAdded && !IsDetached)
            {
                Glide.With(this).AsDrawable().Apply(RequestOptions).Load(data).Listener(new RequestListener(this)).Into(_ivphoto);
            }
        }

        /// <summary>
        /// Updates the path the buttons use, and reloads the image only while the fragment is
        /// attached.
        /// </summary>
        public void ReloadPhoto(string path)
        {
            _photoPath = path;
            if (IsAdded && !IsDetached)
            {
                ShowPhoto();
            }
        }
    }
    
    public class RequestListener : Java.Lang.Object, IRequestListener
    {
        /// <summary>
        /// A weak reference keeps a pending Glide request from holding the fragment in memory.
        /// </summary>
        private WeakReference<PreviewCapturePhotoFragment> _fragment;

        public RequestListener(PreviewCapturePhotoFragment fragment)
        {
            _fragment = new WeakReference<PreviewCapturePhotoFragment>(fragment);
        }

        public bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, Bumptech.Glide.Request.Target.ITarget p2, bool p3)
        {
            // Returning false lets Glide carry on with its default failure handling; the progress
            // bar stays visible.
            return false;
        }

        public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, Bumptech.Glide.Request.Target.ITarget p2, Bumptech.Glide.Load.DataSource p3, bool p4)
        {
            if (_fragment.TryGetTarget(out var fragment))
            {
                // Depends on _progressBar, which OnViewCreated sets before it starts any load.
                fragment._progressBar.Visibility = ViewStates.Gone;
            }
            return false;
        }
    }
}
