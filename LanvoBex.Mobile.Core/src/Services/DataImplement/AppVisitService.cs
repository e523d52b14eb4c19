/*
 * Each sign-in and sign-out override, standard and Cp standard alike, awaits the base local visit
 * service, calls GlobalDataUploadHelper.Instance.Run, and returns the base result unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Services.DataImplement
{
    public class AppVisitService : LocalVisitService
    {
        public override async Task<SignInResultDto> SignInAsync(SignInDto signInDto, bool waitingRemote = false)
        {
            // The upload starts whether or not waitingRemote was set, and whatever the result
            // holds.
            SignInResultDto res = await base.SignInAsync(signInDto, waitingRemote);
            this.AddSyncQueue();
            return res;
        }

        public override async Task<SignOutResultDto> SignOutAsync(SignOutDto signOutDto, bool waitingRemote = false, CancellationToken cancellationToken = default)
        {
            SignOutResultDto res = await base.SignOutAsync(signOutDto, waitingRemote, cancellationToken);
            this.AddSyncQueue();
            return res;
        }

        public override async Task<SignInResultDto> CpStandardSignInAsync(SignInDto signInDto)
        {
            SignInResultDto res = await base.CpStandardSignInAsync(signInDto);
            this.AddSyncQueue();
            return res;
        }

        public override async Task<SignOutResultDto> CpStandardSignOutAsync(SignOutDto signOutDto, CancellationToken cancellationToken = default)
        {
            SignOutResultDto res = await base.CpStandardSignOutAsync(signOutDto, cancellationToken);
            this.AddSyncQueue();
            return res;
        }

        /// <summary>
        /// 上传
        /// </summary>
        private void AddSyncQueue()
        {
            // Shared by all four sign methods; Run is called without being awaited.
            GlobalDataUploadHelper.Instance.Run();
        }
    }
}
