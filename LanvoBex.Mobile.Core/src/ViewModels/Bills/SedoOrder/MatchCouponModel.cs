/*
 * Wraps one matched coupon for display. The dto is fixed at construction, and IsChoose is the only
 * mutable state and raises change notifications. The other properties format the dto's end date,
 * type and threshold as text.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class MatchCouponModel : ObservableObject
    {
        public MatchCouponDto Dto { get; }
        
        private bool _isChoose;

        public MatchCouponModel(MatchCouponDto dto)
        {
            Dto = dto;
        }

        public bool IsChoose
        {
            get => _isChoose;
            set => SetProperty(ref _isChoose, value);
        }

        public string EffectiveDateFmt => $"有限期至{Dto.EffectiveEndTime:yyyy/MM/dd}";

        /// <summary>
        /// A coupon type not listed here shows as an empty string.
        /// </summary>
        public string TypeName => Dto.Type switch
        {
            CouponTypeEnum.SalesMarketingSupport => "业务员赠券",
            CouponTypeEnum.RegisterSupport => "注册赠券",
            CouponTypeEnum.StoreChargeCoupons => "费用到店赠券",
            CouponTypeEnum.AllStoreCoupons => "全场赠券",
            CouponTypeEnum.SpecifiedCustomerCoupons => "指定客户赠券",
            _ => ""
        };

        /// <summary>
        /// A threshold of 0 or below shows the no-threshold text; a threshold above 0 is formatted
        /// by SystemParamHelper.
        /// </summary>
        public string ThresholdDesc => Dto.ThresholdAmount > 0 ? $"满{Constants.RMB}{SystemParamHelper.Instance.ConvertToString(Dto.ThresholdAmount)}元可用" : "无门槛";

        /// <summary>
        /// This flips only this coupon's flag; ChooseList changes only when ConfirmChoose runs.
        /// </summary>
        public ICommand SwitchChooseCommand => new Command(() =>
        {
            IsChoose = !IsChoose;
        });
    }
}
