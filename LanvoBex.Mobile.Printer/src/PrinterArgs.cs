using System;
using LanvoBex.Mobile.Printer.Shared;

namespace LanvoBex.Mobile.Printer
{
    /// <summary>
    /// A printer that was found or is gone.
    /// </summary>
    public class PrinterArgs : EventArgs
    {
        public PrinterArgs(BLEPointer printer, PrinterChangeState changeState)
        {
            Printer = printer;
            ChangeState = changeState;
        }

        public BLEPointer Printer { get; }

        public PrinterChangeState ChangeState { get; }
    }
}
