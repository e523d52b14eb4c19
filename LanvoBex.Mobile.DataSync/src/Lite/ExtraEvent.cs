/*
 * Declares ExtraEvent, a class with no members of its own.
 */
namespace LanvoBex.Mobile.DataSync.Lite
{
    public class ExtraEvent
    {
    }
}
