/*
 * Copies data field by field between stored entities and transfer objects for purchase-order links
 * on detail lines, batch rows, bill extension data, drivers and car ships. Each method builds a
 * new object from its single source and keeps no state, so calls can come in any order. Only the
 * batch mapping reads the clock or touches ids beyond copying them. Some directions copy fewer
 * fields than others, and some fill in defaults, so a round trip does not always give back an
 * equal object.
 */
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using System;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static class SedoExtensions
    {
        /// <summary>
        /// Maps a newly created purchase link, setting only the order, quantity, unit and client
        /// code fields. Id, SedoDetailId, the shop pricing fields and IsValid are not assigned, so
        /// they keep whatever the entity starts with.
        /// </summary>
        public static SedoDetailExtEntity ToSaveEntity(this SedoPurchaseCreateDto dto)
        {
            return new SedoDetailExtEntity
            {
                PoId = dto.PoId,
                PoDetailId = dto.PoDetailId,
                PoBillNo = dto.PoBillNo,
                UseQty = dto.UseQty,
                UseUnitId = dto.UseUnitId,
                UseUnitName = dto.UseUnitName,
                ProductClientCode = dto.ProductClientCode
            };
        }

        /// <summary>
        /// Maps an existing link in full, carrying over Id and SedoDetailId so the saved row
        /// matches the one it came from. IsValid is forced to true whatever the source says.
        /// </summary>
        public static SedoDetailExtEntity ToSaveEntity(this SedoPurchaseOrderDto dto)
        {
            return new SedoDetailExtEntity
            {
                Id = dto.Id,
                SedoDetailId = dto.SedoDetailId,
                PoId = dto.PoId,
                PoDetailId = dto.PoDetailId,
                PoBillNo = dto.PoBillNo,
                UseQty = dto.UseQty,
                UseUnitId = dto.UseUnitId,
                UseUnitName = dto.UseUnitName,
                ProductClientCode = dto.ProductClientCode,
                ShopProductId = dto.ShopProductId,
                ShopProductUnitId = dto.ShopProductUnitId,
                ShopOrderingUnitId = dto.ShopOrderingUnitId,
                ShopOrderingUnitName = dto.ShopOrderingUnitName,
                ShopOrderingOriginalPrice = dto.ShopOrderingOriginalPrice,
                ShopOrderingQty = dto.ShopOrderingQty,
                MiaoshaPrice = dto.MiaoshaPrice,
                ShopOrderingPrice = dto.ShopOrderingPrice,
                ShopOrderingAmount = dto.ShopOrderingAmount,
                PriceSetId = dto.PriceSetId,
                PromotionType = dto.PromotionType,
                PurchasePrice = dto.PurchasePrice,
                IsMiaosha = dto.IsMiaosha,
                IsValid = true
            };
        }

        /// <summary>
        /// Reverse of the full mapping, with the same business fields. IsValid is not copied
        /// because the dto receives no such field here.
        /// </summary>
        public static SedoPurchaseOrderDto Dto(this SedoDetailExtEntity entity) => new SedoPurchaseOrderDto
        {
            Id = entity.Id,
            SedoDetailId = entity.SedoDetailId,
            PoId = entity.PoId,
            PoDetailId = entity.PoDetailId,
            PoBillNo = entity.PoBillNo,
            UseQty = entity.UseQty,
            UseUnitId = entity.UseUnitId,
            UseUnitName = entity.UseUnitName,
            ProductClientCode = entity.ProductClientCode,
            ShopProductId = entity.ShopProductId,
            ShopProductUnitId = entity.ShopProductUnitId,
            ShopOrderingUnitId = entity.ShopOrderingUnitId,
            ShopOrderingUnitName = entity.ShopOrderingUnitName,
            ShopOrderingOriginalPrice = entity.ShopOrderingOriginalPrice,
            ShopOrderingQty = entity.ShopOrderingQty,
            MiaoshaPrice = entity.MiaoshaPrice,
            ShopOrderingPrice = entity.ShopOrderingPrice,
            ShopOrderingAmount = entity.ShopOrderingAmount,
            PriceSetId = entity.PriceSetId,
            PromotionType = entity.PromotionType,
            IsMiaosha = entity.IsMiaosha,
            PurchasePrice = entity.PurchasePrice
        };

        /// <summary>
        /// CreateTime and ModifyTime are each set from the local clock when the object is built.
        /// They come from two separate reads, so they can differ slightly. The result is the return
        /// value of EnsureAndGenerateId called on the new entity, not the bare initializer.
        /// </summary>
        public static BatchDetailEntity ToEntity(this BillDetailBatchDto dto) => new BatchDetailEntity
        {
            Id = dto.Id,
            BaseUnitQty = dto.BaseUnitQty,
            BatchNo = dto.BatchNo,
            BillDetailId = dto.BillDetailId,
            CreateTime = DateTime.Now,
            IsValid = true,
            MinUnitQty = dto.MinUnitQty,
            ModifyTime = DateTime.Now,
            ShipperCode = dto.ShipperCode
        }.EnsureAndGenerateId();

        /// <summary>
        /// Drops the timestamps and IsValid, so only the batch quantities, identity and shipper
        /// code leave the store.
        /// </summary>
        public static BillDetailBatchDto ToDto(this BatchDetailEntity entity) => new BillDetailBatchDto
        {
            BaseUnitQty = entity.BaseUnitQty,
            BatchNo = entity.BatchNo,
            BillDetailId = entity.BillDetailId,
            Id = entity.Id,
            MinUnitQty = entity.MinUnitQty,
            ShipperCode = entity.ShipperCode
        };

        /// <summary>
        /// Null coupon fields become concrete values: a null CouponAmount is read back as 0, and a
        /// null IsCoupon or IsAutoRetrun as false.
        /// </summary>
        public static SedoExtDto ToDto(this SedoExtEntity entity) => new SedoExtDto
        {
            Id = entity.Id,
            AcctCheckAmount = entity.AcctCheckAmount,
            AcctStatusId = entity.AcctStatusId,
            ArrivalDate = entity.ArrivalDate,
            CarShipId = entity.CarShipId,
            CouponAmount = entity.CouponAmount ?? 0,
            DriverId = entity.DriverId,
            DriverName = entity.DriverName,
            DriverPhone = entity.DriverPhone,
            IDCard = entity.IDCard,
            VehicleNumber = entity.VehicleNumber,
            IsCoupon = entity.IsCoupon ?? false,
            IsAutoRetrun = entity.IsAutoRetrun ?? false
        };

        /// <summary>
        /// The entity's Id is the billId argument and not any id on the dto, so each extension row
        /// is keyed by its bill. For example, ToEntity(dto, 42) saves a row with Id 42, and ToDto
        /// on that row returns Id 42. Null coupon values are stored as 0 or false, and IsValid is
        /// always set to true.
        /// </summary>
        public static SedoExtEntity ToEntity(this SedoExtDto dto, long billId) => new SedoExtEntity
        {
            AcctCheckAmount = dto.AcctCheckAmount,
            AcctStatusId = dto.AcctStatusId,
            ArrivalDate = dto.ArrivalDate,
            CarShipId = dto.CarShipId,
            CouponAmount = dto.CouponAmount ?? 0,
            DriverId = dto.DriverId,
            DriverName = dto.DriverName,
            DriverPhone = dto.DriverPhone,
            IDCard = dto.IDCard,
            VehicleNumber = dto.VehicleNumber,
            IsCoupon = dto.IsCoupon ?? false,
            IsAutoRetrun = dto.IsAutoRetrun ?? false,
            IsValid = true,
            Id = billId
        };

        /// <summary>
        /// Plain copy of the driver's identity and contact fields.
        /// </summary>
        public static DriverDto ToDto(this DriverEntity entity) => new DriverDto
        {
            Id = entity.Id,
            Code = entity.Code,
            Name = entity.Name,
            IdCard = entity.IdCard,
            Phone = entity.Phone
        };

        /// <summary>
        /// Only Id and Name are carried over.
        /// </summary>
        public static CarShipDto ToDto(this CarShipEntity entity) => new CarShipDto
        {
            Id = entity.Id,
            Name = entity.Name
        };
    }
}
