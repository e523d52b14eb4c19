/*
 * Pages the special-price products for the activity selected in the parent
 * SpecialPriceAndGiftViewModel. It keeps no selection of its own: each LoadDataAsync reads the
 * parent's currentActivityModel. The parent therefore calls RefreshAsync after every selection
 * change.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class SpecialPriceTabViewModel : BaseListPagingViewModel<ProductItemDataModel>
    {
        private readonly IPromotionService _service;

        private SpecialPriceAndGiftViewModel _mainViewModel;

        public SpecialPriceTabViewModel(SpecialPriceAndGiftViewModel mainViewModel)
        {
            _service = GetService<IPromotionService>();
            _mainViewModel = mainViewModel;
        }

        protected override async Task<List<ProductItemDataModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var requestDto = new SpecialQueryDto
            {
                PageNum = pageNumber,
                PageSize = 20
            };

            // With no activity selected, PromotionId keeps its default value.
            if (_mainViewModel.currentActivityModel != null)
            {
                requestDto.PromotionId = _mainViewModel.currentActivityModel.Id;
            }

            try
            {
                // Convert() here keeps the default of showing original prices, unlike the
                // full-gift tab. A null or empty result becomes an empty list. A failure,
                // including one surfacing through task.Result, shows a bottom toast and yields an
                // empty list.
                return await _service.SearchSpeialProductAsync(requestDto, cancellationToken)
                    .ContinueWith(task => !task.Result.IsNullOrEmpty() ? task.Result.Convert() : new List<ProductItemDataModel>());
            }
            catch (Exception e)
            {
                this.DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
                return new List<ProductItemDataModel>();
            }
        }


    }
}
