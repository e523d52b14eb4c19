/*
 * Pairs a change kind with an untyped result, so one object carries both; callers must cast
 * ChangeResult to use it.
 */
namespace LanvoBex.Mobile.Core.Views
{
    public class CustomerChangeArgs
    {
        public ChangeType ChangeType { get; set; }
        public object ChangeResult { get; set; }

        public CustomerChangeArgs(
            ChangeType changeType,
            object changeResult)
        {
            this.ChangeType = changeType;
            ChangeResult = changeResult;
        }
    }
}
