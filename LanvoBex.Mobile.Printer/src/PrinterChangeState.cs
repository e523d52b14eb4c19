/*
 * Lists the two change states a printer can report: found or relieved.
 */
namespace LanvoBex.Mobile.Printer
{
    public enum PrinterChangeState
    {
        Found,

        Relieved,
    }
}
