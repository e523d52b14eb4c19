/*
 * A download-list row for an organization's customer data. Apply copies the org's fields and
 * restores download state from any record whose OrgId matches. OnEvent applies progress only from
 * events for this org. OptCommand first checks CheckIsDownload. If no record is downloaded,
 * downloading or waiting, it downloads the root path "/". Otherwise it sets this org as current
 * and downloads the org-specific path. CancelWaitingCommand cancels by org id with a null path.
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
    public class OrgItemModel : CustomerDownloadItemModel
    {
        /// <summary>
        /// 组织架构id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 组织架构编号
        /// </summary>
        public string Code { get; set; }

        public OrgItemModel Apply(OrgDto org, List<CustomerDownloadRecordDto> record)
        {
            Name = org.Name;
            Id = org.Id;
            Code = org.Code;

            // Only the first matching record is used, and a null record list is skipped.
            var currentRecord = record?.FirstOrDefault(r => r.OrgId == Id);

            if (currentRecord != null)
            {
                ApplyRecord(currentRecord);
            }

            return this;
        }

        /// <summary>
        /// Events reach every row, so the id check keeps one org's progress off the others.
        /// </summary>
        public override void OnEvent(SyncCustomerStateEvent @event)
        {
            // 设置为自己的数据
            if (@event.OrgId == Id)
            {
                DownloadState = @event.DownloadState;
                DownloadCount = @event.DownloadCount;
                TotalCount = @event.TotalCount;
                Progress = @event.Progress;
            }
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
            // instead of this org alone.
            if (records == null || records.Count <= 0)
            {
                await CustomerDownloader.Instance.Download(new List<string> { "/" }, 0, 0);
            }
            else
            {
                // For example, an Id of 25 gives "/MdmItem/0_25/0_0/".
                var str = $"/MdmItem/0_{Id}/0_0/";
                // This is the only branch that sets the current org, and it does so before the
                // download starts.
                await LanvoBex.Mobile.Service.Base.ConfigurationServices.ICurrentOrgService.SetCurrentOrgAsnyc(Id);
                await CustomerDownloader.Instance.Download(new List<string> { str }, 0, 0);
            }
        });

        /// <summary>
        /// 取消按钮
        /// </summary>
        public override ICommand CancelWaitingCommand => new AsyncCommand(() =>
            CustomerDownloader.Instance.CancelAsync(null, Id));
    }
}
