// Stand-in for MvvmCross.Forms: pages whose BindingContext is their view model, and the presentation
// attributes that tell the navigation service how to show a page.
using System;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxPagePresentationAttribute : Attribute
    {
        public bool Animated { get; set; } = true;
        public bool WrapInNavigationPage { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MvxContentPagePresentationAttribute : MvxPagePresentationAttribute
    {
        /// <summary>The page replaces the navigation stack instead of going on top of it.</summary>
        public bool NoHistory { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MvxModalPresentationAttribute : MvxPagePresentationAttribute
    {
    }
}

namespace MvvmCross.Forms.Views
{
    public class MvxContentPage : ContentPage
    {
        public IMvxViewModel ViewModel
        {
            get => BindingContext as IMvxViewModel;
            set => BindingContext = value;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel?.ViewAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel?.ViewDisappearing();
        }
    }

    public class MvxContentPage<TViewModel> : MvxContentPage where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => BindingContext as TViewModel;
            set => BindingContext = value;
        }
    }
}
