/*
 * Message carrying a customer id and that customer's new approval status; both are set in the
 * constructor and cannot change afterwards.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Event
{
    public class CustomerApprovalStateChangAction
    {
        public CustomerApprovalStateChangAction(long customerId, CpApproveStatus state)
        {
            CustomerId = customerId;
            State = state;
        }

        public long CustomerId { get; }
        public CpApproveStatus State { get; }
    }
}
