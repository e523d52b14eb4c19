/*
 * Selectable filter buttons. The base class holds the label and a change-notifying IsSelected flag
 * and routes its command to an abstract handler, while the generic subclass carries a data value
 * and raises ButtonSelected with itself as the argument.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class FilterButtonModel : NotificationObject
    {
        private bool _isSelected;

        public FilterButtonModel(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public ICommand SelectedCommand
        {
            get
            {
                // Each read creates a new Command that calls OnButtonSelected, and the handler
                // shown below does not change IsSelected, leaving that to listeners.
                return new Command(OnButtonSelected);
            }
        }

        protected abstract void OnButtonSelected();
    }

    public class FilterButtonModel<D> : FilterButtonModel
    {

        public FilterButtonModel(string text, D data) : base(text)
        {
            Data = data;
        }

        public D Data { get; }

        public event EventHandler<FilterButtonModel<D>> ButtonSelected;

        protected override void OnButtonSelected()
        {
            // Nothing happens when no handler is attached, and the sender and argument are the
            // same button.
            ButtonSelected?.Invoke(this, this);
        }
    }
}
