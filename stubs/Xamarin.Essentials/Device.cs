// Stand-in for Xamarin.Essentials (DeviceInfo, AppInfo, VersionTracking, DeviceDisplay, Connectivity, Vibration):
// fixed facts of the stand-in device; the app's name and version from its manifest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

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

    /// <summary>The installed app, as its package describes it: the app the device runs (the entry assembly's
    /// "AppAssembly" metadata) and the manifest it carries (AndroidManifest.xml: package, versionName, versionCode,
    /// the application's label, resolved through values/strings.xml). Without one, the entry assembly's name and
    /// version.</summary>
    public static class AppInfo
    {
        static Assembly Entry => Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;
        static Version EntryVersion => Entry.GetName().Version ?? new Version(1, 0, 0, 0);
        static readonly Lazy<(string Name, string Package, string Version, string Build)?> Package = new Lazy<(string, string, string, string)?>(ReadPackage);

        public static string Name => Package.Value?.Name ?? Entry.GetName().Name;
        public static string PackageName => Package.Value?.Package ?? Entry.GetName().Name;
        public static string VersionString => Package.Value?.Version ?? EntryVersion.ToString(3);
        public static Version Version => Package.Value is { } p && Version.TryParse(p.Version, out var v) ? v : EntryVersion;
        /// <summary>The version code (without a manifest, the revision of the entry assembly's version).</summary>
        public static string BuildString => Package.Value?.Build ?? Math.Max(EntryVersion.Revision, 0).ToString();

        static (string, string, string, string)? ReadPackage()
        {
            var appName = Entry.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == "AppAssembly")?.Value;
            if (appName == null) return null;
            var app = Assembly.Load(appName);
            using var stream = app.GetManifestResourceStream("AndroidManifest.xml");
            if (stream == null) return null;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var manifest = XDocument.Load(stream).Root;
            var label = (string)manifest.Element("application")?.Attribute(android + "label");
            if (label != null && label.StartsWith("@string/"))
            {
                using var strings = app.GetManifestResourceStream("values/strings.xml");
                label = strings == null ? null : XDocument.Load(strings).Root.Elements("string")
                    .FirstOrDefault(e => (string)e.Attribute("name") == label.Substring("@string/".Length))?.Value;
            }
            return (label ?? appName, (string)manifest.Attribute("package"), (string)manifest.Attribute(android + "versionName"),
                (string)manifest.Attribute(android + "versionCode"));
        }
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
