/*
 * Base types for popup pickers. The non-generic base holds the selected id and whether clearing is
 * allowed. The generic base adds the item collection and commands that forward taps and clears to
 * caller-supplied callbacks. It also has RequestAsync helpers that run a load and turn any failure
 * into a tracked exception plus a toast. The item models carry id, name and code with bindable
 * validity and selection. The self-typed item variant lets each row invoke a callback with itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Apis;
using Refit;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class DataPickBaseViewModel : ViewModelBase
    {
        protected DataPickBaseViewModel()
        {
        }

        public abstract void Initialize();

        long _selectedId;
        public long SelectedId
        {
            get => _selectedId;
            set => SetProperty(ref _selectedId, value);
        }

        bool _canClear;
        public bool CanClear
        {
            get => _canClear;
            set => SetProperty(ref _canClear, value);
        }
    }

    public abstract class DataPickBaseViewModel<TItem> : DataPickBaseViewModel
        where TItem : DataPickItemModel
    {
        protected DataPickBaseViewModel() : base()
        {
        }

        public System.Action<TItem> SelectCallback { get; set; }
        public System.Action ClearCallback { get; set; }
        public virtual ObservableRangeCollection<TItem> Items { get; } = new();

        /// <summary>
        /// A new command is built on each read. Cancel only pops the popup and calls no callback.
        /// </summary>
        public virtual ICommand CancelCommand => new Command(async () => await NavigationHelper.PopPopupAsync());

        /// <summary>
        /// Taps on items that are not TItem are ignored. The command does not close the popup
        /// itself, so SelectCallback decides what happens next.
        /// </summary>
        public virtual ICommand SelectCommand => new Command<ItemTappedEventArgs>(async args =>
        {
            if (args.Item is not TItem item)
            {
                return;
            }

            SelectCallback?.Invoke(item);
        });

        /// <summary>
        /// Does nothing unless CanClear is true.
        /// </summary>
        public virtual ICommand ClearCommand => new Command(() =>
        {
            if (!CanClear)
            {
                return;
            }

            ClearCallback?.Invoke();
        });

        /// <summary>
        /// RequestFailedException and ApiException show a service failure toast, and any other
        /// exception shows an application error toast. Nothing is rethrown, so the caller continues
        /// normally after a failure.
        /// </summary>
        protected virtual async Task RequestAsync(Func<Task> request)
        {
            try
            {
                await request();
            }
            catch (RequestFailedException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (ApiException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("应用程序错误");
            }
        }

        /// <summary>
        /// Converted items are appended without clearing Items first. A null or empty result leaves
        /// the list unchanged. If the request or a conversion throws partway, the items already
        /// added stay.
        /// </summary>
        protected virtual async Task RequestAsync<TData>(Func<Task<List<TData>>> request, Func<TData, TItem> conversion)
        {
            try
            {
                var data = await request();

                if (data == null || data.Count == 0)
                {
                    return;
                }

                foreach (var t in data)
                {
                    var item = conversion(t);
                    Items.Add(item);
                }
            }
            catch (RequestFailedException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (ApiException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("应用程序错误");
            }
        }
    }

    public class DataPickItemModel : LanvoBex.Mobile.NotificationObject
    {
        private bool _selected;
        /// <summary>
        /// Defaults to true, so items built with the parameterless constructor count as valid.
        /// </summary>
        private bool _isValid = true;

        public DataPickItemModel()
        {

        }
        public DataPickItemModel(long id, string name, string code, bool isValid)
        {
            Id = id;
            Name = name;
            Code = code;
            IsValid = isValid;
        }

        public DataPickItemModel(BaseLookUpDto dto) : this(dto.Id, dto.Name, dto.Code, dto.IsValid)
        {
        }


        public long Id { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }
    }

    /// <summary>
    /// The self-referencing constraint lets `this as TItem` yield the concrete item type. A class
    /// that passes a different type as TItem would send null to SelectedCallback.
    /// </summary>
    public class DataPickItemModel<TItem> : DataPickItemModel
        where TItem : DataPickItemModel<TItem>
    {
        public DataPickItemModel()
        {

        }

        public DataPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        public DataPickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }

        public Action<TItem> SelectedCallback { get; set; }

        public ICommand SelectCommand => new Command(() => SelectedCallback?.Invoke(this as TItem));
    }
}
