/*
 * Extends ResourceDto with an ID defaulting to zero and error text.
 */
namespace LanvoBex.Mobile.Stores.Dto
{
    public class ResourceUploadDto: ResourceDto
    {
        public long Id { get; set; } = 0;
        public string ErrorMsg { get; set; }
    }
}
