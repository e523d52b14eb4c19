namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// 门店本月销售汇总
    /// </summary>
    public class StoresInfoDto
    {
        public string CustName { get; set; }
        public string CustCode { get; set; }
        public string CustTypeName { get; set; }
        public string CustPhotoUrl { get; set; }
        public double MonSedoNum { get; set; }
        public decimal MonSedoAmount { get; set; }
        public decimal MonSedoWeight { get; set; }
        public decimal SedoNumDifferRate { get; set; }
        public decimal SedoAmountDifferRate { get; set; }
        public decimal SedoWeightDifferRate { get; set; }
    }
}
