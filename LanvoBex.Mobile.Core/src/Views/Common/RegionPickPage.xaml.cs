/*
 * Hosts a region picker whose state lives in a view model taken from the XAML binding context. The
 * constructor routes that view model's clear and select callbacks into the base picker's OnCleared
 * and OnSelected, and the public setters pass initial values and options straight to the view
 * model. The constructor with arguments runs the parameterless one first, so _viewmodel is ready
 * before it is used.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegionPickPage : DataPickPage
    {
        private readonly RegionPickViewModel _viewmodel;

        public RegionPickPage()
        {
            InitializeComponent();

            // InitializeComponent must have set a RegionPickViewModel as binding context, or this
            // cast or the next line throws.
            _viewmodel = (RegionPickViewModel)BindingContext;

            _viewmodel.ClearCallback = new Action(OnCleared);
            _viewmodel.SelectCallback = new Action<RegionPickItemModel>((data) =>
            {
                // A null pick is reported as Id 0 with empty strings, keeping the same FullPath
                // and FullName keys so callers read both cases alike.
                if (data == null)
                {
                    OnSelected(new DataPickResult(0, string.Empty, string.Empty, new System.Collections.Generic.Dictionary<string, object>
                    {
                        { "FullPath", string.Empty },
                        { "FullName", string.Empty }
                    }));
                    return;
                }

                OnSelected(new DataPickResult(data.Id, data.Name, data.Code, new System.Collections.Generic.Dictionary<string, object>
                {
                    { "FullPath", data.FullId },
                    { "FullName", data.FullName }
                }));
            });

            _viewmodel.ShowSubmitButton = false;
        }

        public RegionPickPage(bool showAllRegions, int? requiredLevel = null) : this()
        {
            _viewmodel.ShowAllRegions = showAllRegions;
            _viewmodel.RequiredLevel = requiredLevel;
            // The submit button shows only when no level is required; for example, requiredLevel 3
            // hides it.
            _viewmodel.ShowSubmitButton = !requiredLevel.HasValue;
        }

        private async void OnPageLoaded(object sender, EventArgs e)
        {
            // Asks the view model for the current location once the page has loaded.
            await _viewmodel.GetCurrentLocationAsync();
        }

        /// <summary>
        /// 设置是否支持清空
        /// </summary>
        public void SetCanClear(bool canClear)
        {
            _viewmodel.CanClear = canClear;
        }

        /// <summary>
        /// 设置初始值
        /// </summary>
        public void SetValue(long branchId)
        {
            // An unchanged branch id leaves the view model untouched.
            if (_viewmodel.BranchId == branchId)
            {
                return;
            }
            _viewmodel.BranchId = branchId;
        }

        /// <summary>
        /// 设置初始值
        /// </summary>
        public void SetValue(string fullPath, string fullName)
        {
            // The current selection is cleared only if the path or the name differs, so setting
            // the same values again keeps it.
            if (_viewmodel.RegionFullPath != fullPath
                || _viewmodel.RegionFullName != fullName)
            {
                _viewmodel.ClearSelected();
            }

            _viewmodel.RegionFullPath = fullPath;
            _viewmodel.RegionFullName = fullName;
        }

        /// <summary>
        /// 远程属性
        /// </summary>
        public void SetIs(bool isRemote, long bussinessId)
        {
            _viewmodel.IsRemote = isRemote;
            _viewmodel.BussLineId = bussinessId;
        }

        public override DataPickBaseViewModel Viewmodel => _viewmodel;
    }
}
