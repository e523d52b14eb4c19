/*
 * Converts between the mobile store's saved entities and the DTOs used for sales orders, using
 * static extension methods that copy properties one by one into a newly built object. Purchase
 * lines go to and from SedoDetailExtEntity, and batch details, order extension data, drivers and
 * car-ship records each have their own mapping. No state is shared between calls. Three of the
 * four methods that build an entity set IsValid to true, the create-DTO overload leaves it
 * untouched, and the DTO-producing methods never copy IsValid back.
 */
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Extensions
{
    /// <summary>
    /// 销售订单扩展类
    /// </summary>
    public static partial class SedoExtensions
    {
        /// <summary>
        /// 创建采购行数据存储实体
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static SedoDetailExtEntity ToSaveEntity(this SedoPurchaseCreateDto dto)
        {
            // The create DTO carries only the purchase-order link, usage quantity, unit and client
            // code. Id, SedoDetailId, every shop pricing field and IsValid are therefore not set
            // here and keep whatever the entity initializes them to.
            return new SedoDetailExtEntity()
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
        /// 创建采购行数据存储实体
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static SedoDetailExtEntity ToSaveEntity(this SedoPurchaseOrderDto dto)
        {
            // Copies the full purchase line, including Id and SedoDetailId, so the entity keeps
            // the DTO's identity. IsValid is set to true whatever the DTO holds, unlike the
            // create-DTO overload above.
            return new SedoDetailExtEntity()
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
                DetailFrMatchAmount = dto.DetailFrMatchAmount,

                IsMiaosha = dto.IsMiaosha,
                IsValid = true,
            };
        }


        /// <summary>
        /// 采购行数据存储实体转Dto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static SedoPurchaseOrderDto Dto(this SedoDetailExtEntity entity)
        {
            // Mirrors the full ToSaveEntity overload property for property, covering the same 23
            // properties from Id through DetailFrMatchAmount. A DTO passed through ToSaveEntity
            // and then Dto comes back with each of these values, while IsValid stays on the entity
            // only.
            return new SedoPurchaseOrderDto()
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

                PurchasePrice = entity.PurchasePrice,
                DetailFrMatchAmount = entity.DetailFrMatchAmount,

            };
        }

        /// <summary>
        /// 批次转存实体
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static BatchDetailEntity ToEntity(this BillDetailBatchDto dto)
        {
            // CreateTime and ModifyTime each read DateTime.Now separately, so they hold local time
            // and can differ by a tick. The DTO's Id is copied first. The object initializer then
            // finishes and the entity is passed to EnsureAndGenerateId, so whatever that call does
            // to the Id happens after the copy. Its result is what this method returns.
            return new BatchDetailEntity()
            {
                Id = dto.Id,
                BaseUnitQty = dto.BaseUnitQty,
                BatchNo = dto.BatchNo,
                BillDetailId = dto.BillDetailId,
                CreateTime = System.DateTime.Now,
                IsValid = true,
                MinUnitQty = dto.MinUnitQty,
                ModifyTime = System.DateTime.Now,
                ShipperCode = dto.ShipperCode,
            }.EnsureAndGenerateId<BatchDetailEntity>();
        }


        /// <summary>
        /// 批次实体转Dto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static BillDetailBatchDto ToDto(this BatchDetailEntity entity)
        {
            // Copies the six batch fields back, leaving out CreateTime, ModifyTime and IsValid,
            // which exist only on the entity side of this mapping.
            return new BillDetailBatchDto()
            {
                BaseUnitQty = entity.BaseUnitQty,
                BatchNo = entity.BatchNo,
                BillDetailId = entity.BillDetailId,
                Id = entity.Id,
                MinUnitQty = entity.MinUnitQty,
                ShipperCode = entity.ShipperCode,
            };
        }


        /// <summary>
        /// 订单实体转Dto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static SedoExtDto ToDto(this SedoExtEntity entity)
        {
            // IsCoupon and IsAutoRetrun are nullable on the entity and collapse to false through
            // ?? false. A stored null and a stored false therefore look the same in the DTO. Id is
            // taken from the entity here, whereas ToEntity below ignores the DTO's Id.
            return new SedoExtDto()
            {
                Id = entity.Id,
                AcctCheckAmount = entity.AcctCheckAmount,
                AcctStatusId = entity.AcctStatusId,
                ArrivalDate = entity.ArrivalDate,
                CarShipId = entity.CarShipId,
                CouponAmount = entity.CouponAmount,

                DriverId = entity.DriverId,
                DriverName = entity.DriverName,
                DriverPhone = entity.DriverPhone,
                IDCard = entity.IDCard,
                VehicleNumber = entity.VehicleNumber,
                IsCoupon = entity.IsCoupon ?? false,
                IsAutoRetrun = entity.IsAutoRetrun ?? false,
                TotalFrMatchAmount = entity.TotalFrMatchAmount,
                Latitude = entity.Latitude,
                Longitude = entity.Longitude,
                CustLatitude = entity.CustLatitude,
                CustLongitude = entity.CustLongitude,
                IsInvoicing = entity.IsInvoicing,
                IsPrintPrice = entity.IsPrintPrice,
                IsNeedUploadCargo = entity.IsNeedUploadCargo,
                IsJoinGift = entity.IsJoinGift
            };
        }

        /// <summary>
        /// 订单转实体
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static SedoExtEntity ToEntity(this SedoExtDto dto, long billId)
        {
            // The entity's Id comes from billId rather than from the DTO, which ties this
            // extension row to the bill it belongs to. Any Id on the DTO is dropped. A null
            // IsCoupon or IsAutoRetrun on the DTO is saved as false, and IsValid is always set to
            // true.
            return new SedoExtEntity()
            {
                AcctCheckAmount = dto.AcctCheckAmount,
                AcctStatusId = dto.AcctStatusId,
                ArrivalDate = dto.ArrivalDate,
                CarShipId = dto.CarShipId,
                CouponAmount = dto.CouponAmount,
                DriverId = dto.DriverId,
                DriverName = dto.DriverName,
                DriverPhone = dto.DriverPhone,
                IDCard = dto.IDCard,
                VehicleNumber = dto.VehicleNumber,
                IsCoupon = dto.IsCoupon ?? false,
                IsAutoRetrun = dto.IsAutoRetrun ?? false,
                IsValid = true,
                Id = billId,
                TotalFrMatchAmount = dto.TotalFrMatchAmount,
                Latitude = dto.Latitude,
                Longitude = dto.Longitude,
                CustLatitude = dto.CustLatitude,
                CustLongitude = dto.CustLongitude,
                IsInvoicing = dto.IsInvoicing,
                IsPrintPrice = dto.IsPrintPrice,
                IsNeedUploadCargo = dto.IsNeedUploadCargo,
                IsJoinGift = dto.IsJoinGift
            };
        }


        /// <summary>
        /// 司机转Dto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static DriverDto ToDto(this DriverEntity entity)
        {
            // Maps the five driver fields one to one. The driver types spell the property IdCard,
            // while the order extension types use IDCard, so the two cannot be interchanged by
            // name.
            return new DriverDto()
            {
                Id = entity.Id,
                Code = entity.Code,
                Name = entity.Name,
                IdCard = entity.IdCard,
                Phone = entity.Phone,
            };
        }

        /// <summary>
        /// 车行信息转Dto
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static CarShipDto ToDto(this CarShipEntity entity)
        {
            // Only Id and Name are carried over to the car-ship DTO.
            return new CarShipDto()
            {
                Id = entity.Id,
                Name = entity.Name
            };
        }
    }
}
