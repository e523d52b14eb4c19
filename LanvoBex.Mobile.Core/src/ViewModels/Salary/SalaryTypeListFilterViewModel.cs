/*
 * Builds a fixed list of five pay-type entries for a top filter, marks the entry that matches the
 * constructor's type as selected, and maps a chosen entry back to its type and label.
 * GenerateItems reads _selectSalaryType, so the selection it shows is the type passed in when the
 * view model was created.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Salary
{
    public class SalaryTypeListFilterViewModel : AbsTopListFilterViewModel
    {

        /// <summary>
        /// Marks the item whose type matches salaryType as selected in the list.
        /// </summary>
        public SalaryTypeListFilterViewModel(SalaryType salaryType = SalaryType.ALL) : base(true)
        {
            _selectSalaryType = salaryType;
        }
        /// <summary>
        /// The initializer runs before the constructor body, which always overwrites it, so All
        /// applies only through the parameter's default value.
        /// </summary>
        private readonly SalaryType _selectSalaryType = SalaryType.ALL;
        protected override IEnumerable<FilterItem> GenerateItems()
        {
            return new List<SalaryTypeFilterItem>
            {
                GenerateItem(SalaryType.ALL,"全部"),
                GenerateItem(SalaryType.BASIC,"基本工资"),
                GenerateItem(SalaryType.COMMISSION,"业绩提成"),
                GenerateItem(SalaryType.BONUS,"业务奖金"),
                GenerateItem(SalaryType.OTHER,"其他薪资"),
            };
        }

        private SalaryTypeFilterItem GenerateItem(SalaryType salaryType, string text)
        {
            return new SalaryTypeFilterItem
            {
                SalaryType = salaryType,
                Text = text,
                IsSelected = _selectSalaryType == salaryType
            };
        }
        /// <summary>
        /// Anything that is not a SalaryTypeFilterItem falls back to All with its label.
        /// </summary>
        public (SalaryType, string) GetTypeFrom(FilterItem filterItem)
        {
            if (filterItem is not SalaryTypeFilterItem item)
            {
                return (SalaryType.ALL, "全部");
            }
            // The returned label is the item's own Text, so it matches what the list showed.
            return (item.SalaryType, item.Text);
        }
    }

    public class SalaryTypeFilterItem : FilterItem
    {
        public SalaryType SalaryType { get; set; }
    }
}
