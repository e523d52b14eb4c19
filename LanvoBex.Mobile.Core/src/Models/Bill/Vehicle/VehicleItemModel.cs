/*
 * Holds a bill's vehicle licence and numeric vehicle id, and copies them from and back to a
 * SedoExtDto or another item. The item starts frozen, so setting VehicleLicence keeps VehicleId;
 * after Complete, any licence change clears VehicleId. Each Apply sets the licence before the id,
 * so the id it sets is the one that remains.
 */
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Models.Bill.Vehicle
{
    public class VehicleItemModel : NotificationObject
    {
        private bool _isSelected;
        /// <summary>
        /// Starts true so that values loaded before Complete keep the id that came with them.
        /// </summary>
        private bool _freeze = true;
        private string _vehicleLicence;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
        public long? VehicleId { get; set; }
        public string VehicleLicence
        {
            get => _vehicleLicence;
            set
            {
                SetProperty(ref _vehicleLicence, value);
                // Runs on every set, even when the licence value is unchanged.
                SetIdNullIfNotFreeze();
            }
        }

        private void SetIdNullIfNotFreeze()
        {
            if (!_freeze)
            {
                VehicleId = null;
            }
        }

        public void Apply(SedoExtDto sedoExtDto)
        {
            VehicleLicence = sedoExtDto?.VehicleNumber;
            // Must follow the licence line, because that line may have just cleared the id; a
            // CarShipId that is null or not a whole number gives null.
            VehicleId = long.TryParse(sedoExtDto?.CarShipId, out var vid)
                ? vid
                : (long?)null;
        }

        public VehicleItemModel Complete()
        {
            _freeze = false;
            return this;
        }

        public void Apply(VehicleItemModel itemModel)
        {
            VehicleLicence = itemModel?.VehicleLicence;
            VehicleId = itemModel?.VehicleId;
        }

        /// <summary>
        /// The argument must not be null; a null VehicleId is written as a null CarShipId.
        /// </summary>
        public void CCToSedoExt(SedoExtDto sedoExtDto)
        {
            sedoExtDto.VehicleNumber = VehicleLicence;
            sedoExtDto.CarShipId = VehicleId?.ToString();
        }

    }
}
