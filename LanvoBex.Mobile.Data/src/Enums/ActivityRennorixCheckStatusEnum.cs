/*
 * Check statuses numbered from 0: not executed, not reached, reached.
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum ActivityRennorixCheckStatusEnum
    {
        NotExecute = 0,

        NotReached = 1,

        Reached = 2
    }
}
