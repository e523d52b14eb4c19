/*
 * Names two watermarker areas: the major indicator and the detail area.
 */
namespace LanvoBex.Mobile.Core.Shared
{
    public enum WatermarkerArea
    {
        MajorIndicator = 0,
        Detail = 1
    }
}
