/*
 * A numeric-keyboard input row of a form list, holding a prompt, a unit label, the entered text
 * and the TerminalActiveType it answers for. IsMatch lets a caller pick the row that belongs to a
 * code string.
 */
using LanvoBex.Mobile.Core.Template.KeyAccount;
using LanvoBex.Mobile.Data.Enums;
using System;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class InputItem : ViewModelBase, ITerminalActiveItem
    {
        public Xamarin.Forms.Keyboard Keyboard { get; set; } = Xamarin.Forms.Keyboard.Numeric;

        string _inputText;
        TerminalActiveType _activeType;
        internal InputItem(string tip, string unitText, TerminalActiveType activeType)
        {
            Tip = tip;
            UnitText = unitText;
            _activeType = activeType;
        }

        public string Tip { get; }

        public string UnitText { get; }

        public virtual string InputText
        {
            get => _inputText;
            set => SetProperty(ref _inputText, value);
        }

        public ITerminalItemType ItemType => ITerminalItemType.InputItem;

        public double? DoubleVolume { get; internal set; }

        /// <summary>
        /// Writes through the virtual InputText setter, so a subclass's parsing also applies. A
        /// null value clears the text.
        /// </summary>
        public virtual void SetDoubleValue(double? value)
        {
            InputText = value.HasValue ? value.ToString() : null;
        }

        public bool IsMatch(string code)
        {
            // A code that is neither an enum name nor a number gives false instead of throwing.
            if (Enum.TryParse<TerminalActiveType>(code, out var result) == false)
            {
                return false;
            }
            return result == _activeType;
        }
    }
}
