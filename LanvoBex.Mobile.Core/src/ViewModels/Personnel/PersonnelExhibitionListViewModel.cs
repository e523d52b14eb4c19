/*
 * Shows a paged list of personnel matched by employee number or name, reloads it when a search is
 * triggered, and opens a detail page for a tapped entry. The base class drives paging and calls
 * LoadDataAsync with each page number, and the constructor starts the first load.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Data.Models.Personnel;
using LanvoBex.Mobile.Data.Request.Personnel;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Personnel
{
    /// <summary>
    /// 人事人员列表
    /// </summary>
    public class PersonnelExhibitionListViewModel : BaseListPagingViewModel<PersonnelListItemDto>
    {
        public PersonnelExhibitionListViewModel()
        {
            _kaService = GetService<IKaService>();
            RefreshAsync();
        }

        public string SearchText { get; set; }

        private IKaService _kaService;
        protected override async Task<List<PersonnelListItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // The paged response is reduced to its Items list, which is what the base class
            // receives; SearchText is read at call time.
            return await _kaService.QueryEmployeePersonnelInfoListAsync(new PersonnelListQueryCondition
            {
                TalentEmpNoOrName = SearchText
            }, new QueryPageParams
            {
                PageNum = pageNumber,
                PageSize = PageSize
            }, cancellationToken)
                .ContinueWith(task => task.Result.Items);
        }

        /// <summary>
        /// Setting SearchText alone loads nothing; this command reruns the load with its current
        /// value.
        /// </summary>
        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });
        /// <summary>
        /// Only the tapped item's Id is passed to the detail page.
        /// </summary>
        public ICommand ItemClickCommand => new Command<PersonnelListItemDto>(async personnel => 
        {
            await NavigationHelper.PushPageAsync(new PersonnelExhibitionPage(personnel.Id));
        });
    }
}
