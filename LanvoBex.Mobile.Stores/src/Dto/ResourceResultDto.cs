/*
 * Adds a Success flag, false unless set, to upload data.
 */
namespace LanvoBex.Mobile.Stores.Dto
{
    public class ResourceResultDto : ResourceUploadDto
    {
        public bool Success { get; set; } = false;

    }
}
