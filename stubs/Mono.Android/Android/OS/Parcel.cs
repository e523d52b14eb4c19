// Stand-in for Android.OS's parcel types (IParcelable, IParcelableCreator, Parcel): an object that can travel in an
// Intent or a Bundle. Nothing leaves the process here, so a parcelable travels as itself.
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Android.OS
{
    [System.Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1
    }

    public interface IParcelable : IJavaObject, IJavaPeerable
    {
        int DescribeContents();

        void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject, IJavaPeerable
    {
        Java.Lang.Object CreateFromParcel(Parcel source);

        Java.Lang.Object[] NewArray(int size);
    }

    /// <summary>Values written in order and read back in the same order.</summary>
    public sealed class Parcel : Java.Lang.Object
    {
        private readonly List<object> _values = new List<object>();
        private int _position;

        public static Parcel Obtain() => new Parcel();

        public void WriteInt(int value) => _values.Add(value);
        public void WriteDouble(double value) => _values.Add(value);
        public void WriteFloat(float value) => _values.Add(value);
        public float ReadFloat() => (float)_values[_position++];
        public void WriteString(string value) => _values.Add(value);
        public int ReadInt() => (int)_values[_position++];
        public double ReadDouble() => (double)_values[_position++];
        public string ReadString() => (string)_values[_position++];
        public void SetDataPosition(int position) => _position = position;
        public void Recycle() => _values.Clear();
    }
}
