using System.Collections.Generic;
namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// Request for a payment QR code. One code can cover several orders through BillNos. TotalFee is a
/// long and has no fractional part.
/// </summary>
public class SedoPayQrCodeRequestDto
{
    /// <summary>
    /// 订单编号
    /// </summary>
    public List<string> BillNos { get; set; }
    /// <summary>
    /// 支付金额
    /// </summary>
    public long TotalFee { get; set; }
    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }
}
