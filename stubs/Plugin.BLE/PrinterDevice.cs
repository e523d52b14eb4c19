// Stand-in for Plugin.BLE: the one Bluetooth printer the stand-in device can reach. It offers a serial-like
// print service with a notify/read channel and a write channel; every byte written to the write channel is
// appended to a file under the app data folder (printers/<name>.bin), so a print job leaves its ESC/POS bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE.Abstractions
{
    internal class PrinterDevice : IDevice
    {
        /// <summary>Largest ATT MTU the printer accepts.</summary>
        private const int MaxMtu = 247;
        private readonly IService _service;

        public PrinterDevice(string name)
        {
            Name = name;
            // The same name always gives the same id, as a device address would.
            Id = new Guid(MD5.HashData(Encoding.UTF8.GetBytes("printer:" + name)));
            _service = new PrintService(this);
        }

        public static string NameFromEnvironment()
        {
            var name = Environment.GetEnvironmentVariable("LANVOBEX_PRINTER");
            return string.IsNullOrWhiteSpace(name) ? "Printer-1" : name.Trim();
        }

        public Guid Id { get; }

        public string Name { get; }

        public DeviceState State { get; set; }

        public Guid ServiceId => _service.Id;

        /// <summary>The file the printer's output goes to.</summary>
        public string OutputPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LanvoBex");
                dir = Path.Combine(dir, "printers");
                Directory.CreateDirectory(dir);
                var safe = string.Join("_", Name.Split(Path.GetInvalidFileNameChars()));
                return Path.Combine(dir, safe + ".bin");
            }
        }

        public Task<IReadOnlyList<IService>> GetServicesAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (State != DeviceState.Connected)
                throw new InvalidOperationException("device is not connected");
            return Task.FromResult<IReadOnlyList<IService>>(new[] { _service });
        }

        public Task<int> RequestMtuAsync(int requestValue)
        {
            if (State != DeviceState.Connected)
                throw new InvalidOperationException("device is not connected");
            return Task.FromResult(Math.Min(requestValue, MaxMtu));
        }

        private class PrintService : IService
        {
            private readonly IReadOnlyList<ICharacteristic> _characteristics;

            public PrintService(PrinterDevice device)
            {
                Device = device;
                _characteristics = new ICharacteristic[]
                {
                    new Channel(this, new Guid("49535343-1e4d-4bd9-ba61-23c647249616"), canRead: true, canWrite: false),
                    new Channel(this, new Guid("49535343-8841-43f4-a8d4-ecbe34729bb3"), canRead: false, canWrite: true),
                };
            }

            public Guid Id { get; } = new Guid("49535343-fe7d-4ae5-8fa9-9fafd205e455");

            public IDevice Device { get; }

            public Task<IReadOnlyList<ICharacteristic>> GetCharacteristicsAsync() => Task.FromResult(_characteristics);
        }

        private class Channel : ICharacteristic
        {
            private static readonly object FileLock = new object();

            public Channel(IService service, Guid id, bool canRead, bool canWrite)
            {
                Service = service;
                Id = id;
                CanRead = canRead;
                CanWrite = canWrite;
            }

            public Guid Id { get; }

            public bool CanRead { get; }

            public bool CanWrite { get; }

            public IService Service { get; }

            private PrinterDevice Printer => (PrinterDevice)Service.Device;

            /// <summary>The printer sends nothing back unasked, so a read gives no bytes.</summary>
            public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default)
            {
                if (!CanRead)
                    throw new InvalidOperationException("characteristic is not readable");
                if (Printer.State != DeviceState.Connected)
                    throw new InvalidOperationException("device is not connected");
                return Task.FromResult(Array.Empty<byte>());
            }

            public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default)
            {
                if (!CanWrite)
                    throw new InvalidOperationException("characteristic is not writable");
                if (Printer.State != DeviceState.Connected)
                    throw new InvalidOperationException("device is not connected");
                cancellationToken.ThrowIfCancellationRequested();

                lock (FileLock)
                {
                    using var file = new FileStream(Printer.OutputPath, FileMode.Append, FileAccess.Write);
                    file.Write(data, 0, data.Length);
                }
                Console.WriteLine("[printer] wrote " + data.Length + " bytes");
                return Task.FromResult(true);
            }
        }
    }
}
