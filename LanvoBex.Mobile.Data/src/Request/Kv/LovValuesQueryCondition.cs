/*
 * Request body that carries only a list of value-type codes to look up.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Kv
{
    /// <summary>
    /// 值类型的请求对象
    /// </summary>
    public class LovValuesQueryCondition
    {
        public List<string> LovTypeCodes { get; set; }
    }
}
