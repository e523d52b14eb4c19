namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Price-approval source for a line; a null instance makes SedoOrderDetailViewModel.PolicyPrice
    /// 0.
    /// </summary>
    public class SedoOrderSearchDetailPriceApprovalDto
    {
        /// <summary>
        /// sedoDetailId
        /// </summary>
        public long SedoDetailId { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string ApprovalSrcType { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal ApprovalSrcPrice { get; set; }
    }
}
