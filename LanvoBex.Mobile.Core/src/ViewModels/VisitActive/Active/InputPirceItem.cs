/*
 * A price input row that keeps the typed text and its parsed number in step. Empty or unparseable
 * input clears both. Input with three or more decimals is rewritten rounded to three places, while
 * DoubleVolume keeps the full parsed value.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Template.KeyAccount;
using LanvoBex.Mobile.Data.Enums;
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    /// <summary>
    /// xxx01.001 这种格式
    /// </summary>
    public class InputPirceItem : InputItem
    {
        /// <summary>
        /// Regex.IsMatch finds this anywhere in the text, so any dot followed by at least three
        /// digits counts.
        /// </summary>
        private const string NumberRegexPattern = @"\d*\.\d\d\d+";
        private const string SaleVolumeFormat = "#0.###";
        public InputPirceItem(string tip, string unitText, TerminalActiveType type)
            : base(tip, unitText, type)
        {
        }
        string _inputText;
        public override string InputText
        {
            get => _inputText;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _inputText = null;
                    DoubleVolume = null;
                    RaisePropertyChanged(nameof(InputText));
                    return;
                }

                if (double.TryParse(value, out var tempDbValue) == false)
                {
                    _inputText = null;
                    DoubleVolume = null;
                    RaisePropertyChanged(nameof(InputText));
                    return;
                }

                // For example, "12.34567" parses to 12.34567, matches, shows as "12.346" and
                // leaves DoubleVolume at 12.34567; "12.5" is kept as typed.
                if (Regex.IsMatch(value, NumberRegexPattern))
                {
                    _inputText = tempDbValue.ToString(SaleVolumeFormat);
                }
                else
                {
                    _inputText = value;
                }

                DoubleVolume = tempDbValue;
                RaisePropertyChanged(nameof(InputText));
            }
        }
    }
}
