/*
 * Hosts the product list as an AndroidX fragment inside a Xamarin.Forms page. When a Forms element
 * attaches, a ProductContentFragment bound to the element's view model is added into the view with
 * id productFragment. The fragment is removed when the element detaches or on logout. Unlike the
 * customer list renderer, the container id is one fixed resource.
 */
using Android.Content;
using AndroidX.Fragment.App;
using LanvoBex.Mobile.Droid.Views;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using System;

namespace LanvoBex.Mobile.Droid.Renderers.Product
{
    public class ProductContentRenderer : BaseContentRenderer
    {
        public ProductContentRenderer(Context context) : base(context)
        {
            // Logout handling is wired only if a token exists when the renderer is created, and
            // the handler detaches itself after the first logout.
            if (AuthorizationServices.HadToken)
            {
                EventBus.Current.LogStatusOut += Onlogout;
            }
        }

        void Onlogout(object sender, EventArgs e)
        {
            RemoveFragment(FragmentManager);
            EventBus.Current.LogStatusOut -= Onlogout;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            var fragmentManager = FragmentManager;

            if (fragmentManager is null)
                return;

            if (e.NewElement != null)
            {
                // A binding context that is not a ProductListBaseViewModel reaches the fragment as
                // null. CommitAllowingStateLoss allows the add even after state has been saved.
                fragmentManager
                    .BeginTransaction().Add(Resource.Id.productFragment, new ProductContentFragment(Element?.BindingContext as ProductListBaseViewModel))
                    .CommitAllowingStateLoss();
            }
            else
            {
                if (_isDisposed)
                    return;
                RemoveFragment(fragmentManager);
            }
        }

        void RemoveFragment(AndroidX.Fragment.App.FragmentManager fragmentManager)
        {
            if (_isDisposed)
                return;
            if (fragmentManager == null)
                return;
            // Removes whichever fragment currently occupies the productFragment container.
            var fragment = fragmentManager.FindFragmentById(Resource.Id.productFragment);
            if (fragment != null)
            {
                fragmentManager.BeginTransaction().Remove(fragment).CommitAllowingStateLoss();
            }
        }
    }
}
