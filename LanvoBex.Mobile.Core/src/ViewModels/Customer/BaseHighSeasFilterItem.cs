/*
 * Models groups of selectable filter options, each holding a display text and a typed value.
 * Clicking an item runs that item's command, which hands the click to the FilterList that owns the
 * item. The list flips that item's selection and then reports the change to every other item
 * through onOtherItemClick. By default another item clears itself when the clicked one became
 * selected, so a list behaves as a single choice. The list can also reset all selections,
 * preselect items from a list of values and collect the selected values. The subclasses only bind
 * the base to specific enum types and change no behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class BaseHighSeasFilterItem<FilterType> : NotificationObject
    {
        /// <summary>
        /// The parent must not be null, because the click command dereferences it without a check.
        /// </summary>
        public BaseHighSeasFilterItem(FilterList<FilterType> parent, string text, FilterType mineType)
        {
            _parent = parent;
            MineType = mineType;
            Text = text;
        }

        public FilterType MineType { get; }


        public string Text { get; }

        private bool _isSelected;

        private FilterList<FilterType> _parent;


        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty<bool>(ref _isSelected, value);
        }

        /// <summary>
        /// A new Command is built on every get. It forwards this item to the parent list's command,
        /// so all selection logic stays in FilterList.
        /// </summary>
        public ICommand ItemClickCommand
        {
            get { return new Command((() => { _parent.ItemClickCommand?.Execute(this); })); }
        }

        /// <summary>
        /// Default single-choice rule: this item clears only when another item has just become
        /// selected. When the other item was deselected, this item keeps its state. Subclasses can
        /// override this to apply a different rule.
        /// </summary>
        public virtual void onOtherItemClick(FilterType filterType, bool isSelected)
        {
            if (isSelected)
            {
                IsSelected = false;
            }
        }
    }

    public class FilterList<FilterType> : ObservableRangeCollection<BaseHighSeasFilterItem<FilterType>>
    {
        public ICommand ItemClickCommand
        {
            get
            {
                // Example: A is selected and B is clicked. B becomes true, then
                // A.onOtherItemClick(B's type, true) clears A. Clicking B again sets B false, and
                // the other items receive false and stay as they are.
                return new Command<BaseHighSeasFilterItem<FilterType>>((item) =>
                {
                    item.IsSelected = !item.IsSelected;
                    this.ForEach((other) =>
                    {
                        if (other != item)
                        {
                            other.onOtherItemClick(item.MineType, item.IsSelected);
                        }
                    });
                });
            }
        }

        public void ResetSelect()
        {
            this.ForEach((item) => { item.IsSelected = false; });
        }

        /// <summary>
        /// Each requested value selects only the first item whose MineType equals it. The return
        /// leaves only the inner loop for that value, not the whole method. A null list does
        /// nothing. Existing selections are kept and onOtherItemClick is not called, so several
        /// items can end up selected; call ResetSelect first to replace a selection.
        /// </summary>
        public void SelectItem(List<FilterType> filterType)
        {
            filterType?.ForEach((a) =>
            {
                foreach (var item in this)
                {
                    if (item.MineType.Equals(a))
                    {
                        item.IsSelected = true;
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Returns the selected values in list order, or an empty list when nothing is selected.
        /// </summary>
        public List<FilterType> PickAllSelectedItemTypes()
        {
            return this.Where((item) => item.IsSelected)?.Select((item) => item.MineType)?.ToList();
        }
    }


    public class RelationStateItem : BaseHighSeasFilterItem<HginSeasRelationState>
    {
        public RelationStateItem(FilterList<HginSeasRelationState> parent, string text,
            HginSeasRelationState mineType) : base(parent, text, mineType)
        {
        }
    }

    public class PerConsumptionSectionItem : BaseHighSeasFilterItem<PerConsumptionType>
    {
        public PerConsumptionSectionItem(FilterList<PerConsumptionType> parent, string text,
            PerConsumptionType mineType) : base(parent, text, mineType)
        {
        }
    }

    public class IsDoBussinessItem : BaseHighSeasFilterItem<IsDoBussineState>
    {
        public IsDoBussinessItem(FilterList<IsDoBussineState> parent, string text, IsDoBussineState mineType) :
            base(parent, text, mineType)
        {
        }
    }

    public class VisitStateItem : BaseHighSeasFilterItem<VisitState>
    {
        public VisitStateItem(FilterList<VisitState> parent, string text, VisitState mineType) : base(parent, text,
            mineType)
        {
        }
    }

    public class ChainStoreItem : BaseHighSeasFilterItem<ChainStoreState>
    {
        public ChainStoreItem(FilterList<ChainStoreState> parent, string text, ChainStoreState mineType) : base(parent,
            text, mineType)
        {
        }
    }
}
