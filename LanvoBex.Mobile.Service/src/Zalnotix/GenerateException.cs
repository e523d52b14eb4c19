/*
 * Exception carrying only a message, raised when building the login URL fails.
 */
using System;

namespace LanvoBex.Mobile.Service.Zalnotix
{
    public class GenerateException : Exception
    {
        public GenerateException(string message) : base(message)
        {

        }
    }
}
