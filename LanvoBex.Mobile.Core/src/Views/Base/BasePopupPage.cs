/*
 * Lets popup pages run bound commands when they are added to or removed from their parent, using
 * the same parent-event approach as BasePage but without view-model notification or disposal. Each
 * time a parent is set, the page drops any earlier subscription, then listens to the new parent's
 * ChildAdded and ChildRemoved events. Both commands are run with a null parameter and only when
 * CanExecute allows it.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    public class BasePopupPage : PopupPage
    {

        public static readonly BindableProperty OnPageCreateCommandProperty
            = BindableProperty.Create(nameof(OnPageCreateCommand), typeof(ICommand), typeof(BasePopupPage), null, BindingMode.OneWay);

        public ICommand OnPageCreateCommand
        {
            get => (ICommand)GetValue(OnPageCreateCommandProperty);
            set => SetValue(OnPageCreateCommandProperty, value);
        }

        public static readonly BindableProperty OnPageDestroyCommandProperty
          = BindableProperty.Create("OnPageDestroyCommand", typeof(ICommand), typeof(BasePopupPage), null, BindingMode.OneWay);

        public ICommand OnPageDestroyCommand
        {
            get => (ICommand)GetValue(OnPageDestroyCommandProperty);
            set => SetValue(OnPageDestroyCommandProperty, value);
        }

        /// <summary>
        /// Holds the parent whose events are subscribed, so the handlers can be removed from that
        /// same element later, even after Parent has changed.
        /// </summary>
        Element _subscribedParent;

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (this.Parent != null)
            {
                // Dropping the old subscription first stops a re-parented popup from leaving
                // handlers on an earlier parent or from receiving the same event twice.
                UnsubscribeFromParent();
                _subscribedParent = this.Parent;
                this.Parent.ChildAdded += OnParentChildAdded;
                this.Parent.ChildRemoved += OnParentChildRemoved;
            }
        }

        void OnParentChildRemoved(object sender, ElementEventArgs e)
        {
            // The destroy command runs before unsubscribing, and unsubscribing still happens when
            // the command is missing or cannot run.
            if (e.Element == this && OnPageDestroyCommand != null && OnPageDestroyCommand.CanExecute(null))
            {
                OnPageDestroyCommand?.Execute(null);
            }

            if (e.Element == this)
            {
                UnsubscribeFromParent();
            }
        }

        private void UnsubscribeFromParent()
        {
            if (_subscribedParent != null)
            {
                _subscribedParent.ChildAdded -= OnParentChildAdded;
                _subscribedParent.ChildRemoved -= OnParentChildRemoved;
                _subscribedParent = null;
            }
        }

        void OnParentChildAdded(object sender, ElementEventArgs e)
        {
            if (e.Element == this && OnPageCreateCommand != null && OnPageCreateCommand.CanExecute(null))
            {
                OnPageCreateCommand?.Execute(null);
            }
        }
    }
}
