/*
 * Describes one upload record and derives DisplayCode, a labelled form of Code whose label is
 * picked by Type; every other member is a plain settable value.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.DataSync
{
    /// <summary>
    /// 上传信息Dto
    /// </summary>
    public class UploadInfoDto
    {
        public long Id { get; set; }
        public DataType Type { get; set; }
        public string Title { get; set; }
        public DateTime? CreateTime { get; set; }
        public string CustomerName { get; set; }
        public string Code { get; set; }

        public string DisplayCode
        {
            get
            {

                // A null or empty Code yields an empty string before any label is chosen, so no
                // type ever shows a label with nothing after it.
                if(string.IsNullOrEmpty(Code))
                    return string.Empty;
                // Customer add/update types get the customer-code label, and sale and Sedo order
                // add, update and abolition types get the order-number label. For example,
                // SaleOrderAdd with Code "A1" gives "订单号：A1", while any type not listed returns
                // Code unchanged.
                switch (Type)
                {
                    case DataType.FbCustomerAdd:
                    case DataType.FbCustomerUpdate:
                    case DataType.CpCustomerAdd:
                    case DataType.CpCustomerUpdate:
                    case DataType.StdCustomerUpdate:
                        return "客户代码：" + Code;
                    case DataType.SaleOrderAdd:
                    case DataType.SaleOrderUpdate:
                    case DataType.SaleOrderAbolition:
                    case DataType.SedoOrderAdd:
                    case DataType.SedoOrderUpdate:
                    case DataType.SedoOrderAbolition:
                        return "订单号：" + Code;
                    case DataType.Activity:
                        return "活动单号：" + Code;
                    case DataType.SaleStandard:
                        return "销售标准代码：" + Code;
                    default:
                        return Code;
                }
            }
        }

        public bool CanEdit { get; set; }

        public bool CanDelete { get; set; }

        public long BusinessLineId { get; set; }

        public string Error { get; set; }
    }
}
