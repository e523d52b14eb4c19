namespace LanvoBex.Mobile.Data.Models.Kv.OriginalResult
{
    /// <summary>
    /// 客户销量填写字段
    /// </summary>
    public class OriginalSaleWriteField
    {
        public string ProdChannelType { get; set; }
        public string ProdChannelTypeName { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string UnitName { get; set; }
        public double? ProdVolume { get; set; }
        public double? SalesVolume { get; set; }
    }
}
