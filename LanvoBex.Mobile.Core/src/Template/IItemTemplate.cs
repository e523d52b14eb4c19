/*
 * Contract for template items that expose an integer item type.
 */
namespace LanvoBex.Mobile.Core.Template
{
    public interface IItemTemplate
    {
        int ItemType { get; }
    }
}
