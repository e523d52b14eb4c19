/*
 * Three printer kinds with explicit numeric values 0 to 2.
 */
namespace LanvoBex.Mobile.Core.Printer
{
    public enum PrinterType
    {
        STANDARD = 0,
        FIFTY_EIGHT = 1,
        EIGHTY = 2,
    }
}
