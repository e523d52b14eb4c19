// Stand-in for ESCPOS_NET: the printer base class. A printer writes command bytes to its output stream, reads
// the printer's answers into ReadBuffer and turns automatic status back (GS a) answers into StatusChanged.
using System;
using System.Collections.Concurrent;
using System.IO;

namespace ESCPOS_NET
{
    public class PrinterStatusEventArgs : EventArgs
    {
        /// <summary>True when the printer is offline, its cover is open, it is out of paper or it reports an error.</summary>
        public bool? IsInErrorState { get; set; }
    }

    public abstract class BasePrinter : IDisposable
    {
        private bool _disposed;

        protected BasePrinter(string printerName)
        {
            PrinterName = printerName;
        }

        public string PrinterName { get; }

        public bool IsConnected { get; private set; }

        public event EventHandler Disconnected;
        public event EventHandler StatusChanged;

        protected BinaryReader Reader { get; set; }

        protected BinaryWriter Writer { get; set; }

        protected ConcurrentQueue<byte> ReadBuffer { get; } = new ConcurrentQueue<byte>();

        /// <summary>Sends the bytes to the printer's output stream.</summary>
        public virtual void Write(byte[] bytes)
        {
            if (Writer == null)
                throw new InvalidOperationException("printer is not connected");
            Writer.Write(bytes);
            Writer.Flush();
        }

        protected void InvokeConnect(bool reconnecting)
        {
            IsConnected = true;
        }

        protected void InvokeDisconnect()
        {
            IsConnected = false;
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the 4-byte automatic status back answers waiting in ReadBuffer: byte 1 bit 3 offline, bit 5
        /// cover open; byte 2 bits 2, 3, 5, 6 mechanical, cutter, unrecoverable and recoverable errors; byte 3
        /// bits 2-3 paper end.
        /// </summary>
        protected void DataAvailable()
        {
            while (ReadBuffer.Count >= 4)
            {
                var status = new byte[4];
                for (int i = 0; i < 4; i++)
                    ReadBuffer.TryDequeue(out status[i]);

                bool error = (status[0] & 0x08) != 0 || (status[0] & 0x20) != 0
                             || (status[1] & 0x6C) != 0
                             || (status[2] & 0x0C) != 0;
                StatusChanged?.Invoke(this, new PrinterStatusEventArgs { IsInErrorState = error });
            }
        }

        protected virtual void OverridableDispose()
        {
            Reader?.Dispose();
            Writer?.Dispose();
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            OverridableDispose();
        }
    }
}
