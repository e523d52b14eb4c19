/*
 * Visit progress states, from not visited (0) through visiting to visited (2).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum CpVisitState
    {
        NotVisit = 0,
        Visiting = 1,
        Visited = 2
    }
}
