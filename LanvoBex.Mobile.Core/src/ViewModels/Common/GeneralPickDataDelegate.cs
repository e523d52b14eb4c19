/*
 * Signature for a paged, keyword-filtered data source that returns one page of pick data
 * asynchronously and can be cancelled.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public delegate Task<List<GeneralPickDataModel>> GeneralPickDataDelegate(string keyword, int pageNumber, int pageSize, CancellationToken cancellationToken = default);
}
