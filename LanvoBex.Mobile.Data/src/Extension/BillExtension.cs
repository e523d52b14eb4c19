/*
 * Turns flat print rows, one per product line, into one print bill per BillId. Both overloads
 * follow the same steps: group the rows by bill, copy the header from the first row of each group,
 * turn every row into a product line, and build the result eagerly with ToList. Amounts and
 * quantities use the format "#0.####", which keeps at most four decimals and drops trailing zeros,
 * so 12.5000 prints as 12.5 and 3.14159 as 3.1416.
 */
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using System.Linq;
using System.Collections.Generic;
using System;

namespace LanvoBex.Mobile.Data.Extension
{
    public static class BillExtension
    {

        public static IEnumerable<PrintBillDto> CreatePrintBill(this IEnumerable<PrintSedoProductDto> self)
        {

            // GroupBy keeps the order in which each BillId first appears; an empty input yields an
            // empty list.
            var group = self.GroupBy(item => item.BillId);
            var list = group.Select(g =>
            {
                // A group always has at least one row, so first is never null; every header field,
                // the total included, comes from this row alone.
                PrintSedoProductDto first = g.FirstOrDefault();
                // A null or empty SourceSysType falls back to Mobile; otherwise the text must be
                // numeric, or Convert.ToInt64 throws FormatException.
                PrintBillDto dto = new PrintBillDto()
                {
                    CompanyName = first.BranchName,
                    CompanyAddress = first.BranchAddress,
                    Phone = first.BranchTelephone,

                    CustomerName = first.CustName,
                    CustomerAddress = first.Address,
                    SaleTypeName = first.SaleTypeName,
                    CreatorName = first.CreateUserName,
                    CreatorPhone = first.CreateUserPhoneNumber,
                    TotalMoeny = first.TotalAmount?.ToString("#0.####"),
                    BillDate = first.BillDate?.ToString("yyyy-MM-dd"),
                    Remark = first.OrderRemark,
                    BillTypeSubName = first.BillTypeSubName,
                    SourceSysTypeId = !string.IsNullOrEmpty(first.SourceSysType) ? Convert.ToInt64(first.SourceSysType) : (long)SourceSysTypeEnum.Mobile
                };
                // Products keep the rows' order; a null quantity, price or amount stays null
                // instead of being printed as zero.
                dto.Products = g.Select(c =>
                {
                    var printProductDto = new PrintProductDto
                    {
                        BarCode = c.MinBarCode,
                        Name = c.ProdName,
                        Quantity = c.Quantity?.ToString("#0.####"),
                        UnitName = c.UnitName,
                        UnitPrice = c.Price?.ToString("#0.####"),
                        SubtotalMoney = c.Amount?.ToString("#0.####")
                    };
                    // Enum.TryParse matches names case-sensitively and also turns numeric text
                    // into a value, even one that is not defined; null or an unknown name falls
                    // back to Bill.
                    if (Enum.TryParse<OrderItemType>(c.ItemType, out OrderItemType orderItemType))
                    {
                        printProductDto.OrderItemType = orderItemType;
                    }
                    else
                    {
                        printProductDto.OrderItemType = OrderItemType.Bill;
                    }
                    return printProductDto;
                }).ToList();
                return dto;

            });

            // ToList runs the whole projection now, so later reads of the result never group the
            // source again.
            return list.ToList();
        }

        /// <summary>
        /// Same mapping for sale-order rows, except that BillDate is formatted unconditionally,
        /// with no null check.
        /// </summary>
        public static IEnumerable<PrintBillDto> CreatePrintBill(this IEnumerable<PrintSaleOrderProductDto> self)
        {

            var group = self.GroupBy(item => item.BillId);
            var list = group.Select(g =>
            {
                PrintSaleOrderProductDto first = g.FirstOrDefault();
                PrintBillDto dto = new PrintBillDto()
                {
                    CompanyName = first.BranchName,
                    CompanyAddress = first.BranchAddress,
                    Phone = first.BranchTelephone,

                    CustomerName = first.CustName,
                    CustomerAddress = first.Address,
                    SaleTypeName = first.SaleTypeName,
                    CreatorName = first.CreateUserName,
                    CreatorPhone = first.CreateUserPhoneNumber,
                    TotalMoeny = first.TotalAmount?.ToString("#0.####"),
                    BillDate = first.BillDate.ToString("yyyy-MM-dd"),
                    Remark = first.OrderRemark,
                    BillTypeSubName = first.BillTypeSubName,
                    SourceSysTypeId = !string.IsNullOrEmpty(first.SourceSysType) ? Convert.ToInt64(first.SourceSysType) : (long)SourceSysTypeEnum.Mobile
                };
                dto.Products = g.Select(c =>
                {
                    var printProductDto = new PrintProductDto
                    {
                        BarCode = c.MinBarCode,
                        Name = c.ProdName,
                        Quantity = c.Quantity?.ToString("#0.####"),
                        UnitPrice = c.Price?.ToString("#0.####"),
                        UnitName = c.UnitName,
                        SubtotalMoney = c.Amount?.ToString("#0.####")
                    };
                    if (Enum.TryParse<OrderItemType>(c.ItemType, out OrderItemType orderItemType))
                    {
                        printProductDto.OrderItemType = orderItemType;
                    }
                    else
                    {
                        printProductDto.OrderItemType = OrderItemType.Bill;
                    }
                    return printProductDto;
                }).ToList();
                return dto;

            });

            return list.ToList();
        }
    }
}
