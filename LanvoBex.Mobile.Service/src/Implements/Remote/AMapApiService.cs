/*
 * Wraps the IAmapApi client for map point-of-interest search and for fetching map-to-branch
 * relation records. Each method awaits one client call and passes the response to the inherited
 * HandleResponse to get the typed list.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class AMapApiService : BaseApiService<IAmapApi>, IAMapApiService
    {
        /// <summary>
        /// intent defaults to "cp" and is forwarded unchanged with the paging values; no paging
        /// checks happen here.
        /// </summary>
        public async System.Threading.Tasks.Task<List<AmapPoiCustomerDto>> SearchAroundAsync(AmapPoiSearchRequest request, int pageNum, int pageSize, string intent = "cp", System.Threading.CancellationToken cancellationToken = default)
        {
            var response = await Client.SearchAroundAsync(request, pageNum, pageSize, intent, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<List<AmapBranchRelDto>> GetAmapBranchRelationAsync(object condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetAmapBranchRelationAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// Same call shape as GetAmapBranchRelationAsync, but it uses the Fb client endpoint and
        /// returns the Fb relation DTO list; condition passes through as an untyped object.
        /// </summary>
        public async Task<List<Data.Models.Customer.Fb.FbAmapBranchRelDto>> GetAmapBranchRelationFbAsync(object condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetAmapBranchRelationFbAsync(condition, cancellationToken);
            return HandleResponse(response);
        }
    }
}
