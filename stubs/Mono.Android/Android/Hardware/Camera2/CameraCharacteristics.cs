// Stand-in for Android.Hardware.Camera2.CameraCharacteristics: what a camera of the device is (which way it faces,
// how its sensor is turned). The stand-in device has a back camera ("0") and a front camera ("1").
using System.Collections.Generic;

namespace Android.Hardware.Camera2
{
    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal CameraCharacteristics(int lensFacing, int sensorOrientation)
        {
            _values[LensFacing.Name] = lensFacing;
            _values[SensorOrientation.Name] = sensorOrientation;
        }

        public static Key LensFacing { get; } = new Key("android.lens.facing");

        public static Key SensorOrientation { get; } = new Key("android.sensor.orientation");

        public Java.Lang.Object Get(Key key) =>
            _values.TryGetValue(key.Name, out var value) ? new Java.Lang.Integer((int)value) : null;

        public sealed class Key : Java.Lang.Object
        {
            internal Key(string name) => Name = name;

            public string Name { get; }
        }
    }
}
