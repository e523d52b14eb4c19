/*
 * Pairs a photo path with remote data of any type and a remote-path flag.
 */
using LanvoBex.Mobile.Core.Controls.AddPhoto;

namespace LanvoBex.Mobile.Core.Models.Common
{
    public class PhotoViewItem<RemoteExtra> : ShowPhotoItem
    {
        public RemoteExtra Remote { get; set; }
        public override string PhotoPath { get; set; }
        public bool IsRemotePath { get; set; }
    }
}
