namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// Area of a photo watermark: the main line or the detail lines.
    /// </summary>
    public enum WatermarkerArea
    {
        Major = 0,
        Detail = 1
    }
}
