namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 银行（支行）
    /// </summary>
    public class BankDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Branch { get; set; }
        public string CnapsCode { get; set; }
        public string TmsCode { get; set; }
    }
}
