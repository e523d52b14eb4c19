/*
 * An input item that parses the typed sale volume, shortens text with two or more decimals to two
 * places, and stores the full parsed number in DoubleVolume. Every path through the setter raises
 * a change notification for InputText.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Template.KeyAccount;
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    /// <summary>
    /// xxx01.01 这种格式
    /// </summary>
    public class InputSaleVolumeItem : InputItem
    {
        /// <summary>
        /// The match is unanchored, so it can succeed anywhere in the text; "1.5" fails because it
        /// needs two digits after the point.
        /// </summary>
        private const string NumberRegexPattern = @"\d*\.\d\d+";
        /// <summary>
        /// Drops trailing zeros, so "0.50" is shown as "0.5".
        /// </summary>
        private const string SaleVolumeFormat = "#0.##";
        public InputSaleVolumeItem(string tip, string unitText, TerminalActiveType type)
            : base(tip, unitText, type)
        {
        }
        string _inputText;
        public override string InputText
        {
            get => _inputText;
            set
            {
                // Empty or unparsable input clears both the text and DoubleVolume.
                if(string.IsNullOrEmpty(value))
                {
                    _inputText = null;
                    DoubleVolume = null;
                    RaisePropertyChanged(nameof(InputText));
                    return;
                }

                if(double.TryParse(value,out var tempDbValue) == false)
                {
                    _inputText = null;
                    DoubleVolume = null;
                    RaisePropertyChanged(nameof(InputText));
                    return;
                }

                // Only text with at least two decimal places is reformatted, e.g. "3.456" becomes
                // "3.45". DoubleVolume keeps the full parsed value 3.456.
                if(Regex.IsMatch(value, NumberRegexPattern))
                {
                    // Flooring rounds toward negative infinity, so "-3.456" becomes "-3.46"; the
                    // double value is used only when decimal parsing fails.
                    _inputText = decimal.TryParse(value, out var tempDecValue)
                        ? (Math.Floor(tempDecValue * 100) / 100).ToString(SaleVolumeFormat)
                        : (Math.Floor(tempDbValue * 100) / 100).ToString(SaleVolumeFormat);
                }
                else
                {
                    // Text with fewer than two decimals, such as "1.5", is kept exactly as typed.
                    _inputText = value;
                }

                DoubleVolume = tempDbValue;
                RaisePropertyChanged(nameof(InputText));
            }
        }
    }
}
