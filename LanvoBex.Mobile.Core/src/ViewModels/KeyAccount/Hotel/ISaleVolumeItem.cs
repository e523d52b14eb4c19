namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Hotel
{
    /// <summary>
    /// Row kinds of the hotel sales volume form; each maps to one template.
    /// </summary>
    public enum SaleVolumeItemType
    {
        Head,
        TableHeader,
        Restruant,
        Other
    }

    /// <summary>
    /// Row of the hotel sales volume form that names its template.
    /// </summary>
    public interface ISaleVolumeItem
    {
        SaleVolumeItemType ItemType { get; }
    }
}
