namespace LanvoBex.Mobile.Data.Models.Kv.OriginalResult
{
    /// <summary>
    /// 客户销量填写项
    /// </summary>
    public class SaleInfoField
    {
        public string FieldName { get; set; }
        public string FieldTitle { get; set; }
        public string UnitName { get; set; }
        public double ProdVolume { get; set; }
        public double SalesVolume { get; set; }
    }
}
