/*
 * Declares three empty subclasses of DataTransferFactory, DataTransfer and TransferTransaction
 * that add no members.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync
{
    public class RealTransferFactory : DataTransferFactory
    {
    }
    
    internal class RealTransfer : DataTransfer
    {
    }

    internal class UploadTransaction : TransferTransaction
    {
    }
}
