/*
 * Maps one customer photo row in the customer_photo table and links it to a customer by CustId. It
 * inherits the key, timestamps and upload state from BaseEntity<long>, and also keeps the photo
 * key, its URL and name.
 */
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    [Table("customer_photo")]
    public class CustomerPhotoEntity : BaseEntity<long>
    {
        /// <summary>
        /// 本地
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 图片类型Id
        /// </summary>
        public int PhotoTypeId { get; set; }
        /// <summary>
        /// 本地
        /// </summary>
        public string PhotoKey { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        public string KeySrcType { get; set; }

        public string PhotoUrl { get; set; }

        public string PhotoName { get; set; }
    }
}
