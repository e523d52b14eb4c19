/*
 * A concrete shown photo that keeps its path in a plain settable property, alongside an optional
 * CustomerPhotoDto, an id and a flag for remote paths.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile;

namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{
    public class ShowPhoto : ShowPhotoItem
    {
        public CustomerPhotoDto RemotePhotoExtra { get; set; } = null;
        public override string PhotoPath { get; set; }
        

        /// <summary>
        /// 是后台获取路径
        /// </summary>
        public bool IsRemotePath { get; set; }

        public long PhotoId { get; set; }
    }
}
