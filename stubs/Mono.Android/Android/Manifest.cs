// Stand-in for Android.Manifest: the names of the permissions the app asks for (values as Android's).
namespace Android
{
    public sealed partial class Manifest
    {
        public sealed partial class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }
}
