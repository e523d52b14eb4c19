namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// Typed variant of IAddItem; TType is the enum that names the row kind.
    /// </summary>
    public interface IAddItem<TType> : IAddItem
    {
        TType ItemType { get; }
    }
}
