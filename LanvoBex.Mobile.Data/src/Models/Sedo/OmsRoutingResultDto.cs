/*
 * Reads an order routing result from JSON into an order number, an executing order number and a
 * list of nodes, each with driver and vehicle text and its own product lines. Newtonsoft's
 * JsonProperty attributes map keys such as CurRefNo, OrderDetailList, MaterialCode and PlanQty
 * onto differently named properties. Properties without the attribute bind by their own name, so
 * renaming one of them changes the key it reads.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class OmsRoutingResultDto
    {
        [JsonProperty("CurRefNo")]
        public string OrderNo { get; set; }

        public string ExecuteOrderNo { get; set; }

        public List<OmsRoutingNodeDto> Nodes { get; set; }
    }

    public class OmsRoutingNodeDto
    {
        public long Id { get; set; }

        public long BillId { get; set; }

        public string BillNo { get; set; }

        public string NodeStatus { get; set; }

        public string NodeDesc { get; set; }

        public string NodeOperator { get; set; }

        /// <summary>
        /// Kept as the raw payload string; Time gives the parsed value.
        /// </summary>
        public string NodeOperationTime { get; set; }

        /// <summary>
        /// DateTime.TryParse uses the current culture. A null, empty or unparsable string yields
        /// DateTime.MinValue instead of throwing, so such nodes sort first by Time.
        /// </summary>
        public DateTime Time => DateTime.TryParse(NodeOperationTime, out var _time) ? _time : DateTime.MinValue;

        public string OcId { get; set; }

        public string VehicleModel { get; set; }

        public string TruckPlate { get; set; }

        public string DriverName { get; set; }

        public string DriverPhone { get; set; }

        [JsonProperty("OrderDetailList")]
        public List<OmsRoutingProductDto> Products { get; set; }
    }

    public class OmsRoutingProductDto
    {
        [JsonProperty("MaterialCode")]
        public string Code { get; set; }

        [JsonProperty("MaterialName")]
        public string Name { get; set; }

        public string RefPos { get; set; }

        [JsonProperty("PlanQty")]
        public decimal PlanQuantity { get; set; }

        [JsonProperty("ShipQty")]
        public decimal DeliveryQuantity { get; set; }

        /// <summary>
        /// 签收量
        /// </summary>
        [JsonProperty("SignQty")]
        public decimal ReceiptQuantity { get; set; }

        public string Unit { get; set; }

        public string UnitName { get; set; }

        /// <summary>
        /// 执行量
        /// </summary>
        [JsonProperty("Qty")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// 商品照片路径
        /// </summary>
        [JsonProperty("ProdPhotoUrl")]
        public string PhotoKey { get; set; }

        /// <summary>
        /// 商品照片全路径
        /// </summary>
        [JsonProperty("ProdPhotoFullUrl")]
        public string PhotoUrl { get; set; }
    }
}
