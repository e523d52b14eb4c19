/*
 * Provides chef create, detail, paged list and update calls by forwarding each call to the
 * IChefApi client. Each response then goes through HandleResponse to become the typed result.
 * Every method passes the caller's cancellation token on to the client call, so cancelling reaches
 * the remote request.
 */
using System.Threading;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
	using LanvoBex.Mobile.Data.Models;
	using LanvoBex.Mobile.Data.Request.Cook;
	using LanvoBex.Mobile.Data.Request.Query;
	using LanvoBex.Mobile.Service.Apis;
	using LanvoBex.Mobile.Service.Core;
	using LanvoBex.Mobile.Service.Interfaces;
	using System;
	using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Cook;

	/// <summary>
	/// 厨师
	/// </summary>
	public class ChelfService : BaseApiService<IChefApi>, IChefService
	{
		public ChelfService()
		{
		}

		public async Task<object> CreateChefAsync(ChefDetailDto param, CancellationToken cancellationToken = default)
		{
			var apiResponse = await Client.CreateChefAsync(param, cancellationToken);
			// The response is unwrapped as object, so callers get no typed chef data back from a
			// create.
			return this.HandleResponse<object>(apiResponse);
		}

		public async Task<ChefDetailDto> QueryChefDetailAsync(long id, CancellationToken cancellationToken = default)
		{
			var apiResponse = await Client.QueryChefDetailAsync(id, cancellationToken);
			return this.HandleResponse<ChefDetailDto>(apiResponse);
		}

		public async Task<PagedResultDto<ChefListItemDto>> QueryChefListAsync(ChefListQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
		{
			var apiResponse = await Client.QueryChefListAsync(condition, pageParams, cancellationToken);
			return this.HandleResponse<PagedResultDto<ChefListItemDto>>(apiResponse);
		}

		public async Task<object> UpdateChefAsync(ChefDetailDto param, CancellationToken cancellationToken = default)
		{
			// The id is read from the DTO and sent with it, so param must already carry the chef's
			// Id; a null param throws before any request.
			var apiResponse = await Client.UpdateChefAsync(param.Id, param, cancellationToken);
			return this.HandleResponse<object>(apiResponse);
		}
	}
}
