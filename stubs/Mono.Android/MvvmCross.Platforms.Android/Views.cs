// Stand-in for MvvmCross.Platforms.Android's views: a fragment that carries a view model and a binding context
// (whose DataContext is the view model), so the layouts it inflates and the binding sets it makes bind to it.
using System;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    public class MvxFragment : AndroidX.Fragment.App.Fragment, IMvxAndroidBindingContextOwner
    {
        private IMvxBindingContext _bindingContext;
        private object _viewModel;

        public MvxFragment()
        {
        }

        protected MvxFragment(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>A new context starts out bound to the view model.</summary>
        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set
            {
                _bindingContext = value;
                if (value != null && value.DataContext == null) value.DataContext = _viewModel;
            }
        }

        public object DataContext
        {
            get => _bindingContext?.DataContext ?? _viewModel;
            set
            {
                _viewModel = value;
                if (_bindingContext != null) _bindingContext.DataContext = value;
            }
        }

        public object ViewModel
        {
            get => _viewModel;
            set => DataContext = value;
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class
    {
        public MvxFragment()
        {
        }

        protected MvxFragment(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    public static class MvxFragmentExtensions
    {
        /// <summary>Gives the fragment a binding context (on its activity, bound to its view model) if it has none.</summary>
        public static void EnsureBindingContextIsSet(this MvxFragment fragment)
        {
            if (fragment.BindingContext != null) return;
            var context = (global::Android.Content.Context)fragment.Activity;
            fragment.BindingContext = new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(global::Android.Views.LayoutInflater.From(context)), fragment.ViewModel);
        }
    }
}
