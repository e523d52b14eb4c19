// Stand-in for Xamarin.Essentials (DeviceInfo, AppInfo, VersionTracking, DeviceDisplay, Connectivity, Vibration):
// fixed facts of the stand-in device; versions from the entry assembly.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string _name;
        DevicePlatform(string name) => _name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => string.Equals(_name, other._name);
        public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;
        public override string ToString() => _name ?? string.Empty;
        public static bool operator ==(DevicePlatform a, DevicePlatform b) => a.Equals(b);
        public static bool operator !=(DevicePlatform a, DevicePlatform b) => !a.Equals(b);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string _name;
        DeviceIdiom(string name) => _name = name;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => string.Equals(_name, other._name);
        public override bool Equals(object obj) => obj is DeviceIdiom p && Equals(p);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;
        public override string ToString() => _name ?? string.Empty;
        public static bool operator ==(DeviceIdiom a, DeviceIdiom b) => a.Equals(b);
        public static bool operator !=(DeviceIdiom a, DeviceIdiom b) => !a.Equals(b);
    }

    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }

    public static class DeviceInfo
    {
        public static string Model => "LanvoBex Stand-in";
        public static string Manufacturer => "Stand-in";
        public static string Name => Environment.MachineName;
        public static Version Version => new Version(10, 0);
        public static string VersionString => Version.ToString();
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
        public static DeviceType DeviceType => DeviceType.Virtual;
    }

    public static class AppInfo
    {
        static Assembly App => Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;
        static Version AppVersion => App.GetName().Version ?? new Version(1, 0, 0, 0);

        public static string Name => App.GetName().Name;
        public static string PackageName => App.GetName().Name;
        /// <summary>Major.Minor.Build of the entry assembly.</summary>
        public static string VersionString => AppVersion.ToString(3);
        public static Version Version => AppVersion;
        /// <summary>The revision of the entry assembly's version: the build number.</summary>
        public static string BuildString => Math.Max(AppVersion.Revision, 0).ToString();
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => AppInfo.VersionString;
        public static string CurrentBuild => AppInfo.BuildString;
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
        public DisplayOrientation Orientation { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>A phone screen in portrait: 1080 x 2340 pixels at density 3.</summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 3, DisplayOrientation.Portrait);
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }

    public static class Connectivity
    {
        /// <summary>The stand-in device is online.</summary>
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
        public static IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
    }

    public static class Vibration
    {
        public static void Vibrate() => Console.WriteLine("[vibrate]");
    }
}
