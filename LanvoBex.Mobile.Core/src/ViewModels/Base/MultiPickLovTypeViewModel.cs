/*
 * Multi-select picker over LovTypeDto items that come from a function the caller supplies,
 * filtered in memory and shown as a single page. The caller's list of selected codes is read to
 * pre-check rows and is edited in place as rows are toggled, so it holds the current picks even
 * before commit. The constructor starts a refresh immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public class MultiPickLovTypeViewModel : MultiSelectViewModel<LovTypeDto>
    {
        private Func<List<LovTypeDto>>? _getSourceFunc;
        private List<string> _selectCode;

        public MultiPickLovTypeViewModel(List<string> selectCode, Func<List<LovTypeDto>>? getSourceFun, Action<List<LovTypeDto>>? callback) : base(callback) 
        {
            _selectCode = selectCode;
            _getSourceFunc = getSourceFun;
            RefreshAsync();
        }

        protected override string GetText(LovTypeDto dto)
        {
            return dto.Name;
        }

        protected override bool IsChecked(LovTypeDto dto)
        {
            // A row is checked when any code in the list equals its Code; with a null list the
            // comparison yields null, which reads as unchecked.
            return _selectCode?.Where(item => string.Equals(dto.Code, item)).Count() > 0;
        }

        protected override async Task<List<LovTypeDto>?> LoadDtoAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() => _getSourceFunc?.Invoke()?.Where(item =>
            {
                // A null SearchText keeps every item; otherwise an item stays if its Code or Name
                // contains the text, case-sensitively, and items with both null drop out.
                if (SearchText != null)
                {
                    if (item.Code?.Contains(SearchText) == true || item.Name?.Contains(SearchText) == true)
                    {
                        return true;
                    }
                    return false;
                }

                return true;
            })?.ToList());
        }

        protected override void OnItemSelectedChange(MultiSelectItem<LovTypeDto> item)
        {
            if (!item.IsSelected)
            {
                _selectCode.Remove(item.OriginalData.Code);
            }
            else
            {
                _selectCode.Add(item.OriginalData.Code);
            }
        }

        /// <summary>
        /// The whole source loads at once, so no further page is ever requested.
        /// </summary>
        protected override bool HasMore(IEnumerable<MultiSelectItem<LovTypeDto>> result)
        {
            return false;
        }
    }
}
