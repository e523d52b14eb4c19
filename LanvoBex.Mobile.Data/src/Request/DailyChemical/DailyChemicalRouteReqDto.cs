/*
 * Route search by name or code. NeedDetail starts true and ApproveStatus starts at 2.
 */
namespace LanvoBex.Mobile.Data.Request.DailyChemical
{
    public class DailyChemicalRouteReqDto
    {
        public string RouteNameOrCode { get; set; }

        public bool NeedDetail { get; set; } = true;

        public int ApproveStatus { get; set; } = 2;
    }
}
