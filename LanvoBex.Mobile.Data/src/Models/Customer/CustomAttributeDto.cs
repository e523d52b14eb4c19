using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户自定义属性
    /// </summary>
    public class CustomAttributeDto
    {
        public CustomerAttributeName Attribute { get; set; }

        public string AttributeName { get; set; }

        public CustomerAttributeType AttributeType { get; set; }

        public bool IsMustRequired { get; set; }

        public long DistributorId { get; set; }
    }
}
