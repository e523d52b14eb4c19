namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 值集值
    /// </summary>
    public class LovTypeDto
    {
        public string LovTypeCode { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
