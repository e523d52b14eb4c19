/*
 * Carries the settings of one bill being created or edited: order and bill type, customer, branch,
 * company, delivery and pricing options, all as plain settable properties. Only the distributor id
 * is observable. It is stored in a BehaviorSubject, so subscribers get the current value when they
 * subscribe and every later assignment after that. The copy constructor duplicates every property
 * onto a new instance, which has its own subject.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class BillConfig
    {
        /// <summary>
        /// One shared instance is returned on every access. Its properties are settable, so writing
        /// to it changes what every other reader of Empty sees.
        /// </summary>
        public static BillConfig Empty { get; } = new BillConfig();

        /// <summary>
        /// 新建单据
        /// </summary>
        public bool IsCreateMode => !(BillId > 0) && !(PickOrderId > 0);

        public OrderTypeEnum OrderType { get; set; }

        /// <summary>
        /// A null or non-positive value makes IsCreateMode true unless PickOrderId is positive.
        /// </summary>
        public long? BillId { get; set; }

        public long CustomerId { get; set; }

        public string BarCode { get; set; }

        public long CompanyBranchId { get; set; }
        public long CompanyId { get; set; }
        public long ContactId { get; set; }
        /// <summary>
        /// 拣货单Id，手工订单使用
        /// </summary>
        public long? PickOrderId { get; set; }

        public long? SedoBillId { get; set; }
        public string SedoBillNo { get; set; }

        public string PickerOrderNo { get; set; }

        public long? ChannelTypeId { get; set; }
        public string Name { get; set; }

        public string SaleType { get; set; }
        public string SaleTypeName { get; set; }

        public string BillType { get; set; }
        public string BillTypeName { get; set; }
        public string BillTypeSubName { get; set; }
        public SedoExtDto SedoExtDto { get; set; }

        public bool IsSalesReturn
        {
            // Uses an ordinal comparison against two fixed codes. A null or differently formatted
            // BillType gives false.
            get { return string.Equals(BillType, "102") || string.Equals(BillType, "114"); }
        }

        public string DeliveryType { get; set; }
        public string DeliveryTypeName { get; set; }

        public string ActiveTicket { get; set; }

        /// <summary>
        /// Starts at 0, so DistributorId reads 0 until a value is assigned.
        /// </summary>
        private readonly BehaviorSubject<long> _distributorId = new BehaviorSubject<long>(0L);

        public long DistributorId
        {
            get { return _distributorId.Value; }
            // Every assignment is pushed to subscribers, even when the value is unchanged.
            set { _distributorId.OnNext(value); }
        }

        /// <summary>
        /// Exposed as IObservable so callers can subscribe but cannot push values. A new subscriber
        /// first receives the current id.
        /// </summary>
        public IObservable<long> ObservableDistributorId => _distributorId;

        public string Address { get; set; }

        public string Contact { get; set; }

        public string PhoneNumber { get; set; }

        public DateTime PurchaseDate { get; set; }

        public List<Custcontact> CustContact { get; set; }

        public List<CustomerContactDto> Contacts { get; set; }

        public bool IsSubsidiaryCustomer { get; set; }

        public long? EmpId { get; set; }

        public BusinessLineEnum BusinessLine { get; set; }

        public string RefBillNo { get; set; }

        public string BranchName { get; set; }

        public long BranchId { get; set; }

        public long BussinessLineId { get; set; }

        public long? SettleCustId { get; set; }

        public bool IsBatch { get; set; }

        public SedoOrderPriority? Priority { get; set; }

        /// <summary>
        /// The customer's type, standard market and region type, which limit the products a
        /// distributing store may order.
        /// </summary>
        public long? CustTypeId { get; set; }

        public long? StandardMarketId { get; set; }

        public string RegionType { get; set; }

        /// <summary>
        /// Purchase orders are picked first in first out / the matched purchase order's price is
        /// locked.
        /// </summary>
        public bool IsPurchaseFifo { get; set; }

        public bool IsForceLockPriceOrder { get; set; }

        /// <summary>
        /// The bill is ordered from an incentive (motivation) activity.
        /// </summary>
        public bool IsFromMotivation { get; set; }
        /// <summary>
        /// 额外信息
        /// </summary>
        public Extra Extra { get; set; }

        public BillConfig() { }

        /// <summary>
        /// Copies property by property. Lists and objects such as CustContact, Contacts, Extra and
        /// SedoExtDto are shared by reference, not cloned, so edits to their contents show in both
        /// configs. Any property added to the class must also be added here, or copies will lose
        /// it.
        /// </summary>
        public BillConfig(BillConfig config)
        {
            // A null source leaves every property at its default instead of throwing.
            if (config is null) return;

            OrderType = config.OrderType;
            BillId = config.BillId;
            CustomerId = config.CustomerId;
            CompanyBranchId = config.CompanyBranchId;
            BranchName = config.BranchName;
            BranchId = config.BranchId;
            CompanyId = config.CompanyId;
            ContactId = config.ContactId;
            PickOrderId = config.PickOrderId;
            PickerOrderNo = config.PickerOrderNo;
            Name = config.Name;
            SaleType = config.SaleType;
            SaleTypeName = config.SaleTypeName;
            BillType = config.BillType;
            BillTypeName = config.BillTypeName;
            BillTypeSubName = config.BillTypeSubName;
            DeliveryType = config.DeliveryType;
            DeliveryTypeName = config.DeliveryTypeName;
            // Goes through the setter, so the copy's own subject emits this value. Subscribers of
            // the source config are not linked to the copy.
            DistributorId = config.DistributorId;
            Address = config.Address;
            Contact = config.Contact;
            PhoneNumber = config.PhoneNumber;
            PurchaseDate = config.PurchaseDate;
            CustContact = config.CustContact;
            Contacts = config.Contacts;
            IsSubsidiaryCustomer = config.IsSubsidiaryCustomer;
            EmpId = config.EmpId;
            BusinessLine = config.BusinessLine;
            RefBillNo = config.RefBillNo;
            BussinessLineId = config.BussinessLineId;
            SettleCustId = config.SettleCustId;
            Extra = config.Extra;
            ChannelTypeId = config.ChannelTypeId;
            SedoBillId = config.SedoBillId;
            SedoBillNo = config.SedoBillNo;
            BarCode = config.BarCode;
            IsBatch= config.IsBatch;
            SedoExtDto= config.SedoExtDto;
            ActiveTicket = config.ActiveTicket;
            Priority = config.Priority;
            CustTypeId = config.CustTypeId;
            StandardMarketId = config.StandardMarketId;
            RegionType = config.RegionType;
            IsPurchaseFifo = config.IsPurchaseFifo;
            IsForceLockPriceOrder = config.IsForceLockPriceOrder;
            IsFromMotivation = config.IsFromMotivation;
        }
    }
}
