// Stand-in for the app's REST server: the picture code (a small BMP that shows the code's digits)
// and the agreement documents (a one-page PDF with the agreement's title and text).
using System.Text;

namespace ApiServer;

public static class Media
{
    /// <summary>5x7 glyphs of the digits, one row per string, '#' = ink.</summary>
    static readonly string[][] Digits =
    {
        new[] { " ### ", "#   #", "#  ##", "# # #", "##  #", "#   #", " ### " }, new[] { "  #  ", " ##  ", "  #  ", "  #  ", "  #  ", "  #  ", " ### " },
        new[] { " ### ", "#   #", "    #", "   # ", "  #  ", " #   ", "#####" }, new[] { "#####", "   # ", "  #  ", "   # ", "    #", "#   #", " ### " },
        new[] { "   # ", "  ## ", " # # ", "#  # ", "#####", "   # ", "   # " }, new[] { "#####", "#    ", "#### ", "    #", "    #", "#   #", " ### " },
        new[] { "  ## ", " #   ", "#    ", "#### ", "#   #", "#   #", " ### " }, new[] { "#####", "    #", "   # ", "  #  ", " #   ", " #   ", " #   " },
        new[] { " ### ", "#   #", "#   #", " ### ", "#   #", "#   #", " ### " }, new[] { " ### ", "#   #", "#   #", " ####", "    #", "   # ", " ##  " },
    };

    /// <summary>A 24-bit BMP of the code's digits (other characters are left blank), 4x scale.</summary>
    public static byte[] CaptchaBitmap(string text)
    {
        const int scale = 4, cell = 6 * scale, height = 9 * scale;
        var width = Math.Max(1, text.Length) * cell + 2 * scale;
        var stride = (width * 3 + 3) & ~3;
        var image = new byte[54 + stride * height];
        void Int(int at, int v) => BitConverter.GetBytes(v).CopyTo(image, at);
        image[0] = (byte)'B'; image[1] = (byte)'M';
        Int(2, image.Length); Int(10, 54); Int(14, 40); Int(18, width); Int(22, height);
        BitConverter.GetBytes((short)1).CopyTo(image, 26); BitConverter.GetBytes((short)24).CopyTo(image, 28);
        Int(34, stride * height);
        for (var y = 0; y < height; y++)
        for (var x = 0; x < width; x++)
        {
            var glyphIndex = (x - scale) / cell;
            var gx = (x - scale) % cell / scale;
            var gy = (height - 1 - y - scale) / scale; // rows are stored bottom-up
            var ink = x >= scale && glyphIndex < text.Length && char.IsDigit(text[glyphIndex]) && gx < 5 && gy is >= 0 and < 7
                      && Digits[text[glyphIndex] - '0'][gy][gx] == '#';
            var at = 54 + y * stride + x * 3;
            image[at] = image[at + 1] = image[at + 2] = ink ? (byte)40 : (byte)235;
        }
        return image;
    }

    /// <summary>A one-page PDF (Helvetica; characters outside ASCII are shown as '?').</summary>
    public static byte[] Pdf(string title, string text)
    {
        static string Esc(string s) => new string((s ?? "").Select(c => c < 32 || c > 126 ? '?' : c).ToArray())
            .Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        var stream = $"BT /F1 16 Tf 50 780 Td ({Esc(title)}) Tj /F1 11 Tf 0 -30 Td ({Esc(text)}) Tj ET";
        var objects = new[]
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
            $"<< /Length {stream.Length} >>\nstream\n{stream}\nendstream",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
        };
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Length; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        var xref = pdf.Length;
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }
}
