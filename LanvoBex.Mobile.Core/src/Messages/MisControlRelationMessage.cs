/*
 * Mutable message linking a source customer id to a target customer id.
 */
namespace LanvoBex.Mobile.Core.Messages
{
    public class MisControlRelationMessage
    {
        public long SrcMisControlCustId { get; set; }
        public long TargetStdCustId { get; set; }
    }
}
