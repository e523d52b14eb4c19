/*
 * List items tagged with their visit or activity row kind.
 */
namespace LanvoBex.Mobile.Core.Models.VisitActive
{
    public interface IVisitActiveItem
    {
        VisitActiveItemType ItemType { get; }
    }
}
