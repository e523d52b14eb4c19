/*
 * Immutable message pairing a customer id with an IsExists flag; its public constant holds the
 * name that identifies the message.
 */
namespace LanvoBex.Mobile.Core.Messages
{
    public class MisControlCustVerfiMessage
    {
        public const string MsgMisControlChanged = "Msg.MisControlChanged";            
        public MisControlCustVerfiMessage(long customerId, bool isExists)
        {
            CustomerId = customerId;
            IsExists = isExists;
        }

        public long CustomerId { get; }
        public bool IsExists { get; }
    }
}
