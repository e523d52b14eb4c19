namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// Value and ProdType both hold the product value, and this class does not keep them equal.
    /// Sort is null when unordered.
    /// </summary>
    public class Kacustomerconsprod
    {
        /// <summary>
        /// 客户消耗品编码    
        /// </summary>
        public string ConsProdCode { get; set; }

        /// <summary>
        /// 客户消耗品名称    
        /// </summary>
        public string ConsProdName { get; set; }

        /// <summary>
        /// 客户消耗品值（以后统一用value）    
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 客户消耗品值（以后统一用Prodtype）    
        /// </summary>
        public string ProdType { get; set; }
        /// <summary>
        /// This is display text for ProdType and is never derived from it here.
        /// </summary>
        public string ProdTypeName { get; set; }

        /// <summary>
        /// 渠道类型    
        /// </summary>
        public string ProdChannelType { get; set; }

        /// <summary>
        /// 是否其他    
        /// </summary>
        public bool IsOther { get; set; }

        /// <summary>
        /// 排序    
        /// </summary>
        public int? Sort { get; set; }
    }
}
