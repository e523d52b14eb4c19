/*
 * Holds one customer's ROI summary figures for binding and reloads them whenever a different mode
 * is chosen. SwitchModeCommand is the only path that fetches data. It ignores a repeat of the
 * current mode, stores the new mode, raises ModeChanged, queries the API and copies the four
 * returned amounts into the numeric properties. Each numeric setter also raises change
 * notifications for the formatted text properties that read it. CustomerId must be set before the
 * command runs, because the query is built from it.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Acr.UserDialogs;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerRoiSummaryViewModel : NotificationObject
    {
        #region Data

        /// <summary>
        /// One API client is shared by every instance; it is obtained when the type is first used.
        /// </summary>
        static readonly ICustomerApi _api = RequestApiManager.Current.GetApiClient<ICustomerApi>();

        internal long CustomerId { get; set; }

        string _mode;
        public string Mode
        {
            get => _mode;
            set => SetProperty(ref _mode, value);
        }

        bool _isVisible;
        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        decimal _value = decimal.Zero;
        public decimal Value
        {
            get => _value;
            set
            {
                // DisplayValue is computed from Value, so it is re-raised after every assignment
                // to keep bindings to the text in step.
                SetProperty(ref _value, value);
                RaisePropertyChanged(nameof(DisplayValue));
            }
        }
        /// <summary>
        /// Non-positive ROI shows "无产出" when there was cost, else "0"; for example Value 0 with
        /// CostAmount 5 gives "无产出", and Value 1.23456 gives "1.2346", because "0.####" keeps at
        /// most four decimals and drops trailing zeros.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                if (Value <= decimal.Zero)
                {
                    if (this.CostAmount > decimal.Zero) return "无产出";
                    return "0";
                }
                else
                    return Value.ToString("0.####");
            }
        }

        public event EventHandler ModeChanged;

        decimal _costAmount = decimal.Zero;
        public decimal CostAmount

        {
            get => _costAmount;
            set
            {
                SetProperty(ref _costAmount, value);

                // All three texts are re-raised, because AvgValueText is decided by CostAmount and
                // not only by AvgValue.
                RaisePropertyChanged(nameof(CostAmountText), nameof(SaleAmountText), nameof(AvgValueText));
            }
        }

        public string CostAmountText
        {
            get
            {
                // Only an exact zero shows "--"; negative amounts are still formatted with the
                // currency sign.
                if (CostAmount == decimal.Zero)
                    return "--";
                else
                    return $"¥ {CostAmount:0.####}";
            }
        }

        decimal _saleAmount = decimal.Zero;
        public decimal SaleAmount
        {
            get => _saleAmount;
            set
            {
                SetProperty(ref _saleAmount, value);

                RaisePropertyChanged(nameof(CostAmountText), nameof(SaleAmountText), nameof(AvgValueText));
            }
        }

        public string SaleAmountText
        {
            get
            {
                if (SaleAmount == decimal.Zero)
                    return "--";
                else
                    return $"¥ {SaleAmount:0.####}";
            }
        }

        decimal _avgValue = decimal.Zero;
        public decimal AvgValue
        {
            get => _avgValue;
            set
            {
                SetProperty(ref _avgValue, value);
                RaisePropertyChanged(nameof(CostAmountText), nameof(SaleAmountText), nameof(AvgValueText));
            }
        }
        public string AvgValueText
        {
            get
            {
                // Zero cost shows "--" even when AvgValue is non-zero, since the average is taken
                // as meaningless without cost.
                if (CostAmount == decimal.Zero)
                    return "--";
                else
                    return $"{AvgValue:0.####}";
            }
        }

        ICommand _switchModeCommand;
        /// <summary>
        /// The command is created on first access and cached, so every binding shares one instance.
        /// </summary>
        public ICommand SwitchModeCommand => _switchModeCommand ??= new AsyncCommand<string>(async (args) =>
        {
            // Choosing the current mode again sends no request; Mode starts as null, so the first
            // non-null choice always loads.
            if (string.Equals(Mode, args))
                return;

            Mode = args;
            ModeChanged?.Invoke(this, EventArgs.Empty);

            // Ids of 2000000000 or more are sent as StandardShopId with CustId 0, smaller ids as
            // CustId with StandardShopId 0; for example 123 gives CustId 123, StandardShopId 0.
            // RangeType is 1 for "month", 12 for "year" and 0 for any other mode.
            var param = new CustomerRoiQueryDto()
            {
                CustId = CustomerId >= 2000000000L ? 0 : CustomerId,
                StandardShopId = CustomerId < 2000000000L ? 0L : CustomerId,
                RangeType = Mode switch
                {
                    "month" => 1,
                    "year" => 12,
                    _ => 0
                }
            };

            try
            {
                var response = ApiResponseHelper.HandleResponse(await _api.GetCustomerRoiSummaryAsync(param));

                // A null result from the helper leaves the figures from the previous mode on
                // screen.
                if (response == null)
                    return;

                // CostAmount is assigned before Value so that the DisplayValue notification raised
                // by Value reads the new cost.
                CostAmount = response.InvestmentFee;
                SaleAmount = response.SaleAmount;
                Value = response.Roi;
                AvgValue = response.RoiAvg;
            }
            catch (Exception ex)
            {
                // Errors are tracked and swallowed; Mode has already changed, while the figures
                // keep their earlier values.
                ex.Track();
            }
        });

        #endregion
    }
}
