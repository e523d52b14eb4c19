/*
 * Extends OperateResult with a list of bill numbers named ExcBillNos.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Shared;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models;

public class OrderOperateResult : OperateResult
{
    public List<string> ExcBillNos { get; set; }
}
