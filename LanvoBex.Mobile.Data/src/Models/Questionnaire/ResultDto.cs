/*
 * Holds one option's answer text plus an uploaded-image flag.
 */
namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    public class ResultDto
    {
        public long OptionId { get; set; }
        public string Result { get; set; }
        public bool IsUploadedImg { get; set; }

    }
}
