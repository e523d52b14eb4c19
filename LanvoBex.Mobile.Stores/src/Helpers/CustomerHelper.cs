using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.Helpers
{
    class CustomerHelper
    {
        /// <summary>
        /// 获取包含所有客户详情信息的实体包
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<FbEntityPackage> GetFbEntityPackage(SQLite.SQLiteConnection connection, List<long> ids)
        {
            // Duplicate ids are dropped first so each customer is fetched and packaged once.
            ids = (from id in ids.Distinct() select id).ToList();
            var fbCustomerDetailList = connection.GetEntitiesByIds<CustomerFbDetailEntity>(ids);
            //客户详情
            if (fbCustomerDetailList is null || fbCustomerDetailList.Count == 0) { return new(); }


            // Ids are narrowed to those that have a detail row; customers without one get no
            // package.
            ids = (from id in fbCustomerDetailList.Select(e => e.Id).Distinct() select id).ToList();
            // Some related tables key the customer with a nullable id, so a second list of long?
            // is kept for their Contains filters.
            var idsNullable = (from id in ids select (long?)id).ToList();

            //客户
            var x = connection.GetEntitiesByIds<CustomerEntity>(ids);

            //客户图片
            var b = connection.GetEntities<CustomerPhotoEntity>(q => q.Where(p => ids.Contains(p.CustId)));

            //客户类型客户关系
            var c = connection.GetEntities<CustomerDalviTorCustomerRelEntity>(q => q.Where(p => idsNullable.Contains(p.ParentCustId)));
            //客户地址
            var d = connection.GetEntities<CustomerAddressEntity>(q => q.Where(p => (ids.Contains(p.CustId))));
            //客户业务员关联
            var a = connection.GetEntities<CustomerEmployeeRelEntity>(q => q.Where(p => ids.Contains(p.CustId)));
            //客户就餐人数
            var h = connection.GetEntities<CustomerConsumerEntity>(query => query.Where(r => idsNullable.Contains(r.CustId)));
            //客户和代理商
            var i = connection.GetEntities<ZalnotixCustomerRelEntity>(query => query.Where(r => idsNullable.Contains(r.CustomerId)));

            //户头
            var l = (from f in fbCustomerDetailList select f.BranchId.GetValueOrDefault()).Distinct().ToList();

            var branchList = connection.GetEntitiesByIds<BranchEntity>(l);
            // Throws only when none of the branches is found; a package whose branch is missing
            // still gets a null Branch.
            if (branchList.Count == 0) { throw new CaltaRo1Exception("未找到户头"); }

            // The types of the customer rows, which the packages below are matched on.
            var m = (from f in x select f.CustTypeId).Distinct().ToList();

            var customerTypeList
            = connection.GetEntitiesByIds<CustomerTypeEntity>(m);
            // Throws only when no customer type matches at all, not when some are missing.
            if (customerTypeList.Count == 0) { throw new CaltaRo1Exception("未找到客户类型"); }

            //客户照片
            var photosG = b.GroupBy(k => k.CustId)
                .ToDictionary(g => g.Key, g => g.ToList());


            //客户类型客户关系
            var dalviTorCustomerRelsG = c.AsGroupMap(k => k.ParentCustId);

            var customerAddressListG
                = d.AsGroupMap(k => k.CustId);

            //客户业务员关联
            var customerEmployeeRelsG = a.AsGroupMap(k => k.CustId);

            //客户就餐人数
            var customerConsumersG = h.AsGroupMap(k => k.CustId);

            //客户和代理商
            var zalnotixCustomerRelsG = i.AsGroupMap(k => k.CustomerId);



            // One package per customer row; detail, branch and type are matched by id and may be
            // null when absent.
            var result = (from item in x

                          let y = new FbEntityPackage()
                          {
                              Customer = item,
                              CustomerDetail = fbCustomerDetailList.FirstOrDefault(o => o.Id == item.Id),
                              Branch = branchList.FirstOrDefault(o => o.Id == item.BranchId),
                              CustomerType = customerTypeList.FirstOrDefault(o => o.Id == item.CustTypeId),
                          }

                          let photoDict = photosG.TryGetValue(item.Id, out var ph)
                               ? ph
                               : default

                          let custDalviTorCustomerDict =
                               dalviTorCustomerRelsG.TryGetValue(item.Id, out var cu) ? cu?.ToList() : default

                          let customerAddress = customerAddressListG.TryGetValue(item.Id, out var dl)
                          ? dl?.ToList()
                          : new()

                          let customerEmployeeRel = customerEmployeeRelsG.TryGetValue(item.Id, out var ce)
                          ? ce?.ToList()
                          : new()

                          let customerConsumers = customerConsumersG.TryGetValue(item.Id, out var cs)
                          ? cs?.ToList()
                          : new()

                          let zalnotixCustomerRels = zalnotixCustomerRelsG.TryGetValue(item.Id, out var fc)
                          ? fc?.ToList()
                          : new()

                          select (y.CustomerPhotos = photoDict ?? new List<CustomerPhotoEntity>(),
                           y.CustomerDalviTorCustomerRels = custDalviTorCustomerDict?.ToList() ?? new(),
                           y.CustomerAddresses = customerAddress ?? new(),
                           y.CustomerEmployeeRels = customerEmployeeRel ?? new(),
                           y.CustomerConsumers = customerConsumers ?? new(),
                           y.ZalnotixCustomerRels = zalnotixCustomerRels ?? new(),
                           y).y);

            // Every related list is an empty list, never null, for customers with no rows of that
            // kind.
            return result.ToList();
        }
    }
}
