/*
 * Defines how DataTransfer objects are produced, with a shared DefaultFactory instance whose
 * transfers are always DefaultTransfer.
 */
namespace LanvoBex.Mobile.DataSync.Lite
{

    public interface DataTransferFactory
    {
        DataTransfer GenerateTransfer();

        public static DefaultFactory DefaultFactory { get; }
            = new DefaultFactory();
    }

    public class DefaultFactory : DataTransferFactory
    {
        public DataTransfer GenerateTransfer()
        {
            return new DefaultTransfer();
        }
    }
}
