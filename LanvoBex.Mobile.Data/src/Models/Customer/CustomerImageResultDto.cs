/*
 * An upload result usable as an IPhoto, whose PhotoUrl simply returns the inherited FullUrl.
 */
using LanvoBex.Mobile.Data.Models.Local;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerImageResultDto : BaseUploadResultDto, IPhoto
    {
        public string PhotoKey { get; set; }

        public string PhotoUrl => FullUrl;

        public bool isModelInspection { get; set; }
    }
}
