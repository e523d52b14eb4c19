using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// The shopping cart of the bill being edited. Lines are keyed by product, item type, bind type
    /// and additional id; every change raises ItemsChanged. All members are thread safe.
    /// </summary>
    public class CartService
    {
        private readonly object _locker = new object();
        private readonly List<CartItem> _items = new List<CartItem>();
        private int _fetchingPurchasePrice;

        public static CartService Current { get; } = new CartService();

        public event EventHandler<CartItemChangedEventArgs> ItemsChanged;

        /// <summary>Price and quantity limits of the products of the bill being edited.</summary>
        public IReadOnlyDictionary<(long ProductId, OrderItemType OrderItemType), ProductStandardConstraint> ProductStandardConstraints { get; set; }

        /// <summary>A snapshot of the lines.</summary>
        public IReadOnlyList<CartItem> Items
        {
            get
            {
                lock (_locker)
                {
                    return _items.ToList();
                }
            }
        }

        public int Count
        {
            get
            {
                lock (_locker)
                {
                    return _items.Count;
                }
            }
        }

        public decimal TotalPrice => RunInLock(cart => cart._items.Sum(item => item.TotalPrice));

        /// <summary>True while purchase prices are being fetched for the lines.</summary>
        public bool IsFetchingPurchasePrice => _fetchingPurchasePrice > 0;

        public T RunInLock<T>(Func<CartService, T> func)
        {
            lock (_locker)
            {
                return func(this);
            }
        }

        public int CountWith(OrderItemType itemType)
        {
            lock (_locker)
            {
                return _items.Count(item => item.ItemType == itemType);
            }
        }

        public bool Exists(long productId, OrderItemType itemType)
        {
            lock (_locker)
            {
                return _items.Any(item => item.ProductId == productId && item.ItemType == itemType);
            }
        }

        public CartItem Find(long productId, OrderItemType itemType, SedoProductBindType bindType, long additionalId = 0)
        {
            lock (_locker)
            {
                return _items.FirstOrDefault(item => Matches(item, productId, itemType, bindType, additionalId));
            }
        }

        public IEnumerable<CartItem> GetAll(OrderItemType itemType)
        {
            lock (_locker)
            {
                return _items.Where(item => item.ItemType == itemType).ToList();
            }
        }

        public IEnumerable<CartItem> GetAll(OrderItemType itemType, SedoProductBindType bindType)
        {
            lock (_locker)
            {
                // All (全选) takes the lines of every bind type.
                return _items.Where(item => item.ItemType == itemType && (bindType == SedoProductBindType.All || item.BindType == bindType)).ToList();
            }
        }

        public ProductStandardConstraint FindStandardConstraint(long productId, OrderItemType itemType)
        {
            var constraints = ProductStandardConstraints;
            if (constraints == null) return null;
            return constraints.TryGetValue((productId, itemType), out var constraint) ? constraint : null;
        }

        public void AddOrUpdateItem(CartItem cartItem, long customerId = 0, long distributorId = 0,
            OrderItemType checkEntryType = default, long? channelTypeId = null, bool updateUnits = true)
        {
            AddOrUpdateItem(cartItem, customerId, distributorId, checkEntryType, channelTypeId, 0, 0, updateUnits);
        }

        public void AddOrUpdateItem(CartItem cartItem, long customerId, long distributorId, OrderItemType checkEntryType,
            long? channelTypeId, long branchId, long companyId, bool updateUnits)
        {
            if (cartItem == null) return;
            CartItemChangeType changeType;
            lock (_locker)
            {
                changeType = Put(cartItem, customerId, distributorId, checkEntryType, channelTypeId, branchId, companyId, updateUnits);
            }
            Raise(new CartItemChangedEventArgs(changeType, cartItem.ProductId, cartItem.ItemType, cartItem.BindType, cartItem.FullGiftId));
        }

        public void AddOrUpdateItems(IEnumerable<CartItem> cartItems, long customerId, long distributorId,
            OrderItemType checkEntryType, long? channelTypeId, bool updateUnits)
        {
            AddOrUpdateItems(cartItems, customerId, distributorId, checkEntryType, channelTypeId, 0, 0, updateUnits);
        }

        public void AddOrUpdateItems(IEnumerable<CartItem> cartItems, long customerId, long distributorId,
            OrderItemType checkEntryType, long? channelTypeId, long branchId, long companyId, bool updateUnits)
        {
            var changes = new List<CartItemChangedEventArgs>();
            lock (_locker)
            {
                foreach (var cartItem in cartItems ?? Enumerable.Empty<CartItem>())
                {
                    if (cartItem == null) continue;
                    var changeType = Put(cartItem, customerId, distributorId, checkEntryType, channelTypeId, branchId, companyId, updateUnits);
                    changes.Add(new CartItemChangedEventArgs(changeType, cartItem.ProductId, cartItem.ItemType, cartItem.BindType, cartItem.FullGiftId));
                }
            }
            foreach (var change in changes)
            {
                Raise(change);
            }
        }

        public void Remove(long productId, OrderItemType itemType, SedoProductBindType bindType, long additionalId = 0)
        {
            bool removed;
            lock (_locker)
            {
                removed = _items.RemoveAll(item => Matches(item, productId, itemType, bindType, additionalId)) > 0;
            }
            if (removed)
            {
                Raise(new CartItemChangedEventArgs(CartItemChangeType.Removed, productId, itemType, bindType, additionalId));
            }
        }

        public void RemoveBy(OrderItemType itemType)
        {
            RemoveWhere(item => item.ItemType == itemType);
        }

        /// <summary>Drops the lines whose channel type differs from the given one.</summary>
        public void RemoveWithChannelType(long? channelTypeId)
        {
            RemoveWhere(item => item.ChannelTypeId.HasValue && item.ChannelTypeId != channelTypeId);
        }

        /// <summary>
        /// Replaces all lines, each stored under the item type given with it; a line's default batch
        /// takes the quantities set on its units, as the product lists read them from the batch.
        /// </summary>
        public void Initialize(IEnumerable<(CartItem Item, OrderItemType ItemType)> items)
        {
            lock (_locker)
            {
                _items.Clear();
                foreach (var (item, itemType) in items ?? Enumerable.Empty<(CartItem, OrderItemType)>())
                {
                    if (item == null) continue;
                    item.ItemType = itemType;
                    item.DefaultBatch.SpecialList.ForEach(special => special.Qty = item[special.UnitId].Quantity);
                    _items.RemoveAll(old => SameKey(old, item));
                    _items.Add(item);
                }
            }
            Raise(new CartItemChangedEventArgs(CartItemChangeType.Initialized));
        }

        /// <summary>Empties the cart.</summary>
        public void Reset()
        {
            lock (_locker)
            {
                _items.Clear();
            }
            Raise(new CartItemChangedEventArgs(CartItemChangeType.Reset));
        }

        /// <summary>Drops the lines of one item type.</summary>
        public void Reset(OrderItemType itemType)
        {
            lock (_locker)
            {
                _items.RemoveAll(item => item.ItemType == itemType);
            }
            Raise(new CartItemChangedEventArgs(CartItemChangeType.Reset, itemType: itemType));
        }

        /// <summary>Empties the cart and forgets the bill's constraints.</summary>
        public void CleanAll()
        {
            ProductStandardConstraints = null;
            Reset();
        }

        public void PushFetchingPurchasePrice()
        {
            System.Threading.Interlocked.Increment(ref _fetchingPurchasePrice);
        }

        public void PopFetchingPurchasePrice()
        {
            if (System.Threading.Interlocked.Decrement(ref _fetchingPurchasePrice) < 0)
            {
                System.Threading.Interlocked.Exchange(ref _fetchingPurchasePrice, 0);
            }
        }

        private CartItemChangeType Put(CartItem cartItem, long customerId, long distributorId, OrderItemType checkEntryType,
            long? channelTypeId, long branchId, long companyId, bool updateUnits)
        {
            if (checkEntryType != default)
            {
                cartItem.ItemType = checkEntryType;
            }
            cartItem.CustomerId = customerId;
            cartItem.DistributorId = distributorId;
            cartItem.ChannelTypeId = channelTypeId ?? cartItem.ChannelTypeId;
            if (branchId != 0) cartItem.BranchId = branchId;
            if (companyId != 0) cartItem.CompanyId = companyId;

            var index = _items.FindIndex(item => SameKey(item, cartItem));
            if (index < 0)
            {
                _items.Add(cartItem);
                return CartItemChangeType.Added;
            }

            var existing = _items[index];
            if (!updateUnits && !ReferenceEquals(existing, cartItem))
            {
                foreach (var unit in existing.Units.ToList())
                {
                    cartItem[unit.UnitId] = unit;
                }
            }
            _items[index] = cartItem;
            return CartItemChangeType.Modified;
        }

        private void RemoveWhere(Func<CartItem, bool> predicate)
        {
            List<CartItem> removed;
            lock (_locker)
            {
                removed = _items.Where(predicate).ToList();
                _items.RemoveAll(item => removed.Contains(item));
            }
            foreach (var item in removed)
            {
                Raise(new CartItemChangedEventArgs(CartItemChangeType.Removed, item.ProductId, item.ItemType, item.BindType, item.FullGiftId));
            }
        }

        private static bool SameKey(CartItem left, CartItem right)
        {
            return Matches(left, right.ProductId, right.ItemType, right.BindType, right.AdditionalId);
        }

        private static bool Matches(CartItem item, long productId, OrderItemType itemType, SedoProductBindType bindType, long additionalId)
        {
            return item.ProductId == productId && item.ItemType == itemType && item.BindType == bindType &&
                   item.AdditionalId == additionalId;
        }

        private void Raise(CartItemChangedEventArgs args)
        {
            ItemsChanged?.Invoke(this, args);
        }
    }
}
