/*
 * Builds ESC/POS receipt bytes for a stock transfer bill and sends them to the printer, and
 * supplies the row model for lists of these bills. StockTransferHelper either takes a loaded DTO
 * or fetches one by id through IInventoryService, fills a missing distributor name from local
 * data, turns the DTO into bytes with GeneratePrintData and posts them through PrinterHelper, all
 * inside Proxy.GuardAsync with a loading dialog. Column layout relies on GetStringLength, which
 * counts each non-ASCII character as two columns, and on ConvertToFixedLengthString, which pads
 * text to such a width. StockTransferListItemModel copies a DTO into bindable properties, derives
 * its type name, status colors and allowed actions, and runs its commands through delegates set by
 * its owner; after a successful cancel it resets the status and raises change notifications.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ESCPOS_NET.Emitters;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    internal class StockTransferHelper
    {
        #region 工具方法

        /// <summary>
        /// Only the source-is-6, target-not-6 pair gives 还货; every other pair, including 6 to 6 and
        /// any null codes, gives 移库.
        /// </summary>
        public static string GetTypeName(string sourceWarehouseType, string targetWarehouseType)
        {
            // “还货”：从转运仓（6）移到非转运仓（1/3）
            if (sourceWarehouseType == "6" && targetWarehouseType != "6") return "还货";
            return "移库";
        }

        public static async Task PrintAsync(StockTransferInfoDto dto)
        {
            // The first delegate does the work, the second receives an exception and reports it,
            // and the third hides the loading dialog.
            await Proxy.GuardAsync(async () =>
                {
                    UserDialogs.Instance.ShowLoading("正在处理，请稍候...");
                    // The name is looked up only when the DTO lacks it, and the title line prints
                    // whatever is found; if the distributor is not in local data, the name stays
                    // null.
                    if (string.IsNullOrEmpty(dto.DistributorName))
                    {
                        var localData = DependencyService.Resolve<ILocalDataService>();
                        var distributor = await localData.GetAsync<DistributorEntity>(dto.DistributorId);
                        dto.DistributorName = distributor?.Name;
                    }

                    var printData = GeneratePrintData(dto);
                    PrinterHelper.Instance.PostPrint(printData);
                    
                    await Task.CompletedTask;
                },
                async exception =>
                {
                    UserDialogs.Instance.HideLoading();
                    // The 200 ms pause separates hiding the loading dialog from showing the toast.
                    await Task.Delay(200);
                    UserDialogs.Instance.Toast(exception.GetPromptMessage());
                },
                async () =>
                {
                    UserDialogs.Instance.HideLoading();
                    await Task.CompletedTask;
                });
        }
        public static async Task PrintAsync(long id)
        {
            await Proxy.GuardAsync(
                async () =>
                {
                    var service = DependencyService.Resolve<IInventoryService>();
                    UserDialogs.Instance.ShowLoading("正在处理，请稍候...");
                    // The loading dialog is shown before the fetch, so it also covers the network
                    // call; if the service returns null, reading DistributorName throws and the
                    // exception handler below shows the toast.
                    var dto = await service.GetStockTransferAsync(id);

                    if (string.IsNullOrEmpty(dto.DistributorName))
                    {
                        var localData = DependencyService.Resolve<ILocalDataService>();
                        var distributor = await localData.GetAsync<DistributorEntity>(dto.DistributorId);
                        dto.DistributorName = distributor?.Name;
                    }

                    var printData = GeneratePrintData(dto);
                    PrinterHelper.Instance.PostPrint(printData);
                },
                async exception =>
                {
                    UserDialogs.Instance.HideLoading();
                    await Task.Delay(200);
                    UserDialogs.Instance.Toast(exception.GetPromptMessage());
                },
                async () =>
                {
                    UserDialogs.Instance.HideLoading();
                    await Task.CompletedTask;
                });
        }

        /// <summary>
        /// 生成打印数据
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="charCount">每行字符数，58-32-（24,32，42）/38-48-（36,48，60）/80-72-（48,72,96）</param>
        /// <returns></returns>
        public static byte[] GeneratePrintData(StockTransferInfoDto dto, int charCount = 48)
        {
            // A null DTO yields null instead of print bytes.
            if (dto is null) return null;

            // The delegate receives a builder and a command emitter and appends commands in print
            // order: header, bill info, detail rows, then footer and cut.
            return PrinterHelper.GeneratePrintData((builder, command) =>
            {
                builder
                    //初始化打印机
                    .Append(command.Initialize())
                    //打印单据标题
                    .Append(command.CenterAlign())
                    .Append(command.SetStyles(PrintStyle.Bold))
                    .Append(command.PrintGBKLine($"{dto.DistributorName}-移库单"))
                    .Append(command.SetStyles(PrintStyle.None))
                    .Append(command.FeedOneLine())
                    .Append(command.LeftAlign())
                    //基础信息
                    .Append(command.PrintGBKLine($"单据日期：{dto.DoBillDate:yyyy/MM/dd}"))
                    .Append(command.PrintGBKLine($"单据编号：{dto.BillNo}"))
                    .Append(command.PrintGBKLine($"移出仓库：{dto.SrcWareHouseName}"))
                    .Append(command.PrintGBKLine($"移入仓库：{dto.DestWareHouseName}"))
                    //明细信息
                    .Append(command.PrintDashLine(charCount))
                    .Append(command.SetStyles(PrintStyle.Bold))
                    .Append(command.CenterAlign())
                    .Append(command.PrintGBKLine("【移库明细】"))
                    .Append(command.SetStyles(PrintStyle.None))
                    .Append(command.LeftAlign())
                    .Append(command.PrintDashLine(charCount))
                    .Append(command.PrintGBKLine("序号   条码   产品   数量   单位"))
                    .Append(command.PrintDashLine(charCount));
                #region 明细行

                var number = 0;
                // Names are indented by 3 columns, so they get charCount minus 3 columns; with the
                // default 48 that is 45.
                var prodNameLength = charCount - 3;
                var prodNameStartChar = GetRepeatCharString(" ", 3);
                foreach (var item in dto.Details)
                {
                    // 第一行：序号（3位，向左靠齐）
                    number += 1;
                    // The sequence number is padded on the right to 3 columns so barcodes line up,
                    // e.g. 7 becomes "7  "; numbers of 3 or more digits are not padded.
                    builder.Append(command.PrintGBKLine(ConvertToFixedLengthString(number.ToString(), 3, "end") + item.ProdMinBarCode));
                    // 第二行：产品名称
                    var prodName = string.Empty;
                    var tempLetterIndex = 0;
                    // Characters are added to prodName while they fit; when the next one would
                    // overflow, the current chunk is printed as its own line and cleared, and the
                    // loop keeps going. With 45 columns, a name of 30 Chinese characters (60
                    // columns) prints 22 characters (44 columns) on one line and leaves 8 (16
                    // columns) in prodName for the quantity line.
                    while (GetStringLength(prodName) <= prodNameLength && tempLetterIndex < item.ProdName.Length)
                    {
                        var currentChar = item.ProdName[tempLetterIndex];
                        var currentString = currentChar.ToString();
                        // The index advances only when a character fits, so a character that
                        // overflows is retried on the next, empty chunk.
                        if (GetStringLength(prodName) + GetStringLength(currentString) <= prodNameLength)
                        {
                            prodName += currentString;
                            tempLetterIndex++;
                        }
                        else
                        {
                            builder.Append(command.PrintGBKLine(prodNameStartChar + prodName));
                            prodName = string.Empty;
                        }
                    }
                    // Quantity is printed without decimals and padded on the right to 3 columns,
                    // and the unit is padded on the left to 4, so with quantity 5 and unit 箱 this
                    // gives " x5    箱", 9 columns wide.
                    var quantityAndUnit = " x" + ConvertToFixedLengthString(item.Quantity.ToString("F0"), 3, "end") + ConvertToFixedLengthString(item.UnitName, 4, "start");
                    var prodNameByteCount = GetStringLength(prodName);
                    // If the last chunk plus the quantity text fits strictly inside the name
                    // width, both share one line; continuing the example, 16 < 45 - 9, so the
                    // quantity text is left-padded to 29 columns and the line is 3 + 16 + 29 = 48
                    // columns.
                    if (prodNameByteCount < prodNameLength - GetStringLength(quantityAndUnit))
                    {
                        var line = prodNameStartChar + prodName + ConvertToFixedLengthString(quantityAndUnit, prodNameLength - prodNameByteCount);
                        builder.Append(command.PrintGBKLine(line));
                    }
                    else
                    {
                        // Otherwise the last chunk gets its own line and the quantity text is
                        // right-aligned on a full-width line.
                        builder.Append(command.PrintGBKLine(prodNameStartChar + prodName));
                        builder.Append(command.PrintGBKLine(ConvertToFixedLengthString(quantityAndUnit, charCount)));
                    }
                }
                #endregion
                #region 尾信息
                // Footer: remarks, creator, creation time, the local print time and two signature
                // blocks, each with two 30-space lines for writing, then two feeds and a full
                // paper cut.
                builder
                    .Append(command.PrintDashLine(charCount))
                    .Append(command.PrintGBKLine($"备注：{dto.Remark}"))
                    .Append(command.PrintGBKLine($"制单人 {dto.CreateUserName}"))
                    .Append(command.PrintGBKLine($"制单时间 {dto.CreateTime}"))
                    .Append(command.PrintGBKLine($"打印时间 {System.DateTime.Now}"))
                    .Append(command.PrintGBKLine("移出库管签宇"))
                    .Append(command.PrintRepeatCharLine(" ", 30))
                    .Append(command.PrintRepeatCharLine(" ", 30))            
                    .Append(command.PrintGBKLine("移入库管签字"))
                    .Append(command.PrintRepeatCharLine(" ", 30))
                    .Append(command.PrintRepeatCharLine(" ", 30))            
                    .Append(command.FeedOneLine())
                    .Append(command.FeedOneLine())
                    .Append(command.FullCut());
                #endregion
            });
        }
        /// <summary>
        /// Pads content with spaces to the given display width: "start" pads on the left
        /// (right-aligns), "end" pads on the right, and any other value returns the content
        /// unchanged. Content already at or over the width is returned as is, never cut.
        /// </summary>
        static string ConvertToFixedLengthString(string content, int length, string direct = "start")
        {
            var contentLength = GetStringLength(content);
            var spaceCount = length - contentLength;
            if (spaceCount < 1) return content;

            var startSpaceChars = GetRepeatCharString(" ", spaceCount);
            return direct switch
            {
                "start" => startSpaceChars + content,
                "end" => content + startSpaceChars,
                _ => content,
            };
        }

        /// <summary>
        /// Builds repeatCount copies of the string and passes them to Splice with an empty
        /// argument; a count of 0 produces an empty sequence.
        /// </summary>
        static string GetRepeatCharString(string @char, int repeatCount) => Enumerable.Range(0, repeatCount).Select(_ => @char).Splice("");

        /// <summary>
        /// Gives a display width by encoding to ASCII, where a character with no ASCII form becomes
        /// a '?' byte (63) and is counted twice, so 中A has width 3; a real question mark also
        /// counts as 2. Null or empty gives 0.
        /// </summary>
        static int GetStringLength(string str)
        {
            if (string.IsNullOrEmpty(str)) return 0;

            int i = 0;
            foreach (byte b in System.Text.Encoding.ASCII.GetBytes(str))
            {
                if (b == 63) i++;
                i++;
            }
            return i;
        }

        #endregion
    }
    /// <summary>
    /// 移库单列表项模型
    /// </summary>
    public class StockTransferListItemModel : NotificationObject
    {
        #region 构造

        /// <summary>
        /// Copies the DTO fields once; later changes to the DTO do not reach this model.
        /// </summary>
        public StockTransferListItemModel(StockTransferInfoDto dto, long currentUserId)
        {
            Id = dto.Id;
            BillNo = dto.BillNo;
            SourceWarehouseName = dto.SrcWareHouseName;
            TargetWarehouseName = dto.DestWareHouseName;
            Quantity = dto.TotalMinUnitQty;
            BaseUnitQuantity = dto.TotalBaseUnitQty;
            TotalWeight = dto.TotalWeight;
            BillStatus = dto.BillStatus;
            BillTypeName = StockTransferHelper.GetTypeName(dto.SrcWareHouseTypeCode, dto.DestWareHouseTypeCode);

            // 暂时不考虑数据权限 仅判断本人
            AllowCancel = dto.BillStatus == BillStatusEnum.已提交 && dto.CreateUserId == currentUserId;
            // Copying depends only on the creator, not on the bill status; AllowCancel above also
            // needs the 已提交 status, and both are get-only, so they keep their constructor values.
            AllowCopy = dto.CreateUserId == currentUserId;
        }

        #endregion

        #region 属性

        /// <summary>显示的编号</summary>
        public long Id { get; set; }

        /// <summary>单据编号</summary>
        public string BillNo { get; set; }

        /// <summary>单据类别名</summary>
        public string BillTypeName { get; set; }

        /// <summary>单据状态</summary>
        public BillStatusEnum BillStatus { get; set; }

        /// <summary>单据状态名</summary>
        public string BillStatusName => BillStatus.GetDescription();

        /// <summary>状态标签的背景色</summary>
        public Color StatusBackgroundColor => BillStatus switch
        {
            BillStatusEnum.新建 => Color.FromHex("#F2F2F2"),
            BillStatusEnum.已提交 => Color.FromHex("#F2F2F2"),
            BillStatusEnum.待入库 => Color.FromHex("#FFF5E4"),
            BillStatusEnum.已结算 => Color.FromHex("#EDF8E1"),
            _ => Color.Default,
        };

        /// <summary>状态标签的文本色</summary>
        public Color StatusTextColor => BillStatus switch
        {
            BillStatusEnum.新建 => Color.FromHex("#999999"),
            BillStatusEnum.已提交 => Color.FromHex("#666666"),
            BillStatusEnum.待入库 => Color.FromHex("#F09500"),
            BillStatusEnum.已结算 => Color.FromHex("#5AB200"),
            _ => Color.Default,
        };

        /// <summary>移出仓库名</summary>
        public string SourceWarehouseName { get; set; }

        /// <summary>移入仓库名</summary>
        public string TargetWarehouseName { get; set; }

        /// <summary>数量</summary>
        public decimal Quantity { get; set; }

        /// <summary>基础数量</summary>
        public decimal BaseUnitQuantity { get; set; }

        /// <summary>总重量</summary>
        public decimal TotalWeight { get; set; }

        /// <summary>允许作废</summary>
        public bool AllowCancel { get; }

        /// <summary>允许复制</summary>
        public bool AllowCopy { get; }

        /// <summary>打印</summary>
        public bool AllowPrint => BillStatus != BillStatusEnum.新建 && FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Print);
        #endregion

        #region 操作行为

        /// <summary>
        /// Print operation: receives the bill id.
        /// </summary>
        internal Func<long, Task> PrintAction { get; set; }

        /// <summary>作废操作</summary>
        internal Func<long, string, Task<bool>> CancelAction { get; set; }

        /// <summary>复制操作（复制成另一张未出库的单据）</summary>
        internal Func<long, Task> CopyAction { get; set; }

        /// <summary>跳转操作</summary>
        internal Func<long, BillStatusEnum, Task> GotoAction { get; set; }

        /// <summary>通知状态更改变化</summary>
        internal void NotifyStatusChanges()
        {
            // Raises change notifications for the derived properties so bound views re-read the
            // status name, action flags and colors after BillStatus changes.
            RaisePropertyChanged(nameof(BillStatusName));
            RaisePropertyChanged(nameof(AllowCancel), nameof(AllowPrint));
            RaisePropertyChanged(nameof(StatusBackgroundColor), nameof(StatusTextColor));
        }

        public ICommand PrintCommand => new AsyncCommand(async () =>
        {
            // Does nothing if no print delegate is assigned or printing is not allowed for the
            // current status or permission.
            if (PrintAction is null || !AllowPrint) return;
            await PrintAction(Id);
        });

        public ICommand CancelCommand => new AsyncCommand(async () =>
        {
            // The allow check runs before the delegate check, so a disallowed row shows the toast
            // even when no cancel delegate is set.
            if (!AllowCancel)
            {
                UserDialogs.Instance.Toast("非新建状态单据不允许作废");
                return;
            }
            if (CancelAction is null) return;

            // The delegate receives the id and bill number and returns whether the cancel
            // succeeded; only then is the row updated.
            if (await CancelAction(Id, BillNo))
            {
                // A cancelled bill goes back to 新建, which also makes AllowPrint false and changes
                // the status colors.
                BillStatus = BillStatusEnum.新建;
                NotifyStatusChanges();
            }
        });

        public ICommand CopyCommand => new AsyncCommand(async () =>
        {
            if (CopyAction is null) return;
            await CopyAction(Id);
        });

        public ICommand GotoCommand => new AsyncCommand(async () =>
        {
            if (GotoAction is null)
            {
                return;
            }
            // Passes the current status along with the id, so the target receives the status after
            // any cancel made on this row.
            await GotoAction(Id, BillStatus);
        });
        #endregion
    }
}
