/*
 * Loads the latest attendance record as soon as it is constructed and turns it into a
 * CheckAcctendanceInfo for display. The first entry from the visit service is mapped field by
 * field, and its photos become ShowPhoto items flagged as remote full paths. The result is handed
 * to the public action delegate, and any failure is shown as an alert.
 */
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.CheckAttendance
{
    public class CheckAttendanceSuccessViewModel : ViewModelBase
    {
        private readonly IVisitService _kqService;
        /// <summary>
        /// Invoked without a null check once the service call returns, so it must be assigned
        /// before that happens.
        /// </summary>
        public Action<CheckAcctendanceInfo> action;

        public CheckAttendanceSuccessViewModel()
        {
            _kqService = GetService<IVisitService>();
            GetDetail();
        }

        public async void GetDetail()
        {
            try
            {
                var result = await _kqService.GetCheckAttendanceInfoAsync();
                // An empty result leaves action uninvoked and shows nothing.
                if (result.Count > 0)
                {
                    var data = result.FirstOrDefault();
                    CheckAcctendanceInfo info = new CheckAcctendanceInfo()
                    {
                        CreateTime = data.CreateTime,
                        Address = data.Address,
                        Type = data.Type,
                        TypeDesc = data.TypeName,
                        Remark = data.Remark,
                        LocalPhotos = data.Photos.Select(t => new ShowPhoto()
                        {
                            PhotoPath = t.PhotoFullPath,
                            IsRemotePath = true
                        }).ToList()
                    };
                    action.Invoke(info);
                }
            }
            catch (Exception e)
            {
                await DialogService.AlertAsync(GetMessageForHttpException(e));
            }
        }
    }
}
