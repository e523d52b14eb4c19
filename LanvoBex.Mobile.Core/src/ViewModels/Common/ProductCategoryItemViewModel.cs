/*
 * One node in a product category tree that drives a selection list. Code is parsed into
 * CategoryCode, the selected count shown on the node is capped at 99, and children are kept in
 * LazyChildren until the node is first selected, when SelectCommand copies them into the bound
 * Children collection and raises OnSelected. Deselecting a node also collapses its subordinates.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common;

public class ProductCategoryItemViewModel : NotificationObject
{
    #region Properties

    private int _selectedProductCount;

    private bool _isSelected;

    private bool _showSubordinates;

    private string _code;

    private bool _isRemindDot;

    public long LineId { get; set; }

    public long CategoryId { get; set; }

    public string Name { get; set; }

    public bool IsCategoryAll => CategoryCode == CategoryCode.All;

    /// <summary>
    /// Setting Code also sets CategoryCode; a value that Enum.TryParse cannot parse becomes
    /// CategoryCode.None.
    /// </summary>
    public string Code
    {
        get => _code;
        set
        {
            _code = value;
            if (!Enum.TryParse(value, out CategoryCode categoryCode))
            {
                categoryCode = CategoryCode.None;
            }
            CategoryCode = categoryCode;
        }
    }

    public CategoryCode CategoryCode { get; private set; }

    public int SelectedProductCount
    {
        get => _selectedProductCount;

        set
        {
            // Example: setting 150 stores 99, while 5 is stored as 5.
            value = value > 99 ? 99 : value;
            SetProperty(ref _selectedProductCount, value);
        }
    }

    public bool IsRemindDot
    {
        get => _isRemindDot;
        set => SetProperty(ref _isRemindDot, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            // Leaves an unchanged value alone, so the collapse below only runs on a real change to
            // false.
            if (_isSelected == value) return;

            SetProperty(ref _isSelected, value);

            // Deselecting a node also hides its subordinates, so a node is never left expanded
            // while unselected.
            if (!value && ShowSubordinates)
            {
                ShowSubordinates = false;
            }
        }
    }

    public bool ShowSubordinates
    {
        get => _showSubordinates;
        set
        {
            SetProperty(ref _showSubordinates, value);
        }
    }

    public ProductCategoryItemViewModel Parent { get; set; }

    public ObservableRangeCollection<ProductCategoryItemViewModel> Children { get; } = new();

    /// <summary>
    /// Filled by AddChild and copied into Children the first time the node is selected.
    /// </summary>
    public List<ProductCategoryItemViewModel> LazyChildren { get; } = new();

    /// <summary>
    /// True only when the last SelectCommand was given the boolean true.
    /// </summary>
    public bool KeepKeyword
    {
        get;
        private set;
    }

    #endregion

    #region Events

    public event EventHandler OnSelected;

    #endregion

    #region Commands

    /// <summary>
    /// Each tap flips ShowSubordinates, but selection, loading children and OnSelected happen only
    /// on the tap that selects the node; tapping a selected node just expands or collapses it.
    /// </summary>
    public ICommand SelectCommand => new Command(args =>
    {
        KeepKeyword = args is bool keep && keep;
        ShowSubordinates = !ShowSubordinates;

        if (IsSelected) return;
        IsSelected = true;

        // Copies the lazy children only while Children is still empty, so selecting again after a
        // deselect does not add them twice.
        if (LazyChildren.Any() && Children.Count <= 0)
        {
            Children.AddRange(LazyChildren, NotifyCollectionChangedAction.Add);
        }

        OnSelected?.Invoke(this, EventArgs.Empty);
    });

    #endregion

    /// <summary>
    /// Null models are ignored; added children stay hidden until the node's first selection copies
    /// them into Children.
    /// </summary>
    public void AddChild(ProductCategoryItemViewModel model)
    {
        if (model is null)
        {
            return;
        }

        LazyChildren.Add(model);
    }
}
