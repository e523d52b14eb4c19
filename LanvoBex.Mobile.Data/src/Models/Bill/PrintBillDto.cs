using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// 打印单据：表头与产品行，金额、数量和日期都已是要打印的文字
    /// </summary>
    public class PrintBillDto
    {
        public string CompanyName { get; set; }

        public string CompanyAddress { get; set; }

        public string Phone { get; set; }

        public string CustomerName { get; set; }

        public string CustomerAddress { get; set; }

        public string SaleTypeName { get; set; }

        public string CreatorName { get; set; }

        public string CreatorPhone { get; set; }

        public string TotalMoeny { get; set; }

        public string BillDate { get; set; }

        public string Remark { get; set; }

        public string BillTypeSubName { get; set; }

        public long SourceSysTypeId { get; set; }

        public List<PrintProductDto> Products { get; set; }
    }

    /// <summary>
    /// 打印单据的产品行
    /// </summary>
    public class PrintProductDto
    {
        public string BarCode { get; set; }

        public string Name { get; set; }

        public string Quantity { get; set; }

        public string UnitName { get; set; }

        public string UnitPrice { get; set; }

        public string SubtotalMoney { get; set; }

        public OrderItemType OrderItemType { get; set; }
    }
}
