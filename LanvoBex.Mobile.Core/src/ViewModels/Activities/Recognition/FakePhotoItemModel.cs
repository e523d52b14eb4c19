/*
 * Shows the activity-check details of one photo, keyed by PhotoKey. The constructor starts loading
 * through the supplied delegate at once. When a result arrives, its fields are copied into the
 * bindable properties on the main thread.
 */
using LanvoBex.Mobile.Data.Models.Activities;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Activities.Recognition
{
    /// <summary>
    /// 照片明细
    /// </summary>
    public class FakePhotoItemModel : NotificationObject
    {
        /// <summary>
        /// Supplied by the creator; it is given PhotoKey and returns that photo's check record.
        /// </summary>
        private readonly Func<string, Task<ActivityCheckDto>> _loadActivityCheck;

        public string PhotoKey { get; }
        private string _photoUrl;
        public string PhotoUrl { get => _photoUrl; set => SetProperty(ref _photoUrl, value); }
        private string _activityNumber;
        public string ActivityNumber { get => _activityNumber; set => SetProperty(ref _activityNumber, value); }
        private string _distributorName;
        public string DistributorName { get => _distributorName; set => SetProperty(ref _distributorName, value); }
        private string _shopName;
        public string ShopName { get => _shopName; set => SetProperty(ref _shopName, value); }
        private string _userName;
        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }
        private string _userAccount;
        public string UserAccount { get => _userAccount; set => SetProperty(ref _userAccount, value); }
        private DateTime _checkTime;
        public DateTime CheckTime { get => _checkTime; set => SetProperty(ref _checkTime, value); }

        /// <summary>
        /// The load is started but not awaited, so the properties are still empty when the
        /// constructor returns.
        /// </summary>
        public FakePhotoItemModel(string photoKey, Func<string, Task<ActivityCheckDto>> loadActivityCheck)
        {
            PhotoKey = photoKey;
            _loadActivityCheck = loadActivityCheck;

            LoadCommand.Execute(null);
        }

        /// <summary>
        /// A new command is built on each read.
        /// </summary>
        private System.Windows.Input.ICommand LoadCommand => new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
        {
            var dto = await _loadActivityCheck(PhotoKey);
            // A null result leaves all properties at their defaults.
            if (dto != null)
            {
                // 这内部可能有异步处理的情况
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    // Uses the first photo's URL, or null when there are no photos.
                    PhotoUrl = dto.Photos?.FirstOrDefault()?.PhotoUrl;
                    ActivityNumber = dto.ActivityBillNo;
                    DistributorName = dto.DistributorName;
                    ShopName = dto.ShopName;
                    UserName = dto.UserName;
                    UserAccount = dto.UserAccount;
                    CheckTime = dto.CheckTime;
                });
            }
        });
    }
}
