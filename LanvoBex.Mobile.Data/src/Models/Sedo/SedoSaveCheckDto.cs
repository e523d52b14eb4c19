/*
 * Shapes for a save check: the request carries bill type, branch, customer type, detail lines and
 * extension data, and the result reports success, a message and a strong-control flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo;

public class SedoSaveCheckResultDto
{
    public bool IsSuccess { get; set; }
    /// <summary>
    /// Newtonsoft.Json reads and writes this as "ErrMsg", so renaming the property does not change
    /// its JSON name.
    /// </summary>
    [JsonProperty("ErrMsg")]
    public string Message { get; set; }
    /// <summary>
    /// 是否强管控
    /// </summary>
    public bool IsStrongControl { get; set; }
}

public class SedoSaveCheckRequestDto
{
    public long BillTypeId { get; set; }
    public long BillTypeSubId { get; set; }
    public long? BranchId { get; set; }
    public long CustTypeId { get; set; }
    /// <summary>
    /// 明细
    /// </summary>
    public List<SeDoDetlDto> SedoDetailList { get; set; }
    /// <summary>
    /// 扩展单据明细
    /// </summary>
    public SedoExtDto SedoExt { get; set; }
}
