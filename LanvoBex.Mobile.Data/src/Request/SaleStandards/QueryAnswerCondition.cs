/*
 * Looks up answers by two key strings, MMPKey and MMPKeySNO.
 */
namespace LanvoBex.Mobile.Data.Request.SaleStandards
{
    public class QueryAnswerCondition
    {
        public string MMPKey { get; set; }

        public string MMPKeySNO { get; set; }

    }
}
