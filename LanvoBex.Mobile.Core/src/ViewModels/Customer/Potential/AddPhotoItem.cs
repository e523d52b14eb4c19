/*
 * Photo row of the potential-customer form that wraps a PotentialCustomerPhotoViewModel and feeds
 * its photos into the create or update request. The constructor builds the photo view model, and
 * BackFillContent seeds it from the loaded customer's photo records when there are any. At submit
 * time the photos are uploaded and the returned records are written to the request, together with
 * a flag saying whether the photo list changed.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class AddPhotoItem:IPotentialCustomerItem, ICOUPotItem
    {
        public CreateOrUpdatPotItemType ItemType => CreateOrUpdatPotItemType.AddPhoto;

        private bool _isUpdate;

        /// <summary>
        /// Set by the first PhotoItemsChanged event and never cleared again; it is sent as
        /// IsUpdatePhoto.
        /// </summary>
        private bool _isPhotoChanged = false;

        public PotentialCustomerPhotoViewModel ViewModel { get; }
        public AddPhotoItem(bool isUpdate)
        {
            _isUpdate = isUpdate;
            ViewModel = new PotentialCustomerPhotoViewModel(_isUpdate);
            ViewModel.PhotoItemsChanged += OnPhotoItemsChanged;
        }

        private void OnPhotoItemsChanged(object sender, EventArgs e)
        {
            _isPhotoChanged = true;
        }

        public void BackFillContent(PotentialCustomerUpdateDto updateCustomer)
        {
            if (updateCustomer.KACustomerPhotoDtos != null)
            {
                ViewModel.AddPhotoFromItem(updateCustomer.KACustomerPhotoDtos);
            }
        }

        public async Task CreateCustomer(PotentialCustomerDto createCustomer)
        {
            createCustomer.IsUpdatePhoto = _isPhotoChanged;
            createCustomer.KACustomerPhotoDtos = await ViewModel.UploadAndGetReturnData();
        }

        public string CheckEmptyErrorMessage { get; }

        /// <summary>
        /// Photos are optional, so this row never blocks submission.
        /// </summary>
        public bool CheckFilled()
        {
            return true;
        }

        public virtual Task InitAsync()
        {
            return null;
        }
    }
}
