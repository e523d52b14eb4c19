/*
 * Closes and disposes a stream, ignoring errors from either step.
 */
using System;
using System.IO;

namespace LanvoBex.Mobile.Printer.Android;

public static class IOExtension
{
    public static void CloseQuitly(this Stream? stream)
    {
        if (stream == null) return;
        try
        {
            stream.Close();
        }
        catch (Exception)
        {
        }

        try
        {
            // Dispose still runs when Close threw.
            stream.Dispose();
        }
        catch
        {
        }
    }
}
