/*
 * Works out delivery-order subtype ids from the inherited BillType code and tracks which original
 * delivery order a return bill is linked to. The constructor resolves the delivery-order service
 * once for subclasses. When the bill type changes, OnBillType drops any picked original order and
 * its bill number, then refreshes the two enablement flags so the view re-reads them.
 */
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public abstract class BaseCreateSedoViewModel : CreateViewModel
    {
        protected BaseCreateSedoViewModel(bool isLocal) : base(isLocal)
        {
            _sedoOrderService = GetService<ISedoOrderService>();
        }


        /// <summary>
        /// 是否可以关联订单表头
        /// </summary>
        public bool IsRelateSaleOrderEnabled => true;

        /// <summary>
        /// 是否可以关联原发货单
        /// </summary>
        public bool IsRelateRturnSedoEnabled => IsReturnBillType;


        /// <summary>
        /// Id of the original delivery order picked for a return bill; null means none is picked,
        /// and it is reset to null whenever the bill type changes.
        /// </summary>
        public long? PickSedoId { get; set; }
        internal ISedoOrderService _sedoOrderService;

        private string _returnBillNo;
        public string ReturnBillNo
        {
            get { return _returnBillNo; }
            set { SetProperty(ref _returnBillNo, value); }
        }

        /// <summary>
        /// 这个id指的是发货单的单据类型
        /// </summary>
        public SedoBillTypeSubId BillTypeSubId
        {
            get
            {
                // Example: BillType "114" gives 赠回发货单. Any code other than the four listed,
                // including null, falls back to 销售发货单.
                switch (BillType)
                {
                    // 发货
                    case "101":
                        return SedoBillTypeSubId.销售发货单;
                    // 赠送
                    case "113":
                        return SedoBillTypeSubId.赠送发货单;
                    // 退货
                    case "102":
                        return SedoBillTypeSubId.销售退货单;
                    // 赠回
                    case "114":
                        return SedoBillTypeSubId.赠回发货单;
                    default:
                        return SedoBillTypeSubId.销售发货单;
                }
            }
        }


        /// <summary>
        /// 这个id指的是选择原发货单的单据类型
        /// </summary>
        public SedoBillTypeSubId PickReturnSedoBillTypeSubId
        {
            get
            {
                // Gives the subtype of the original order a return may be linked to. "102" links
                // to 销售发货单 and "114" to 赠送发货单. Every other code falls back to 销售发货单.
                switch (BillType)
                {
                    // 退货
                    case "102":
                        return SedoBillTypeSubId.销售发货单;
                    // 赠回
                    case "114":
                        return SedoBillTypeSubId.赠送发货单;
                    default:
                        return SedoBillTypeSubId.销售发货单;
                }
            }
        }

        protected override void OnBillType()
        {
            base.OnBillType();
            // Clearing the id and bill number here keeps an order picked under the previous bill
            // type from staying linked after the type changes.
            PickSedoId = null;
            ReturnBillNo = null;

            // Both flags are computed properties with no setter to raise their own change, so the
            // view only re-reads them through this explicit notification.
            RaisePropertyChanged(nameof(IsRelateRturnSedoEnabled), nameof(IsRelateSaleOrderEnabled));
        }
    }
}
