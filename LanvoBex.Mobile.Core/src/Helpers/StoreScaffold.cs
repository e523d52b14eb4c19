/*
 * Implements IAppScaffold by forwarding to shared app state: distance is computed by
 * LocationHelper, and employee, user, company, belong-type and admin values are read from
 * PreferenceService.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Stores;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class StoreScaffold : IAppScaffold
    {
        private IAMapService _aMapService;
        public StoreScaffold()
        {
            _aMapService = DependencyService.Get<IAMapService>();
        }
        public double CalculateDistance(double sourceLat, double sourceLng, double destLat, double destLng)
        {
            return LocationHelper.CalculateDistance(sourceLat, sourceLng, destLat, destLng);
        }
        /// <summary>
        /// Each property reads PreferenceService on every access, so the values follow login and
        /// logout without this object being recreated.
        /// </summary>
        public long EmpId => PreferenceService.EmployeeId;

        public string EmpName => PreferenceService.EmployeeName;

        public string UserName => PreferenceService.UserName;

        public long UserId => PreferenceService.UserId;

        public int BelongType => PreferenceService.BelongType;

        public long CompanyId => PreferenceService.CompanyId;
        public bool IsAdmin => PreferenceService.IsAdmin;

    }
}
