/*
 * Turns one SedoOrderSearchItemDto into display models for the price-approval screens.
 * PriceAuditItemModel copies the order header and works out a Status. It groups the detail lines
 * into PriceAuditProductModel entries, and each detail line becomes one
 * PriceAuditProductUnitModel. The status flags here apply the same rules as the detail view
 * model's properties.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class PriceAuditItemModel : NotificationObject
    {
        public PriceAuditItemModel()
        {
        }

        public PriceAuditItemModel(SedoOrderSearchItemDto dto)
        {
            Id = dto.Id;
            CustomerId = dto.CustId;
            CustomerName = dto.CustName;
            BusinessLineId = dto.CustBussLineId ?? 0;
            // Id and BillId both take dto.Id.
            BillId = dto.Id;
            BillNo = dto.BillNo;
            BillDate = dto.DoBillDate;
            Justification = dto.PriceApprovalContent;
            AuditorCount = dto.PriceApprovalTotal;
            ApprovedCount = dto.PriceApprovalCount;
            TotalDiscount = dto.TotalDiscount ?? 0;

            // This counts detail lines, not grouped products. One product ordered in two units
            // counts as 2 here but gives one entry in Products.
            ProductQuantity = dto.Details.Count;

            TotalGrossRate = dto.GrossProfit;
            // A StatusId of "1" forces Status 0, so IsCanceled is true whatever the approval
            // status is. Otherwise a null PriceApprovalStatus also becomes 0.
            if (dto.StatusId == "1")
            {
                Status = 0;
            }
            else
            {
                Status = dto.PriceApprovalStatus ?? 0;
            }

            // Lines are grouped on product id, code and name together, so lines for one id with a
            // different code or name become separate products. Each group's photo is taken from
            // its first line.
            var tempDetails = dto.Details.GroupBy(detail => new {detail.ProdId, detail.ProdCode, detail.ProdName})
                .Select(g => new PriceAuditProductModel()
                {
                    Id = g.Key.ProdId,
                    Name = g.Key.ProdName,
                    PhotoUrl = g.FirstOrDefault()?.ProdPhotoFullUrl,
                    Units = g.Select(t => new PriceAuditProductUnitModel(t)).ToList()
                }).ToList();
            Products = tempDetails;
        }

        public long Id { get; set; }

        public string CustomerName { get; set; }

        public long CustomerId { get; set; }

        public long BusinessLineId { get; set; }

        public long BillId { get; set; }

        public string BillNo { get; set; }

        public DateTime BillDate { get; set; }

        public string Justification { get; set; }

        public int AuditorCount { get; set; }

        public int ApprovedCount { get; set; }

        public decimal TotalDiscount { get; set; }

        public decimal? TotalGrossRate { get; set; }

        public List<PriceAuditProductModel> Products { get; set; }

        /// <summary>
        /// The parameterless constructor leaves Products null, so Products must be assigned before
        /// this is read. It yields at most three products.
        /// </summary>
        public IEnumerable<PriceAuditProductModel> ShowsProducts => Products.Take(3);

        public int ProductQuantity { get; set; }

        public int Status { get; set; }

        #region 显示属性

        public bool ShowProcessButton => Status.In(2, 3, 0);

        public bool ShowCustomerButton => Status.In(1);

        public bool ShowOperateButton => Status.In(1);

        public bool IsAccepted => Status == 2;

        public bool IsRejected => Status == 3;

        public bool IsCanceled => Status <= 0;

        #endregion
    }

    public class PriceAuditProductModel : NotificationObject
    {
        public long Id { get; set; }

        public string PhotoUrl { get; set; }

        public string Name { get; set; }

        public List<PriceAuditProductUnitModel> Units { get; set; }
    }

    public class PriceAuditProductUnitModel : NotificationObject
    {
        public PriceAuditProductUnitModel()
        {
        }

        public PriceAuditProductUnitModel(SedoOrderSearchDetailDto dto)
        {
            Id = dto.UnitId;
            Name = dto.UnitName;
            // The unit type comes from the dto's unit list entry whose id matches, and falls back
            // to Purchase when the list is null or has no match.
            Type = dto.Units?.FirstOrDefault(t => t.UnitId == dto.UnitId)?.UnitType ?? UnitTypeEnum.Purchase;
            // With no DetailPriceApproval, PolicyPrice is zero and ApplyType is null.
            PolicyPrice = dto.DetailPriceApproval?.ApprovalSrcPrice ?? decimal.Zero;
            ApplyPrice = dto.Price;
            ApplyType = dto.DetailPriceApproval?.ApprovalSrcType;
            Quantity = dto.Quantity;
            GrossRate = dto.GrossProfit;
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public UnitTypeEnum Type { get; set; }

        /// <summary>
        /// 政策价
        /// </summary>
        public decimal PolicyPrice { get; set; }

        /// <summary>
        /// 申请价
        /// </summary>
        public decimal ApplyPrice { get; set; }

        public string ApplyType { get; set; }

        public string ApplyTypeName
        {
            get
            {
                // The match ignores case by lowering the value first. A null or unknown ApplyType
                // gives an empty string.
                switch (ApplyType?.ToLowerInvariant())
                {
                    case "priceset":
                        return "价格套";
                    case "promotion":
                        return "促销价";
                    default:
                        return string.Empty;
                }
            }
        }

        public decimal Quantity { get; set; }

        public decimal GrossRate { get; set; }
    }
}
