/*
 * Wraps a DailyChemicalRouteResDto for display. It passes its fields through read-only and adds an
 * IsSelected flag that raises change notifications through SetProperty.
 */
using System;
using LanvoBex.Mobile.Data.Models.DaliyChemical;

namespace LanvoBex.Mobile.Core.Models.DaliyChemical
{
    public class VisitRouteModel : NotificationObject
    {
        private bool _isSelected;

        public VisitRouteModel(DailyChemicalRouteResDto dto)
        {
            Dto = dto;
        }

        /// <summary>
        /// Must not be null, because every pass-through property reads from it.
        /// </summary>
        public DailyChemicalRouteResDto Dto { get; }

        public string Name => Dto.Name;

        public int ShopCount => Dto.ShopCount;

        public string CreatedByUserName => Dto.CreateUserName;

        public long Id => Dto.Id;

        public DateTime CreateTime => Dto.CreateTime;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref this._isSelected, value);
        }
    }
}
