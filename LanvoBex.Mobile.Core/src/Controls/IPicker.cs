namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// An item a PickerView can show: its display text.
    /// </summary>
    public interface IPicker
    {
        string Text { get; }
    }

    /// <summary>
    /// A node of the cascading region picker that shows its own text.
    /// </summary>
    public interface RegionTextNode : RegionCascadeNode, IPicker
    {
    }
}
