// Stand-in for Plugin.BLE: CrossBluetoothLE.Current, the stand-in device's Bluetooth (always on) and its adapter.
using System;
using System.Collections.Generic;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        private static readonly Lazy<IBluetoothLE> _current = new Lazy<IBluetoothLE>(() => new BleImplementation());

        public static IBluetoothLE Current => _current.Value;
    }

    internal class BleImplementation : IBluetoothLE
    {
        public BluetoothState State => BluetoothState.On;

        public bool IsAvailable => true;

        public bool IsOn => State == BluetoothState.On;

        public IAdapter Adapter { get; } = new Adapter();
    }

    internal class Adapter : AdapterBase
    {
        private readonly IDevice _printer = new PrinterDevice(PrinterDevice.NameFromEnvironment());

        protected override IEnumerable<IDevice> DevicesInRange()
        {
            yield return _printer;
        }
    }
}
