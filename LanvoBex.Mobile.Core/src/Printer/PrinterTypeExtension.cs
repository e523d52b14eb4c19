/*
 * Gives the printable dot width for each supported paper type and estimates characters per line.
 * Any unknown type yields 0 dots and therefore 0 characters.
 */
using ESCPOS_NET.Emitters.BaseCommandValues;

namespace LanvoBex.Mobile.Core.Printer;

public static class PrinterTypeExtension
{
    public static int GetLineDots(this PrinterType type)
    {
        return type switch
        {
            PrinterType.FIFTY_EIGHT => 384, 
            PrinterType.EIGHTY => 576, 
            _ => 0, 
        };
    }

    /// <summary>
    /// Divides the dots by the character width: EIGHTY with FontA gives 576 / 12 = 48, and
    /// FIFTY_EIGHT with FontB gives 384 / 9 = 42.
    /// </summary>
    public static int GetLineCount(this PrinterType type, Font font)
    {
        int lineDots = GetLineDots(type);
        int textPixel = font switch
        {
            Font.FontA => 12, 
            Font.FontB => 9, 
            _ => 12, 
        };
        return lineDots / textPixel;
    }
}
