using System.Collections.Generic;
namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// Reply for a payment QR code. TotalFee is a long, so it is a whole-number amount rather than a
/// decimal currency value.
/// </summary>
public class SedoPayQrCodeInfoDto
{
    /// <summary>
    /// 支付金额
    /// </summary>
    public long? TotalFee { get; set; }
    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }
    /// <summary>
    /// 银行支付订单Id
    /// </summary>
    public string BankOutTradeId { get; set; }
    /// <summary>
    /// 支付链接
    /// </summary>
    public string Url { get; set; }
    /// <summary>
    /// 二维码ID
    /// </summary>
    public string CodeId { get; set; }
    /// <summary>
    /// 支付状态:0是未支付，1是已支付，2是已撤销，3超时
    /// </summary>
    public string Code { get; set; } = "0";
    /// <summary>
    /// 描述
    /// </summary>
    public string Message { get; set; }
    /// <summary>
    /// 订单Id
    /// </summary>
    public string OutId { get; set; }
    /// <summary>
    /// 订单编号
    /// </summary>
    public List<string> BillNos { get; set; }
    /// <summary>
    /// 过期时间
    /// </summary>
    public int ExpiresIn { get; internal set; }
}
