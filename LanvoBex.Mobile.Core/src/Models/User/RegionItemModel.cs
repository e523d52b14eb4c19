/*
 * A download-list row for one region's customer data. It follows the same flow as the organization
 * row, but every step is keyed by RegionFullPath instead of an id. Apply copies the region fields
 * and IsLast, then restores state from a record with an equal path. OnEvent takes progress only
 * from events with that path. OptCommand downloads "/" when no record is downloaded, downloading
 * or waiting, and otherwise downloads the region path. Unlike the organization row, it does not
 * set a current org. Cancelling passes the path with a 0 id.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Linq;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Models.User
{
	public class RegionItemModel : CustomerDownloadItemModel
    {
        /// <summary>
        /// This path is the key used by Apply, OnEvent, download and cancel.
        /// </summary>
        public string RegionFullPath { get; set; }
        /// <summary>
        /// 地区id
        /// </summary>
        public long Id { get; set; }


        /// <summary>
        /// 地区编号
        /// </summary>
        public string FullName { get; set; }


        /// <summary>
        /// 最后一级
        /// </summary>
        public bool IsLast { get; set; }


        public RegionItemModel Apply(RegionLevelDto item, List<CustomerDownloadRecordDto> downloadRecords, bool isLast)
        {
            IsLast = isLast;
            Id = item.Id;
            Name = item.Name;
            FullName = item.FullName;
            RegionFullPath = item.FullPath;

            // The static string.Equals is ordinal and treats two nulls as equal, so a row with no
            // path matches a record with no path.
            var currentRecord = downloadRecords?.FirstOrDefault(r => string.Equals(r.RegionFullPath, RegionFullPath));

            if (currentRecord != null)
            {
                ApplyRecord(currentRecord);
            }

            return this;
        }

        /// <summary>
        /// 下载按钮
        /// </summary>
        public override ICommand OptCommand => new AsyncCommand(async () =>
        {
            // A false result from CheckIsDownload stops the command before anything is queued.
            if (!await CustomerDataDownService.Download.IOrgListViewModelExtenstion
                .CheckIsDownload(this)) return;

            var records = await LanvoBex.Mobile.Stores.StoreContext.CustomerDownloadRecordStore
                .QueryListAsync(item => item.DState == DownloadState.Downloaded || item.DState == DownloadState.Downloading || item.DState == DownloadState.Waiting);

            // When nothing has been downloaded or queued yet, the whole tree "/" is downloaded
            // instead of this region alone.
            if (records == null || records.Count <= 0)
            {
                await CustomerDownloader.Instance.Download(new List<string> { "/" }, 0, 0);
            }
            else
            {
                // The region path is passed directly as the download key.
                await CustomerDownloader.Instance.Download(new List<string> { RegionFullPath }, 0, 0);
            }
        });

        /// <summary>
        /// 取消按钮
        /// </summary>
        public override ICommand CancelWaitingCommand => new AsyncCommand(() =>
            CustomerDownloader.Instance.CancelAsync(RegionFullPath, 0L));

        public override void OnEvent(SyncCustomerStateEvent @event)
        {
            // 设置为自己的数据
            if (string.Equals(@event.RegionFullPath, RegionFullPath))
            {
                DownloadState = @event.DownloadState;
                DownloadCount = @event.DownloadCount;
                TotalCount = @event.TotalCount;
                Progress = @event.Progress;
            }
        }
    }
}
