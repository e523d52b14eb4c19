/*
 * Pairs a page code with a function code and an integer sort position.
 */
namespace LanvoBex.Mobile.Data.Request.Account
{
    public class SaveFuctionRequest
    {
        public string PageCode { get; set; }
        public string FuncCode { get; set; }
        public int Sort { get; set; }
    }
}
