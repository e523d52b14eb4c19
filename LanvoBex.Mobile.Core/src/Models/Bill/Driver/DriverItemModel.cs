/*
 * Editable driver details for a bill, copied to and from a SedoExtDto. DriverId links the entry to
 * a known driver. After Complete is called, editing the name, ID card or phone clears DriverId,
 * because the text may no longer match that driver. Before Complete the model is frozen, so fields
 * can be filled without losing the id.
 */
using System;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Models.Bill.Driver
{
    public class DriverItemModel : NotificationObject
    {
        /// <summary>
        /// Starts frozen, so the initial filling keeps DriverId.
        /// </summary>
        bool _freeze = true;
        string _driverName;
        string _identityCardNo;
        string _phoneNo;
        bool _isSelected;

        public long? DriverId { get; set; }

        public string DriverName
        {
            get =>_driverName;
            set
            {
                SetProperty(ref _driverName, value);
                SetDriverIdNullIfNotFreeze();
            }
        }

        public string IdentityCardNo
        {
            get => _identityCardNo;
            set
            {
                SetProperty(ref _identityCardNo, value);
                SetDriverIdNullIfNotFreeze();
            }
        }
        public string PhoneNo
        {
            get => _phoneNo;
            set
            {
                SetProperty(ref _phoneNo, value);
                SetDriverIdNullIfNotFreeze();
            }
        }

        void SetDriverIdNullIfNotFreeze()
        {
            if (!_freeze)
            {
                DriverId = null;
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Unfreezes the model and returns this, so the call can be chained after construction and
        /// filling.
        /// </summary>
        public DriverItemModel Complete()
        {
            _freeze = false;
            return this;
        }

        public void Apply(SedoExtDto sedoExtDto)
        {
            // After Complete, each of these setters clears DriverId, so the id is assigned last to
            // keep it.
            DriverName = sedoExtDto?.DriverName;
            PhoneNo = sedoExtDto?.DriverPhone;
            IdentityCardNo = sedoExtDto?.IDCard;
            // A null, missing or non-numeric id string becomes null; for example, "42" gives 42
            // and "abc" gives null.
            DriverId = Int64.TryParse(sedoExtDto?.DriverId, out long res) ? res : null as long?;
        }

        public void Apply(DriverItemModel itemModel)
        {
            DriverName = itemModel?.DriverName;
            PhoneNo = itemModel?.PhoneNo;
            IdentityCardNo = itemModel?.IdentityCardNo;
            // The id is copied last so the clearing done by the setters above does not erase it.
            DriverId = itemModel?.DriverId;
        }
        
        public void CCToSedoExt(SedoExtDto sedoExtDto)
        {
            sedoExtDto.DriverName = DriverName;
            sedoExtDto.DriverPhone = PhoneNo;
            sedoExtDto.IDCard = IdentityCardNo;
            // A null id is written as null, not as an empty string.
            sedoExtDto.DriverId = DriverId == null ? null : DriverId.Value.ToString();
        }
    }
}
