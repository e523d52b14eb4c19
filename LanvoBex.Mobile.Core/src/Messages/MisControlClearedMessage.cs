/*
 * Immutable message carrying one customer id; the internal constant gives the name that identifies
 * this message.
 */
namespace LanvoBex.Mobile.Core.Messages
{
    public class MisControlClearedMessage
    {
        internal const string MessageName = "MisControlCleared";
        public MisControlClearedMessage(long customerId)
        {
            CustomerId = customerId;
        }

        public long CustomerId { get; }
    }
}
