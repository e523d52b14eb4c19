/*
 * Selectable filter entries for customer lists and the rules that keep an "all" entry in step with
 * the rest. Each item holds its own selection flag and reacts in OtherItemClick when a sibling is
 * clicked. The status, next-visit and tag items select everything when their all entry is selected
 * and drop that entry when another is clicked. Most of the BaseKvFilterItem family works the other
 * way: clicking the all entry clears ordinary entries, and clicking an ordinary entry clears the
 * all entry. These rules hold only if OtherItemClick is called on every item of a group after a
 * click. CustomerTypeSelectItemViewModel instead reports a tap through its OnSelected event.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Stores;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Base of a filter entry that carries display Text and a Status value. Subclasses decide in
    /// OtherItemClick how this entry reacts when another entry of the same group is clicked.
    /// </summary>
    public abstract class StatusFilterItem<T> : NotificationObject
    {
        bool _isSelected;
        public string Text { get; }
        public T Status { get; }

        public bool IsSelected
        {
            get => _isSelected;
            // Goes through SetProperty so that bindings are told of the change.
            set => SetProperty(ref _isSelected, value);
        }

        public StatusFilterItem(string text, T status)
        {
            this.Text = text;
            this.Status = status;
        }

        public abstract void OtherItemClick(StatusFilterItem<T> filterItem);
    }

    public class CustomerStatusFilterItem : StatusFilterItem<CustomerLabelState>
    {
        public CustomerStatusFilterItem(string text, CustomerLabelState status) : base(text, status)
        {
        }

        public override void OtherItemClick(StatusFilterItem<CustomerLabelState> filterItem)
        {
            // A notice about its own click does nothing, so the whole group, including the clicked
            // entry, can be notified.
            if (filterItem == this) return;
            // Selecting the All entry turns on every other entry. Clicking an ordinary entry turns
            // the All entry off and leaves the others as they are. Deselecting All changes nothing
            // else.
            if (filterItem != null && filterItem.Status == CustomerLabelState.All && filterItem?.IsSelected == true)
            {
                IsSelected = true;
                return;
            }
            else if (this.Status == CustomerLabelState.All)
            {
                IsSelected = false;
            }
        }
    }

    public class CustomerNextVisitFilterItem : StatusFilterItem<int>
    {
        public CustomerNextVisitFilterItem(string text, int status) : base(text, status)
        {

        }
        public override void OtherItemClick(StatusFilterItem<int> filterItem)
        {
            if (filterItem == this) return;
            // Same rule as the status filter, with the entry whose Status is -1 as the select-all
            // entry.
            if (filterItem?.Status == -1 && filterItem?.IsSelected == true)
            {
                IsSelected = true;
                return;
            }
            else if (this.Status == -1)
            {
                IsSelected = false;
            }
        }
    }

    public class CustomerTagFilterItem : StatusFilterItem<string>
    {
        public CustomerTagFilterItem(string text, string status) : base(text, status)
        {

        }
        public override void OtherItemClick(StatusFilterItem<string> filterItem)
        {
            if (filterItem == this) return;
            // Same rule again, with the entry whose Status is "all" as the select-all entry. The
            // comparison is case-sensitive.
            if (filterItem?.Status == "all" && filterItem?.IsSelected == true)
            {
                IsSelected = true;
                return;
            }
            else if (this.Status == "all")
            {
                IsSelected = false;
            }
        }
    }

    public class CustomerCreateFunctionItem : StatusFilterItem<CustomerCreateType>
    {
        public CustomerCreateFunctionItem(string text, CustomerCreateType status) : base(text, status)
        {

        }

        public override void OtherItemClick(StatusFilterItem<CustomerCreateType> filterItem)
        {
            // Clears this entry on every notice, whatever item is passed, including this entry
            // itself.
            IsSelected = false;
        }
    }

    public class CustomerTypeSelectItemViewModel : NotificationObject
    {
        bool _selected;

        public CustomerTypeSelectItemViewModel()
        {
        }

        /// <summary>
        /// Copies only Id and Name from the lookup, so later changes to dto are not seen here.
        /// </summary>
        public CustomerTypeSelectItemViewModel(Data.Models.BaseLookUpDto dto)
        {
            Id = dto.Id;
            Name = dto.Name;
        }



        public long Id { get; set; }
        public string Name { get; set; }
        public bool Selected
        {
            get { return _selected; }
            set { SetProperty(ref _selected, value); }
        }

        public event EventHandler OnSelected;

        public ICommand SelectCommand
        {
            get
            {
                // A new Command is built on every read of SelectCommand. Running it raises
                // OnSelected with this item as sender, so a listener can tell which entry was
                // tapped.
                return new Command(() =>
                {
                    OnSelected?.Invoke(this, EventArgs.Empty);
                });
            }
        }
    }

    /// <summary>
    /// Inside this class the type parameter named Data hides the LanvoBex.Mobile.Data namespace,
    /// which is why the constraint spells out the full name.
    /// </summary>
    public class CustomerTypeSelectItemViewModel<Data> : CustomerTypeSelectItemViewModel where Data : LanvoBex.Mobile.Data.Models.BaseLookUpDto
    {
        public CustomerTypeSelectItemViewModel(Data data) : base(data)
        {
            this.Detail = data;
        }

        /// <summary>
        /// Keeps the whole lookup DTO for callers that need more than Id and Name.
        /// </summary>
        public Data Detail { get; }
    }

    /// <summary>
    /// Base of a filter entry placed in a grid: Column and Row give its position, and Value is what
    /// it filters by. OtherItemClick receives the clicked entry's Value rather than the entry
    /// itself.
    /// </summary>
    public abstract class BaseKvFilterItem<T> : NotificationObject
    {
        bool _isSelect;
        public int Column { get; set; }
        public int Row { get; set; }

        public bool IsSelect { get => _isSelect; set => SetProperty(ref _isSelect, value); }

        public string Text { get; set; }

        public abstract T Value { get; }
        public BaseKvFilterItem(string text, int column, int row = 0)
        {
            Text = text;
            Row = row;
            Column = column;
        }

        /// <summary>
        /// By default a click elsewhere is ignored, so an entry that does not override this is
        /// unaffected by its neighbours.
        /// </summary>
        public virtual void OtherItemClick(T otherItem)
        {

        }

        /// <summary>
        /// Clears only this entry's selection and leaves every other entry untouched.
        /// </summary>
        public void Rest()
        {
            IsSelect = false;
        }
    }

    public abstract class BaseCooperationItem : BaseKvFilterItem<CooperationType>
    {
        public BaseCooperationItem(string text, int column, int row = 0) : base(text, column, row)
        {
        }

        /// <summary>
        /// Any notice clears this entry if it is selected, whatever value was clicked.
        /// </summary>
        public override void OtherItemClick(CooperationType otherItem)
        {

            if (IsSelect)
            {
                IsSelect = false;
                return;
            }

        }
    }

    /// <summary>
    /// 客户类型的过滤项
    /// </summary>
    public abstract class BaseCustomerTypeItem : BaseKvFilterItem<CustomerType>
    {
        public BaseCustomerTypeItem(string text, int column, int row = 0) : base(text, column, row)
        {

        }

        public override void OtherItemClick(CustomerType otherItem)
        {

            // With an ordinary entry X, clicking All clears a selected X, and clicking X clears a
            // selected All. Passing an entry its own Value matches neither branch, so notifying
            // the clicked entry is harmless.
            if (otherItem == CustomerType.All && Value != CustomerType.All && IsSelect) //每次取消后清零
            {
                IsSelect = false;
                return;
            }

            if (otherItem != CustomerType.All && Value == CustomerType.All && IsSelect) //主动点击全选时同步
            {
                IsSelect = false;
                return;
            }


        }
    }
    /// <summary>
    /// 客户类型的过滤项
    /// </summary>
    public class CustomerTypeFilterItem : BaseKvFilterItem<string>
    {
        public CustomerTypeFilterItem(string text, string value, int column, int row = 0) : base(text, column, row)
        {
            Value = value;
        }

        public override string Value { get; }

        public override void OtherItemClick(string otherItem)
        {
            // The entry whose Value equals string.Empty acts as the all entry. A null Value is not
            // equal to string.Empty, so it is treated as an ordinary entry.
            if (otherItem == string.Empty && Value != string.Empty && IsSelect) //每次取消后清零
            {
                IsSelect = false;
                return;
            }
            if (otherItem != string.Empty && Value == string.Empty && IsSelect) //主动点击全选时同步
            {
                IsSelect = false;
                return;
            }
        }
    }
    /// <summary>
    /// 合作类型的过滤项
    /// </summary>
    public class CooperationTypeFilterItem : BaseKvFilterItem<string>
    {
        public CooperationTypeFilterItem(string text, string value, int column, int row = 0) : base(text, column, row)
        {
            Value = value;
        }

        public override string Value { get; }

        public override void OtherItemClick(string otherItem)
        {
            // Same rule as CustomerTypeFilterItem: the entry with an empty Value is the all entry,
            // and a self-notice matches neither branch.
            if (otherItem == string.Empty && Value != string.Empty && IsSelect) //每次取消后清零
            {
                IsSelect = false;
                return;
            }
            if (otherItem != string.Empty && Value == string.Empty && IsSelect) //主动点击全选时同步
            {
                IsSelect = false;
                return;
            }
        }
    }



    public abstract class BaseCooperationWayItem : BaseKvFilterItem<CooperationWayType>
    {
        public BaseCooperationWayItem(string text, int column, int row = 0) : base(text, column, row)
        {
        }

        public override void OtherItemClick(CooperationWayType otherItem)
        {
            // Same all-entry rule as BaseCustomerTypeItem, keyed on CooperationWayType.All.
            if (otherItem == CooperationWayType.All && Value != CooperationWayType.All && IsSelect) //每次取消后清零
            {
                IsSelect = false;
                return;
            }

            if (otherItem != CooperationWayType.All && Value == CooperationWayType.All && IsSelect) //主动点击全选时同步
            {
                IsSelect = false;
                return;
            }

        }
    }
}
