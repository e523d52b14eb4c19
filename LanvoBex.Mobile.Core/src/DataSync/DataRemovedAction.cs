/*
 * Declares an empty type with only a parameterless constructor.
 */
namespace LanvoBex.Mobile.Core.DataSync
{
    public class DataRemovedAction
    {
        public DataRemovedAction()
        {
        }
    }
}
