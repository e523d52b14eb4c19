/*
 * Selectable cells for the customer-type filter. BasePotentialFilterItem holds a label, a grid
 * column and row, and an observable selection flag that Rest clears. Each BaseCustomerTypeItem
 * subclass fixes its label, grid cell and CustomerType Value. Each also reacts to another cell's
 * selection, so the cell whose Value is the enum default cannot stay selected alongside any other
 * cell.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer.Potential;
using LanvoBex.Mobile.Data.Models.Kv;
using CustomerType = LanvoBex.Mobile.Data.Models.Customer.Potential.CustomerType;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public abstract class BasePotentialFilterItem<T> : NotificationObject
    {
        private bool _isSelect;

        public int Column { set; get; }

        public int Row { set; get; }

        public bool IsSelect
        {
            get => _isSelect;
            set => SetProperty(ref _isSelect, value);
        }


        public abstract T MyType { get; }

        public string Text { set; get; }

        public BasePotentialFilterItem(string text, int column, int row = 0)
        {
            Text = text;
            Row = row;
            Column = column;
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react when another cell is selected.
        /// </summary>
        public virtual void OtherItemClick(T otherItem)
        {
        }

        public void Rest()
        {
            IsSelect = false;
        }
    }

    public abstract class BaseCustomerTypeItem : BaseKvFilterItem<CustomerType>
    {
        
        public BaseCustomerTypeItem(string text, int column, int row = 0) : base(text, column, row)
        {
        }

        /// <summary>
        /// Two cases deselect this cell, and both apply only while it is selected. In the first, a
        /// cell with the default value was chosen while this cell holds a non-default value; in the
        /// second, a non-default cell was chosen while this cell holds the default. Example: with
        /// the default cell selected, choosing a non-default cell deselects the default cell, while
        /// other selected non-default cells stay selected.
        /// </summary>
        public override void OtherItemClick(CustomerType otherItem)
        {
            if (otherItem == default && Value != default && IsSelect)
            {
                IsSelect = false;
            }

            if (otherItem != default && Value == default && IsSelect)
            {
                IsSelect = false;
            }
        }
    }

    public class CustomerTypeAll : BaseCustomerTypeItem
    {
        public CustomerTypeAll() : base(Resource.All, 0, 0)
        {
        }

        public override CustomerType Value => CustomerType.All;
    }

    public class CustomerDinner : BaseCustomerTypeItem
    {
        public CustomerDinner() : base(Resource.DinnerMeal, 0, 0)
        {
        }

        public override CustomerType Value => CustomerType.DinnerMeal;
    }

    public class CustomerGroupMeal : BaseCustomerTypeItem
    {
        public CustomerGroupMeal() : base(Resource.GroupMeal, 1, 0)
        {
        }

        public override CustomerType Value => CustomerType.GroupMeal;
    }

    public class CustomerFastMeal : BaseCustomerTypeItem
    {
        public CustomerFastMeal() : base(Resource.FastMeal, 2, 0)
        {
        }

        public override CustomerType Value => CustomerType.FastMeal;
    }

    public class CustomerSpecialMeal : BaseCustomerTypeItem
    {
        public CustomerSpecialMeal() : base(Resource.SpecialMeal, 0, 1)
        {
        }

        public override CustomerType Value => CustomerType.SpecialMeal;
    }

    public class CustomerSupplyChain : BaseCustomerTypeItem
    {
        public CustomerSupplyChain() : base(Resource.SupplyChain, 1, 1)
        {
        }

        public override CustomerType Value => CustomerType.SupplyChain;
    }
}
