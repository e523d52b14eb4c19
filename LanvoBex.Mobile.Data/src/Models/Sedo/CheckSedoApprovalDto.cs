/*
 * Reports whether an approval check passed, with ErrMsg holding the reason text.
 */
namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class CheckSedoApprovalDto
    {
        public bool IsSuccess { get; set; }

        public string ErrMsg { get; set; }
    }
}
