using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 值集值列表
    /// </summary>
    public class LovTypeResultDto
    {
        public List<LovTypeDto> Items { get; set; }
    }
}
