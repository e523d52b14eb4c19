// Stand-in for Android.Bluetooth.BluetoothDevice: a remote Bluetooth device. The one the stand-in device reaches is
// a serial (RFCOMM) printer named by LANVOBEX_PRINTER ("Printer-1" if unset); what it is sent goes to
// printers/<name>.bin under the app data folder (LANVOBEX_APPDATA, else local app data/LanvoBex).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Java.Util;

namespace Android.Bluetooth
{
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";

        private BluetoothDevice(string name)
        {
            Name = name;
            // The same name always gives the same address, as the same printer would.
            var hash = MD5.HashData(Encoding.UTF8.GetBytes("printer:" + name));
            Address = string.Join(":", hash.Take(6).Select(b => b.ToString("X2")));
        }

        public string Name { get; }

        public string Address { get; }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid) => new BluetoothSocket(this, uuid);

        /// <summary>The printer in range.</summary>
        internal static BluetoothDevice Printer()
        {
            var name = Environment.GetEnvironmentVariable("LANVOBEX_PRINTER");
            return new BluetoothDevice(string.IsNullOrWhiteSpace(name) ? "Printer-1" : name.Trim());
        }

        /// <summary>The file the printer's output goes to.</summary>
        internal string OutputPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LanvoBex");
                dir = Path.Combine(dir, "printers");
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, string.Join("_", Name.Split(Path.GetInvalidFileNameChars())) + ".bin");
            }
        }
    }
}
