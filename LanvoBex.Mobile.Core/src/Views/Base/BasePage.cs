/*
 * Gives app pages a shared layout setup and a create and destroy lifecycle, driven by events from
 * whatever element the page is attached to. When the page gets a parent, it subscribes to that
 * parent's ChildAdded and ChildRemoved events. When the parent reports this page added, the bound
 * create command runs and a ViewModelBase context is told the page was created. When the parent
 * reports this page removed, the page unsubscribes, runs the destroy command, notifies and
 * disposes its binding context, then raises PageDestroyed. The Shell tab bar's visibility follows
 * ShowShellTabBar.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Logging;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    public class BasePage : ContentPage
    {       
        public static readonly BindableProperty OnPageCreateCommandProperty
           = BindableProperty.Create(nameof(OnPageCreateCommand), typeof(ICommand), typeof(BasePage), null, BindingMode.OneWay);
        public ICommand OnPageCreateCommand
        {
            get => (ICommand)GetValue(OnPageCreateCommandProperty);
            set => SetValue(OnPageCreateCommandProperty, value);
        }

        public static readonly BindableProperty OnPageCreateCommandParameterProperty
            = BindableProperty.Create(nameof(OnPageCreateCommandParameter), typeof(object), typeof(BasePage), null, BindingMode.OneWay);
        public object OnPageCreateCommandParameter
        {
            get => GetValue(OnPageCreateCommandParameterProperty);
            set => SetValue(OnPageCreateCommandParameterProperty, value);
        }       

        public static readonly BindableProperty OnPageDestroyCommandProperty
          = BindableProperty.Create("OnPageDestroyCommand", typeof(ICommand), typeof(BasePage), null, BindingMode.OneWay);
        public ICommand OnPageDestroyCommand
        {
            get => (ICommand)GetValue(OnPageDestroyCommandProperty);
            set => SetValue(OnPageDestroyCommandProperty, value);
        }

        /// <summary>
        /// Defaults to false, so pages hide the Shell tab bar unless they opt in.
        /// </summary>
        public static readonly BindableProperty ShowShellTabBarProperty =
            BindableProperty.Create(nameof(ShowShellTabBar), typeof(bool), typeof(BasePage), false, BindingMode.OneWay, propertyChanged: BindablePropertyChanged);
        public bool ShowShellTabBar
        {
            get => (bool)GetValue(ShowShellTabBarProperty);
            set => SetValue(ShowShellTabBarProperty, value);
        }

         /// <summary>
         /// The old and new values are ignored; ChangeShellTabBar reads the property again, which
         /// already holds the new value.
         /// </summary>
         static void BindablePropertyChanged(BindableObject bindable, object old, object neo)
        {
            BasePage view = (BasePage)bindable;
            view.ChangeShellTabBar();
        }

        protected bool Initialized { get; set; } = false;
        protected IUserDialogs DialogService => UserDialogs.Instance;

        /// <summary>
        /// The constructor applies ShowShellTabBar at once because the change callback never fires
        /// while the default false is unchanged.
        /// </summary>
        public BasePage()
        {
            this.HideNavigationBar();
            NavigationPage.SetHasNavigationBar(this, false);
            this.Effects.Add(new SafeAreaBottomEffect());
            ChangeShellTabBar();
        }

        void ChangeShellTabBar()
        {
            Shell.SetTabBarIsVisible(this, ShowShellTabBar);
        }

        private Element _parent;

        /// <summary>
        /// Runs on every parent change; with a null parent nothing is subscribed, but the page is
        /// still logged.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (this.Parent != null)
            {
                _parent = this.Parent;
                this.Parent.ChildAdded += OnParentChildAdded;
                this.Parent.ChildRemoved += OnParentChildRemoved;
            }
            Logger.Info($"当前页：{this}");
        }

        void OnParentChildRemoved(object sender, ElementEventArgs e)
        {
            if(e.Element==this)
            {
                // The sender is this page, not the parent, so the parent is kept from OnParentSet.
                if (_parent != null)
                {
                    _parent.ChildAdded -= OnParentChildAdded;
                    _parent.ChildRemoved -= OnParentChildRemoved;
                    _parent = null;
                }
                // Unlike the create command, the destroy command always receives null as its
                // parameter.
                if(OnPageDestroyCommand!=null && OnPageDestroyCommand.CanExecute(null))
                {
                    OnPageDestroyCommand?.Execute(null);
                }                
                OnDestroy();
                PageDestroyed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised when the page has been removed from its parent and destroyed.</summary>
        public event EventHandler PageDestroyed;

        protected virtual void OnCreate()
        {
            if (this.BindingContext is ViewModelBase viewModel)
            {
                viewModel.OnPageCreated();
            }
        }

        /// <summary>
        /// The view model gets OnPageDestroy before being disposed, so its cleanup can still use
        /// its own state.
        /// </summary>
        protected virtual void OnDestroy()
        {
            if (this.BindingContext is ViewModelBase viewModel)
            {
                viewModel.OnPageDestroy();
            }
            if (this.BindingContext is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Reacts only when the added element is this page; ChildAdded events for sibling elements
        /// pass through.
        /// </summary>
        void OnParentChildAdded(object sender, ElementEventArgs e)
        {
            if (e.Element == this)
            {
                if(OnPageCreateCommand != null && OnPageCreateCommand.CanExecute(null))
                {
                    // The create command receives OnPageCreateCommandParameter, and OnCreate runs
                    // whether or not the command is set or allowed to run.
                    OnPageCreateCommand?.Execute(OnPageCreateCommandParameter);
                }
                
                OnCreate();
            }
        }
    }

    /// <summary>
    /// ViewModel casts BindingContext: a null context gives null, and a context of another type
    /// throws InvalidCastException.
    /// </summary>
    public abstract class BasePage<TViewModel> : BasePage where TViewModel : ViewModelBase
    {
        public virtual TViewModel ViewModel => (TViewModel)BindingContext;
    }
}
