using System;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// The keyboard's height and position when it is shown or hidden.
    /// </summary>
    public class KeyboardShownEventArg : EventArgs
    {
        public KeyboardShownEventArg(double height, double x, double y)
        {
            Height = height;
            X = x;
            Y = y;
        }

        public double Height { get; }

        public double X { get; }

        public double Y { get; }
    }
}
