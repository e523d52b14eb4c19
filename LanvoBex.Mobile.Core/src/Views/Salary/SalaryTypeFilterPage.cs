/*
 * Shows a filter list for picking a salary kind. The constructor seeds a view model with the
 * starting kind and makes it the binding context. When the base page reports a picked item, the
 * view model maps it to a kind-and-name pair, which goes to the caller's callback.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Data.Enums;
using System;

namespace LanvoBex.Mobile.Core.Views.Salary
{
    public class SalaryTypeFilterPage : AbsTopListFilterPage
    {
            private SalaryType _salaryType;
            private Action<(SalaryType Type, string TypeName)> _filterCallback;
            private SalaryTypeListFilterViewModel _viewModel;

        /// <summary>
        /// Both arguments are optional: with no callback a selection only closes the panel, and the
        /// initial kind defaults to SalaryType.ALL.
        /// </summary>
        public SalaryTypeFilterPage(Action<(SalaryType Type, string TypeName)> filterCallback = null, SalaryType salaryType = SalaryType.ALL)
        {
            _salaryType = salaryType;
            _filterCallback = filterCallback;
            // The view model receives the starting kind so the list can reflect it.
            _viewModel = new SalaryTypeListFilterViewModel(_salaryType);
            BindingContext = _viewModel;
        }

        protected override void FilterView_ItemSelected(object sender, FilterItem e)
        {
            // The callback gets the pair before the background click is sent.
            _filterCallback?.Invoke(_viewModel.GetTypeFrom(e));
            SendBackgroundClicked();
        }

    }
}
