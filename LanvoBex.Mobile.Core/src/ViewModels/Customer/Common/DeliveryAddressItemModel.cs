/*
 * One delivery address row in a list, with change-notifying address, contact and phone fields. Its
 * commands pass the row to remove and edit delegates set by the owning list. UniqueId, a temporary
 * id kept on the client, is separate from the server Id.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 送货地址模型
    /// </summary>
    public class DeliveryAddressItemModel : NotificationObject
    {
        /// <summary>
        /// 客户端存储的临时ID
        /// </summary>
        public Guid UniqueId { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long RegionId { get; set; }

        public long Id { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        private string _address;

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        /// <summary>
        /// 联系人
        /// </summary>
        private string _contactor;

        public string Contactor
        {
            get => _contactor;
            set => SetProperty(ref _contactor, value);
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        private string _telephone;

        public string Telephone
        {
            get => _telephone;
            set => SetProperty(ref _telephone, value);
        }

        public Action<DeliveryAddressItemModel> RemoveDelegate { get; set; }

        public Action<DeliveryAddressItemModel> EditDelegate { get; set; }
        
        #region Command

        /// <summary>
        /// Both commands do nothing when the matching delegate is unset. A new Command is built on
        /// each read of the property, and the delegate is looked up only when the command runs.
        /// </summary>
        public ICommand RemoveCommand => new Command((() =>
        {
            RemoveDelegate?.Invoke(this);
        }));

        public ICommand EditCommand => new Command((() =>
        {
            EditDelegate?.Invoke(this);
        }));

        #endregion
    }
}
