/*
 * Hosts the customer list as an AndroidX fragment inside a Xamarin.Forms page. The native control
 * is a FragmentContainerView. When a Forms element attaches, a CpCustomerListFragment bound to its
 * view model is added into that container. The fragment is removed when the element detaches or
 * when a logout event fires. Each renderer instance gets its own container id, so several lists
 * can coexist without FindFragmentById mixing them up.
 */
using Acr.UserDialogs;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Interface;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Droid;
using LanvoBex.Mobile.Droid.Views;
using Microsoft.Extensions.Logging;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using NativeMedia;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using SkiaSharp;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Views.View;
using static LanvoBex.Mobile.Core.ViewModels.Customer.Cp.CpCustomerListViewModel;

[assembly: ExportRenderer(typeof(LanvoBex.Mobile.Core.Views.Customer.Cp.CpCustomerListContent), typeof(LanvoBex.Mobile.Droid.Renderers.Customer.CpCustomerListRenderer))]

namespace LanvoBex.Mobile.Droid.Renderers.Customer
{
    public class CpCustomerListRenderer : BaseContentRenderer
    {
        /// <summary>
        /// The static factor grows with each instance: the first renderer uses the resource id
        /// times 1, the second times 2, and so on. Each instance's fragment transactions therefore
        /// target only its own container.
        /// </summary>
        int viewId = Resource.Id.customerListFragment * viewIdFactor++;

        static int viewIdFactor = 1;

        public CpCustomerListRenderer(Context context) : base(context)
        {
            // The logout handler is attached only when a token exists at construction, so a
            // renderer created while signed out never reacts to logout.
            if (AuthorizationServices.HadToken)
            {
                EventBus.Current.LogStatusOut += Onlogout;
            }
        }

        void Onlogout(object sender, EventArgs e)
        {
            RemoveFragment(FragmentManager);
            // Unsubscribing here means only the first logout is handled.
            EventBus.Current.LogStatusOut -= Onlogout;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);

            var fragmentManager = FragmentManager;

            if (fragmentManager is null)
                return;

            if (e.NewElement != null)
            {
                // The view model is passed with an as-cast, so a binding context of another type
                // hands the fragment null. CommitAllowingStateLoss lets the transaction go through
                // even after the activity has saved its state.
                fragmentManager
                    .BeginTransaction().Add(viewId, new CpCustomerListFragment((Element?.BindingContext as CpCustomerListViewModelX)))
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
            // Finds the fragment through the per-instance id, so only this renderer's fragment is
            // removed.
            var fragment = fragmentManager.FindFragmentById(viewId);
            if (fragment != null)
            {
                fragmentManager.BeginTransaction().Remove(fragment).CommitAllowingStateLoss();
            }
        }

        protected override global::Android.Views.View CreateNativeControl()
        {
            // Id must equal viewId, because the Add and FindFragmentById calls locate the
            // container and the fragment by that id.
            return new global::AndroidX.Fragment.App.FragmentContainerView(Context)
            {
                Id = viewId,
            };
        }
    }
}
