namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户小类下的细类
    /// </summary>
    public class CustomerTinyTypeModel
    {
        public long CustomerTinyTypeId { get; set; }

        public string CustomerTinyTypeName { get; set; }
    }
}
