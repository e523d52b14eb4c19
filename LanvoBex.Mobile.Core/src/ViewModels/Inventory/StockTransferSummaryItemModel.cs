/*
 * Represents one date group in a stock transfer summary list, with the date and its total weight.
 * The group's transfers are loaded only when it is opened while its Details list is empty, through
 * QueryAction. Each loaded row is handed the group's print, cancel, copy and goto delegates at
 * creation. These delegates must therefore be set before the first open; later changes do not
 * reach rows that already exist.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class StockTransferSummaryItemModel : NotificationObject
    {
        private readonly long _currentUserId;

        private bool _isOpen;

        private bool _loading;

        public ObservableRangeCollection<StockTransferListItemModel> Details { get; } = new ObservableRangeCollection<StockTransferListItemModel>();

        /// <summary>
        /// Passes the DTO's Date and Weight to the main constructor.
        /// </summary>
        public StockTransferSummaryItemModel(StockTransferSummaryDto dto, Func<DateTime, Task<List<StockTransferInfoDto>>> queryAction, long currentUserId) : this(dto.Date, dto.Weight, queryAction, currentUserId)
        {
        }

        public StockTransferSummaryItemModel(DateTime date, decimal weight, Func<DateTime, Task<List<StockTransferInfoDto>>> queryAction, long currentUserId)
        {
            Date = date;
            Weight = weight;
            QueryAction = queryAction;
            _currentUserId = currentUserId;
        }

        public DateTime Date { get; set; }

        public decimal Weight { get; set; }

        public bool IsOpen
        {
            get => _isOpen;
            set => SetProperty(ref _isOpen, value);
        }

        public bool Loading
        {
            get => _loading;
            set => SetProperty(ref _loading, value);
        }

        internal Func<DateTime, Task<List<StockTransferInfoDto>>> QueryAction { get; }

        internal Func<long, Task> PrintAction { get; set; }

        internal Func<long, string, Task<bool>> CancelAction { get; set; }

        internal Func<long, Task> CopyAction { get; set; }

        internal Func<long, BillStatusEnum, Task> GotoAction { get; set; }

        public ICommand ToggleCommand => new AsyncCommand(async () =>
        {
            IsOpen = !IsOpen;
            // Loads only when opening, with an empty list and a QueryAction set. Closing keeps the
            // loaded rows, and reopening does not query again, unless the last query returned
            // nothing.
            if (IsOpen && Details.Count == 0 && QueryAction != null)
            {
                await Proxy.GuardAsync(async () =>
                {
                    Loading = true;
                    var dtos = await QueryAction(Date);
                    // The projection is lazy; the rows are only created when AddRange enumerates
                    // them.
                    var models = dtos.Select(dto => new StockTransferListItemModel(dto, _currentUserId)
                    {
                        CopyAction = CopyAction,
                        CancelAction = CancelAction,
                        PrintAction = PrintAction,
                        GotoAction = GotoAction
                    });
                    Details.AddRange(models, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                }, null, () => Task.FromResult(Loading = false));
            }
        });
    }
}
