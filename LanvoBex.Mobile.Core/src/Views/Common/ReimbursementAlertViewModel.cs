/*
 * Turns a list of reimbursement DTOs into bindable items for an alert and offers a command that
 * opens the reimbursement web page. The constructor maps each DTO's content and creation date into
 * a ReimbursementItem and loads them in one batch. GoHandleClick passes a page factory to
 * EmployeesIncentiveContractService, which performs the navigation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.Views.Common
{
    public class ReimbursementAlertViewModel : ViewModelBase
    {
        public ObservableRangeCollection<ReimbursementItem> List { get; set; }= new ObservableRangeCollection<ReimbursementItem>();

        public ReimbursementAlertViewModel(List<ReimbursementDto> list)
        {
            // A null list throws in Select here, before anything is added.
            var items = list.Select((d) =>
            {
                return  new ReimbursementItem
                {
                    Content = d.Content,
                    DateStrings = d.CreateDate
                };
            }).ToList();

            if (items.Count > 0)
            {
                List.AddRange(items);
            }
        }

        /// <summary>
        /// Each read of this property builds a new AsyncCommand, so every binding gets its own
        /// instance.
        /// </summary>
        public ICommand GoHandleClick => new AsyncCommand(() =>
        {
            return EmployeesIncentiveContractService.Instance.GotoDetailPage(() =>
            {
                return new WebContentPage(ApiConstants.ReimburseUrl, null, null, null, null, false, new Config
                {
                    ShowToolbar = false,
                    ShowStatusBar = false
                });
            });
        });
    }
    
    public class ReimbursementItem : NotificationObject
    {
        public string Content { get; set; }

        public string DateStrings { get; set; }
    }
}
