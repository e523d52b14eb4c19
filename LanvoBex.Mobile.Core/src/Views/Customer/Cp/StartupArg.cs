/*
 * Carries one settable string array, which stays null until a caller assigns it.
 */
namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public class StartupArg
    {
        public string[] RestrictChannel { get; set; }
    }
}
