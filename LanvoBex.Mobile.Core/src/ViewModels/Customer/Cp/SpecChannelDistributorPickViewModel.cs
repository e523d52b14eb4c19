/*
 * Fills a picker with special-channel distributors. The first Initialize call looks up page 1 of
 * 30 valid distributors and marks the one whose Id equals SelectedId. Later calls only re-mark
 * selection on the loaded Items. A failed lookup is written to debug output and leaves Items
 * empty, so the next Initialize call tries again.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    /// <summary>
    /// 特殊渠道经销商选择
    /// </summary>
    public class SpecChannelDistributorPickViewModel : DataPickBaseViewModel<SpecChannelDistributorPickItemModel>
    {
        private readonly IBaseDataService _service;
        public SpecChannelDistributorPickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        /// <summary>
        /// This is async void; callers cannot await it, and errors are handled inside.
        /// </summary>
        public override async void Initialize()
        {
            // Items that are already loaded are reused, and each one's Selected flag is recomputed
            // against the current SelectedId.
            if (Items.Any())
            {
                foreach (var item in Items)
                    item.Selected = item.Id == SelectedId;
            }
            else
            {
                var condition = new SpecialChannelDistributorQueryDto()
                {
                    IsValid = true
                };
                try
                {
                    // Fixed to the first page of 30 rows, so the picker can show at most 30
                    // distributors.
                    var list = await _service.LookupSpecialChannelDistributorAsync(condition, 1, 30);
                    foreach (var item in list)
                    {
                        Items.Add(new SpecChannelDistributorPickItemModel(item) { Selected = item.Id == SelectedId });
                    }
                }
                catch (Exception ex)
                {
                    // The exception goes only to debug output, and no message reaches the user.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
            }
        }
    }

    /// <summary>
    /// Picker row for a special-channel distributor. Each constructor passes straight through to
    /// DataPickItemModel.
    /// </summary>
    public class SpecChannelDistributorPickItemModel : DataPickItemModel
    {
        public SpecChannelDistributorPickItemModel()
        {
        }

        public SpecChannelDistributorPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        public SpecChannelDistributorPickItemModel(Data.Models.BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }
    }
}
