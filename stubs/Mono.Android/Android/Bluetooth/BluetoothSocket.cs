// Stand-in for Android.Bluetooth.BluetoothSocket: an RFCOMM link to a device. The printer offers the serial port
// service only; once connected, every byte written to the output stream is appended to the printer's file
// (BluetoothDevice.OutputPath) and "[printer] wrote N bytes" is printed. The printer sends nothing back unasked.
using System;
using System.IO;
using Java.Util;

namespace Android.Bluetooth
{
    public sealed class BluetoothSocket : Java.Lang.Object
    {
        private static readonly UUID SerialPort = UUID.FromString("00001101-0000-1000-8000-00805f9b34fb");
        private static readonly object FileLock = new object();
        private readonly BluetoothDevice _device;
        private readonly UUID _uuid;
        private volatile bool _connected;
        private volatile bool _closed;

        internal BluetoothSocket(BluetoothDevice device, UUID uuid)
        {
            _device = device;
            _uuid = uuid;
            InputStream = new MemoryStream(Array.Empty<byte>(), false);
            OutputStream = new PrinterStream(this);
        }

        public bool IsConnected => _connected;

        public Stream InputStream { get; }

        public Stream OutputStream { get; }

        public void Connect()
        {
            if (_closed)
                throw new IOException("socket closed");
            if (!BluetoothAdapter.DefaultAdapter.IsEnabled || !SerialPort.Equals(_uuid))
                throw new IOException("read failed, socket might closed or timeout, read ret: -1");
            _connected = true;
            Console.WriteLine("[bluetooth] connected " + _device.Name);
        }

        public void Close()
        {
            if (_closed) return;
            _closed = true;
            if (_connected)
            {
                _connected = false;
                Console.WriteLine("[bluetooth] disconnected " + _device.Name);
            }
        }

        private sealed class PrinterStream : Stream
        {
            private readonly BluetoothSocket _socket;

            public PrinterStream(BluetoothSocket socket) => _socket = socket;

            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

            public override void Write(byte[] buffer, int offset, int count)
            {
                if (!_socket._connected)
                    throw new IOException("Broken pipe");
                lock (FileLock)
                {
                    using var file = new FileStream(_socket._device.OutputPath, FileMode.Append, FileAccess.Write);
                    file.Write(buffer, offset, count);
                }
                Console.WriteLine("[printer] wrote " + count + " bytes");
            }

            public override void Flush()
            {
            }

            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
