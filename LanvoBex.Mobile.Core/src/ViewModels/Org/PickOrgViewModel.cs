/*
 * Lists branch organisations one page at a time, filtered by the typed search text, and marks as
 * checked the one whose Id matches the Id passed in; the chosen OrgDto goes to the callback given
 * to the base class.
 */
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Org
{
    /// <summary>
    /// 选择分公司
    /// </summary>
    public class PickOrgViewModel : MultiSelectViewModel<OrgDto>
    {
        private long? _selectId;
        private IBaseDataService _baseDataService;

        public PickOrgViewModel(long? selectId, Action<OrgDto> callback) : base(callback)
        {
            _selectId = selectId;
            _baseDataService = GetService<IBaseDataService>();
            PlaceHolder = "请输入分公司名称";
            Title = "选择分公司";
            // The first page load starts here in the constructor, with the title and placeholder
            // already set.
            RefreshAsync();
        }
        
        protected override string GetText(OrgDto dto) => dto.Name;

        /// <summary>
        /// With no selectId nothing is checked; otherwise only the org with that exact Id is.
        /// </summary>
        protected override bool IsChecked(OrgDto dto) => _selectId.HasValue && _selectId.Value == dto.Id;

        protected override async Task<List<OrgDto>> LoadDtoAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // SearchText goes to CodeName, and the type filter is fixed to the values 1 and 3 for
            // every page, while the page number comes from the base class.
            return await _baseDataService.LookupOrgAsync(new OrgQueryCondition()
            {
                CodeName = SearchText,
                Types = new List<int>() { 1, 3 }
            }, new QueryPageParams
            {
                PageNum = pageNumber,
                PageSize = PageSize
            });
        }
    }
}
