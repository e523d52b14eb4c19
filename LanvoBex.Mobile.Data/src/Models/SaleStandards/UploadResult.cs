/*
 * Outcome of uploading one sale standard check: the returned SfaId and MMP keys, a success flag,
 * and error text.
 */
namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    public class UploadResult
    {
        public long SfaId { get; set; }

        public string MMPKeySNO { get; set; }

        public string MMPKey { get; set; }

        public bool IsSuccess { get; set; }

        public string ErrorDescribe { get; set; }
    }
}
