/*
 * Declares Refit HTTP endpoints for data transfer: two POST overloads fetch a module's data as a
 * string, one DELETE removes a file by name, and one POST returns a customer count as a long. All
 * four post a DataTransferQueryDto body or take the file name in the path.
 */
using LanvoBex.Mobile.Data.Request;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    public interface IDataTransferApi
    {
        [Post("/mobile/api/mobile/datatransfer/{module}")]
        Task<ApiResponse<string>> GetAsync(string module, [Body]DataTransferQueryDto condition, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes the same body and returns the same string as the other overload. The extra version
        /// string is placed before the module in the path, so the caller picks the route by
        /// choosing which overload to call.
        /// </summary>
        [Post("/mobile/api/mobile/datatransfer/{version}/{module}")]
        Task<ApiResponse<string>> GetAsync(string version, string module, [Body]DataTransferQueryDto condition, CancellationToken cancellationToken = default(CancellationToken));

        [Delete("/mobile/api/mobile/datatransfer/{filename}")]
        Task<ApiResponse<object>> DeleteAsync(string filename, CancellationToken cancellationToken = default(CancellationToken));

        [Post("/mobile/api/mobile/DataTransfer/customercount")]
        Task<ApiResponse<long>> QueryDownloadCustomerTotalCountAsync(
            [Body] DataTransferQueryDto dto, CancellationToken cancellationToken = default(CancellationToken));
    }
}
