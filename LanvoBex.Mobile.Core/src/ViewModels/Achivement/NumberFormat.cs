/*
 * Number format choices: by year, by month, or none.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Achivement
{
    public enum NumberFormat
    {
        Year = 0,
        Month = 1,
        None = 2,
    }
}
