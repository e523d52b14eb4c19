/*
 * Holds a tappable button's label, icon and optional flag icon, a switchable flag visibility, and
 * a command whose click raises ButtonClicked; the generic form also keeps a parent reference.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerDetailButtonModel : ViewModelBase
    {
        private bool _isFlagIconVisible;
        public CustomerDetailButtonModel(string text, ImageSource iconSource, ImageSource flagIconSource = null)
        {
            Text = text;
            IconSource = iconSource;
            FlagIconSource = flagIconSource;
        }
        public ImageSource IconSource { get;}
        public String Text { get; }
        public ImageSource FlagIconSource { get; }

        public bool IsFlagIconVisible
        {
            get { return _isFlagIconVisible; }
            set { SetProperty(ref _isFlagIconVisible, value); }
        }
        public ICommand ItemClickCommand
        {
            get
            {
                // A new Command is built on every read, but each one still calls OnItemClick.
                return new Command(() => { OnItemClick(); });
            }
        }

        public virtual void OnItemClick()
        {
            // With no handlers attached, a click does nothing.
            ButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A plain delegate field rather than an event, so outside code can replace or clear all
        /// handlers by assignment.
        /// </summary>
        public EventHandler<EventArgs> ButtonClicked;
    }

    public class CustomerDetailButtonModel<Parent> : CustomerDetailButtonModel
    {
        public CustomerDetailButtonModel( Parent parent, string text, ImageSource iconSource, ImageSource flagIconSource = null) : base(text, iconSource, flagIconSource)
        {
            ParentViewModel = parent;
        }

        public Parent ParentViewModel { get; }

        public override void OnItemClick()
        {
            // Clicks still raise ButtonClicked with this instance as sender.
            base.OnItemClick();
        }
    }
}
