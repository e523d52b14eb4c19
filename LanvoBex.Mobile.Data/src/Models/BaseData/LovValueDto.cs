namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// LOV值
    /// </summary>
    public class LovValueDto
    {
        public int Id { get; set; }
        public string LovTypeCode { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsValid { get; set; }
    }
}
