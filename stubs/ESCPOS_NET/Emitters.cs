// Stand-in for ESCPOS_NET: the EPSON command emitter with the commands the app's receipts use. Each method
// returns the ESC/POS byte sequence of its command; text is encoded in GBK for Chinese printers.
using System;
using System.Linq;
using System.Text;
using ESCPOS_NET.Emitters.BaseCommandValues;

namespace ESCPOS_NET.Emitters.BaseCommandValues
{
    /// <summary>Character fonts (ESC M n).</summary>
    public enum Font
    {
        FontA = 0,
        FontB = 1
    }
}

namespace ESCPOS_NET.Emitters
{
    /// <summary>Print modes of ESC ! n; the value is the mode bit.</summary>
    [Flags]
    public enum PrintStyle
    {
        None = 0,
        Bold = 0x08
    }

    public abstract class BaseCommandEmitter
    {
        private const byte ESC = 0x1B;
        private const byte GS = 0x1D;
        private const byte LF = 0x0A;

        private static readonly Lazy<Encoding> Gbk = new Lazy<Encoding>(() =>
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return Encoding.GetEncoding("GBK");
        });

        /// <summary>ESC @: clears the print buffer and resets the modes.</summary>
        public byte[] Initialize() => new byte[] { ESC, (byte)'@' };

        /// <summary>ESC a 0.</summary>
        public byte[] LeftAlign() => new byte[] { ESC, (byte)'a', 0 };

        /// <summary>ESC a 1.</summary>
        public byte[] CenterAlign() => new byte[] { ESC, (byte)'a', 1 };

        /// <summary>ESC ! n.</summary>
        public byte[] SetStyles(PrintStyle style) => new byte[] { ESC, (byte)'!', (byte)style };

        /// <summary>ESC 3 n: line spacing of n dots.</summary>
        public byte[] SetLineSpacingInDots(int dots) => new byte[] { ESC, (byte)'3', (byte)Math.Clamp(dots, 0, 255) };

        /// <summary>ESC d 1: prints the buffer and feeds one line.</summary>
        public byte[] FeedOneLine() => new byte[] { ESC, (byte)'d', 1 };

        /// <summary>GS V 0: full cut.</summary>
        public byte[] FullCut() => new byte[] { GS, (byte)'V', 0 };

        /// <summary>The text in GBK.</summary>
        public byte[] PrintGBK(string text) => Gbk.Value.GetBytes(text ?? string.Empty);

        /// <summary>The text in GBK followed by a line feed.</summary>
        public byte[] PrintGBKLine(string text) => PrintGBK(text).Append(LF).ToArray();

        /// <summary>A line of count dashes.</summary>
        public byte[] PrintDashLine(int count) => PrintRepeatCharLine("-", count);

        /// <summary>A line of the text repeated count times.</summary>
        public byte[] PrintRepeatCharLine(string text, int count) =>
            PrintGBKLine(string.Concat(Enumerable.Repeat(text ?? string.Empty, Math.Max(0, count))));
    }

    public class EPSON : BaseCommandEmitter
    {
        private static readonly Lazy<EPSON> _instance = new Lazy<EPSON>(() => new EPSON());

        public static EPSON Instance => _instance.Value;
    }
}
