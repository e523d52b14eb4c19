/*
 * Declares a type with only an empty parameterless constructor and no other members.
 */
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.DataSync.Clear
{
    public class DataClearAction
    {
        public DataClearAction()
        {
        }
    }
}
