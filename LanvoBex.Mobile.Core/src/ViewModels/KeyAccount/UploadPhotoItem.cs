/*
 * Photo section of the consumption form, built on AddPhotoViewModel, which records whether the
 * user changed the photos. Back-filling loads an existing record's id and photos; on commit it
 * uploads pending images and writes the remote photo list and the changed flag into the shared
 * parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    /// <summary>
    /// Describes the operations for this type.
    /// </summary>
    public class UploadPhotoItem : AddPhotoViewModel<ConsumptionPhoto>, IFillinConsumptionItem
    {
        private long _consumptionId;
        /// <summary>
        /// Goes from false to true on the first PhotoItemsChanged event and is never reset.
        /// </summary>
        private bool _updatePhoto;

        public UploadPhotoItem()
        {
            PhotoItemsChanged += UploadPhotoItem_PhotoItemsChanged;
        }

        private void UploadPhotoItem_PhotoItemsChanged(object? sender, EventArgs e)
        {
            if (!_updatePhoto)
            {
                _updatePhoto = true;
            }
        }

        public override bool ShowTitle => true;

        public void BackFillConsumption(ConsumptionParam consumptionParam)
        {
            _consumptionId = consumptionParam.Id;
            AddPhotoFromItem(consumptionParam.KaCompetitiveSurveyPhotoListDtos);
        }

        public async Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam)
        {
            // The flag is read before the upload, so it reports changes made by the user rather
            // than by the upload itself.
            consumptionParam.IsUpdatePhoto = _updatePhoto;
            await UploadAllImage();
            // Replaces the parameter's photo list with the Remote entry of every photo item, old
            // and new.
            consumptionParam.KaCompetitiveSurveyPhotoListDtos = PhotoItems.Select(photoItem => photoItem.Remote).ToList();
        }

        /// <summary>
        /// New uploads are tagged with the id taken at back-fill; for a new record it stays 0,
        /// since BackFillConsumption never ran.
        /// </summary>
        protected override ConsumptionPhoto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new ConsumptionPhoto()
            {
                SurveyId = _consumptionId,
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl
            };
        }

        /// <summary>
        /// The same full URL serves for both deleting and showing a photo.
        /// </summary>
        protected override string GetRemoteDeletePath(ConsumptionPhoto remote)
        {
            return remote.PhotoPathUrl;
        }

        protected override string GetRemoteShowPath(ConsumptionPhoto remote)
        {
            return remote.PhotoPathUrl;
        }
    }
}
