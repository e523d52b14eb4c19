/*
 * Contract for add-Kv rows that report their AddKvItemType.
 */
namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    public interface IAddKvItem
    {
        AddKvItemType ItemType { get; }
    }
}
