namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    /// <summary>
    /// Row of an add form; TType is the enum that names the row kind.
    /// </summary>
    public interface IAddItem<TType>
    {
        TType ItemType { get; }
    }
}
