// Stand-in for zxing.portable (ZXing.Net.Mobile): the ZXing types the project's XAML takes from it are
// forwarded to the served ZXing.Net.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(ZXing.Common.EncodingOptions))]
