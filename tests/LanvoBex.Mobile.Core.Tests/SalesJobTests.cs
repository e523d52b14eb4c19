using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.CommunityToolkit.ObjectModel;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 7, creating a sale order: the cart that the product list fills and the confirm screen
    /// reads, and the checks the confirm screen runs before it submits.
    /// </summary>
    [Collection("XamarinForms")]
    public class SalesJobTests
    {
        static SalesJobTests() => Phone.Prepare();

        private static CartItem Line(long productId, OrderItemType itemType, params (string Unit, decimal Quantity, decimal Price, decimal Discounts)[] units)
        {
            var item = new CartItem { ProductId = productId, ProductName = "菜籽油", ItemType = itemType, WarehouseId = 7 };
            var unitId = 1;
            foreach (var (unit, quantity, price, discounts) in units)
            {
                item[unitId] = new CartItemUnit { UnitId = unitId++, UnitName = unit, Quantity = quantity, Price = price, Discounts = discounts };
            }
            return item;
        }

        /// <summary>
        /// The cart keeps one line per product and item type (a gift line beside the sold one), a
        /// line added again replaces the old one, and the totals sum price × quantity less the
        /// discount of every unit.
        /// </summary>
        [Fact]
        public void Cart_totals_sum_every_unit_and_keep_gift_lines_apart()
        {
            var cart = new CartService();
            var changes = new List<CartItemChangeType>();
            cart.ItemsChanged += (_, args) => changes.Add(args.ChangeType);

            cart.AddOrUpdateItem(Line(1, OrderItemType.Bill, ("箱", 2, 10, 5), ("瓶", 3, 2, 0)), customerId: 3, distributorId: 4);
            cart.AddOrUpdateItem(Line(1, OrderItemType.Gift, ("瓶", 1, 0, 0)), customerId: 3, distributorId: 4);
            Assert.Equal(2, cart.Count);
            Assert.Equal(21m, cart.TotalPrice);
            Assert.Equal(5m, cart.Find(1, OrderItemType.Bill, default).TotalQuantity);

            cart.AddOrUpdateItem(Line(1, OrderItemType.Bill, ("箱", 1, 10, 0)), customerId: 3, distributorId: 4);
            Assert.Equal(2, cart.Count);
            Assert.Equal(10m, cart.TotalPrice);
            Assert.Equal(new[] { CartItemChangeType.Added, CartItemChangeType.Added, CartItemChangeType.Modified }, changes);
        }

        /// <summary>
        /// The product list sums the totals on the main thread while a line's units are written on
        /// a worker thread (UpdateCartAsync): the sums never meet a list being changed.
        /// </summary>
        [Fact]
        public async Task Cart_totals_are_summed_while_a_line_units_are_written_on_another_thread()
        {
            var cart = new CartService();
            var line = Line(1, OrderItemType.Bill, ("箱", 2, 10, 5), ("瓶", 3, 2, 0));
            cart.AddOrUpdateItem(line);
            var summed = false;
            var writer = Task.Run(() =>
            {
                while (!Volatile.Read(ref summed))
                {
                    line[3] = new CartItemUnit { UnitId = 3, UnitName = "盒" };
                    line[3] = null;
                }
            });
            try
            {
                for (var i = 0; i < 100000; i++)
                {
                    Assert.Equal(21m, cart.TotalPrice);
                }
            }
            finally
            {
                Volatile.Write(ref summed, true);
                await writer;
            }
        }

        /// <summary>
        /// The confirm screen refuses an empty cart and a line whose unit has a quantity but no
        /// price; its order discount never exceeds the goods total.
        /// </summary>
        [Fact]
        public async Task Confirming_an_order_needs_products_with_priced_units()
        {
            var dialogs = DispatchProxy.Create<IUserDialogs, DialogRecorder>();
            UserDialogs.Instance = dialogs;
            try
            {
                CartService.Current.Reset();
                var confirm = new FbSubmitConfirmViewModel(false);

                await ((AsyncCommand)confirm.SubmitCommand).ExecuteAsync();
                Assert.Equal("请选择要下单的产品", DialogRecorder.Messages[^1]);

                CartService.Current.AddOrUpdateItem(Line(1, OrderItemType.Sales, ("箱", 1, 10, 0), ("瓶", 2, 0, 0)));
                await ((AsyncCommand)confirm.SubmitCommand).ExecuteAsync();
                Assert.Equal("验证时发现以下产品错误:菜籽油:单位：瓶没有填写价格，请输入\n", DialogRecorder.Messages[^1]);

                confirm.Discounts = 100;
                Assert.Equal(10m, confirm.Discounts);
                Assert.Equal(0m, confirm.TotalAmount);
            }
            finally
            {
                CartService.Current.Reset();
                UserDialogs.Instance = null;
            }
        }

        /// <summary>
        /// A saved coupon of 10 is confirmed and a scanned one of 5 still waits for its
        /// confirmation: the order saves the confirmed coupon and its 10 only.
        /// </summary>
        [Fact]
        public void An_order_saves_the_amount_of_its_confirmed_coupons_only()
        {
            var coupons = new LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.CouponControlViewModel();
            var saved = new LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.MatchCouponModel(new MatchCouponDto { Id = 1, Amount = 10 }) { IsChoose = true };
            var scanned = new LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.MatchCouponModel(new MatchCouponDto { Id = 2, Amount = 5 }) { IsChoose = true };
            coupons.CouponList.Add(saved);
            coupons.CouponList.Add(scanned);
            coupons.ChooseList.Add(saved);

            var order = new SeDoCreateOrUpdateDto();
            coupons.CopyToSedoDto(order);
            Assert.Equal(new List<long> { 1 }, order.CouponSetIds);
            Assert.Equal(10m, order.SedoExt.CouponAmount);
        }

        /// <summary>Records the messages that the screens show, and answers every dialog.</summary>
        public class DialogRecorder : DispatchProxy
        {
            public static readonly List<string> Messages = new List<string>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name.StartsWith("Alert") && args[0] is string message)
                {
                    Messages.Add(message);
                }
                if (targetMethod.ReturnType == typeof(Task)) return Task.CompletedTask;
                if (targetMethod.ReturnType == typeof(Task<bool>)) return Task.FromResult(true);
                return null;
            }
        }
    }
}
