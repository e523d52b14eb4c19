/*
 * Credit check answer as a boolean Result with a message.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class SedoCustCreditCheckResultDto
    {
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
