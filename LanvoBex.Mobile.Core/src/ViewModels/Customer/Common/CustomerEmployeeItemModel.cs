/*
 * Pick-list item for an employee linked to a customer, with product-line relation data, a remark
 * and a default flag. Row commands let the UI remove the item through a delegate the owner
 * supplies, toggle its validity and set it as default. Only IsDefault raises change notification
 * here; the other added properties are plain auto-properties.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    public class CustomerEmployeeItemModel : DataPickItemModel
    {
        private bool _isDefault;

        public CustomerEmployeeItemModel()
        {
        }

        public CustomerEmployeeItemModel(long id, string name, string code, bool isValid) : base(id, name, code,
            isValid)
        {
        }

        public CustomerEmployeeItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }

        public string Remark { get; set; }

        public bool IsDefault
        {
            get => _isDefault;
            set => SetProperty(ref _isDefault, value);
        }

        /// <summary>
        /// 产品线Id
        /// </summary>
        public long ProductLineId { get; set; }

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProductLineName { get; set; }

        /// <summary>
        /// 客户业务人员关系Id
        /// </summary>
        public long RelationId { get; set; }

        #region Command

        public Action<CustomerEmployeeItemModel> RemoveDelegate { get; set; }

        /// <summary>
        /// Removal is left to the owner through RemoveDelegate, and nothing happens if none is set.
        /// A new Command is built on each read of the property.
        /// </summary>
        public ICommand RemoveCommand => new Command((async () =>
        {
            RemoveDelegate?.Invoke(this);
        }));

        public ICommand SetIsValidCommand => new Command((() =>
        {
            // Toggling is refused while RelationId is still 0, its default value.
            if (RelationId == default)
            {
                return;
            }

            IsValid = !IsValid;
        }));

        public ICommand SetIsDefaultCommand => new Command((args =>
        {
            var val = false;
            // The command parameter may be a string, bool or int. "true" or 1 gives true, while 2
            // or any other type, including null, gives false. A string that is not a valid bool
            // makes bool.Parse throw.
            switch (args)
            {
                case string sarg:
                    val = bool.Parse(sarg);
                    break;

                case bool barg:
                    val = barg;
                    break;

                case int iarg:
                    val = iarg == 1;
                    break;
            }

            IsDefault = val;
        }));

        #endregion
    }
}
