/*
 * Checks for app updates, lists past versions and fetches an iOS install redeem code through
 * IVersionApi. Each method awaits one Client call and returns HandleResponse's result; the history
 * is reduced to its Items.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Version;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class VersionService : BaseApiService<IVersionApi>, IVersionService
    {
        public async Task<VersionInfoDto> CheckUpdateAsync(PlatformType platformType, int version)
        {
            // The platform is sent as platformType.GetHashCode(). For an int-backed enum that is
            // its numeric value, so a member with value 2 sends 2.
            var response = await Client.CheckUpdate(platformType.GetHashCode(), version);
            return HandleResponse(response);
        }

        public async Task<List<VersionInfoDto>> GetHistoryVersionsAsync(VersionListCondition condition, int pagesize, int pagenum)
        {
            var response = await Client.GetHistoryVersions(condition, pagesize, pagenum);
            // Only Items is returned, which drops any paging totals; pagesize is passed before
            // pagenum, matching the client call.
            return HandleResponse(response).Items;
        }

        public async Task<RedeemCodeInfoDto> GetIosInstallRedeemCode()
        {
            var response = await Client.GetRedeemCode();
            return HandleResponse(response);
        }
    }
}
