/*
 * Extension methods that read and write customer DTOs. They classify a customer by fixed type,
 * channel or small-type values, and read or lazily create the CustomerExt block that holds level,
 * market and figures. They also pick contacts by address type and map list rows into map markers
 * and list item models. Getters return null until a value is set, while setters create CustomerExt
 * first, so a setter never meets a missing extension. Two contact helpers change the DTO they are
 * given by adding an empty list or a new contact, so what later callers see changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Stores;
namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public static class CustomerExtension
    {
        /// <summary>
        /// The employee an order of the customer is placed for: its valid salesman, the default one
        /// first; 0 when it has none.
        /// </summary>
        public static long GetPlaceBillEmpId(this CustomerDetailDto customerDetail)
        {
            // Valid entries sort before invalid ones, and default entries sort before others. The
            // first valid entry then wins. For [A valid, B valid and default, C invalid and
            // default] the order is B, A, C, so B's EmpId is returned. A null detail, a null list
            // or a list with no valid entry gives 0.
            return customerDetail?.CustomerEmployeesRel?.OrderByDescending(t => t.IsValid)
                .ThenByDescending(t => t.IsDefault)
                .FirstOrDefault(t => t.IsValid)?.EmpId ?? 0;
        }

        public static AddressInfo GetCustomerAddressInfo(this CustomerDetailDto customerDetail)
        {
            return customerDetail.AddressInfo;
        }

        public static Custcontact? GetCustomerContact(this CustomerDetailDto customerDetail)
        {
            // Returns the first contact typed as the detail address, or null when there is none or
            // CustContact is null.
            return customerDetail.CustContact?.
            Where(c => c.AddrTypeId == CustContactType.DetailAddress).FirstOrDefault();
        }

        public static bool HasValidCoordAddress(this CustomerDetailDto customerDetail)
        {
            // A point counts as set when either coordinate is non-zero, so latitude 0 with a
            // non-zero longitude still passes, while 0,0 does not.
            return customerDetail?.AddressInfo?.Latitude != 0 || customerDetail?.AddressInfo?.Longitude != 0;
        }

        public static string GetLocalPhotoPath(this CustomerPhotoDto customerphoto)
        {
            return customerphoto.GetPath();
        }


        public static string GetRemotePhotoUrl(this CustomerPhotoDto customerphoto)
        {
            // PhotoPathUrl is used only when PhotoUrl is null; an empty PhotoUrl is still
            // returned.
            return customerphoto.PhotoUrl ?? customerphoto.PhotoPathUrl;
        }

        public static string GetAbbName(this CustomerDetailDto detailDto)
        {
            // The short name is the PinCode of CustomerExt, and GetDisplayName falls back to Name
            // when it is blank.
            return detailDto.CustomerExt?.PinCode;
        }
        /// <summary>
        /// C ka餐饮\零售客户
        /// </summary>
        /// <param name="detailDto"></param>
        /// <returns></returns>
        public static bool IsCKAOrRestCustomer(this CustomerDetailDto detailDto)
        {
            // IsRestCustomer reads detailDto without a null check, so detailDto must not be null
            // here even though IsCkaCustomer tolerates null.
            return detailDto.IsCkaCustomer() || detailDto.IsRestCustomer();
        }
        /// <summary>
        /// ka客户
        /// </summary>
        /// <param name="detailDto"></param>
        /// <returns></returns>
        public static bool IsCkaCustomer(this CustomerDetailDto detailDto)
        {
            return string.Equals(detailDto?.CustomerTypeInfo?.Code, "236669");

        }

        /// <summary>
        /// 主要客户小类中的批发市场或农贸市场则判断为监督员进销存为主要客户
        /// </summary>
        /// <param name="customerChildType"></param>
        /// <returns></returns>
        public static bool IsWholesaleCustomer(this CustomerChildTypeDto customerChildType)
        {
            // This overload matches the child type's Name against two fixed names, while the
            // CustomerTypeLookUpDto overload below compares Code values instead. A null input
            // gives false.
            return string.Equals(customerChildType?.Name, "批发市场")
                    || string.Equals(customerChildType?.Name, "农贸市场");
        }

        public static long? GetCustomerMarketId(this CustomerDetailDto customerDetail)
        {
            return customerDetail?.CustomerExt?.MarketId;
        }

        public static string GetCustomerMarketName(this CustomerDetailDto customerDetail)
        {
            return customerDetail?.CustomerExt?.MarketName;
        }

        public static void SetCustomerMarket(this CustomerDetailDto customerDetail, long? marketId, string marketName)
        {
            // Uses the same lazy creation as GetOrCreateCustomerExt, so setting a market on a
            // customer without extension data creates that data rather than failing.
            if (customerDetail.CustomerExt == null)
            {
                customerDetail.CustomerExt = new Customerext();
            }
            customerDetail.CustomerExt.MarketId = marketId;
            customerDetail.CustomerExt.MarketName = marketName;
        }

        /// <summary>
        /// 市场的类型，地方批发市场，农贸市场……
        /// </summary>
        /// <param name="customerDetail"></param>
        /// <returns></returns>
        public static string GetCustomerMarketType(this CustomerDetailDto customerDetail)
        {
            // Looks for the small type whose Id equals the customer's CustSmallTypeId inside the
            // customer's own type list. The result is null when the type info, the list or a
            // matching entry is missing.
            return customerDetail?.CustomerTypeInfo?.CustomerSmallTypeInfos?.Find(smallType => smallType.Id == customerDetail.CustSmallTypeId)?.Name;
        }
        /// <summary>
        /// 判断客户是不是餐饮客户
        /// </summary>
        /// <param name="detailDto"></param>
        /// <returns></returns>
        public static bool IsRestCustomer(this CustomerDetailDto detailDto)
        {
            return string.Equals(detailDto.CustomerTypeInfo?.Code, "103187");

        }

        /// <summary>
        /// C ka餐饮\零售客户
        /// </summary>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public static bool IsCKAOrRestCustomer(this CustomerTypeLookUpDto customerType)
        {
            // Unlike the CustomerDetailDto overload, both checks here accept a null customerType
            // and return false.
            return customerType.IsCkaCustomer() || customerType.IsRestCustomer();
        }
        /// <summary>
        /// ka客户
        /// </summary>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public static bool IsCkaCustomer(this CustomerTypeLookUpDto customerType)
        {
            return string.Equals(customerType?.Code, "236669");
        }


        /// <summary>
        /// 主要客户小类中的批发市场或农贸市场则判断为监督员进销存为主要客户
        /// </summary>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public static bool IsWholesaleCustomer(this CustomerTypeLookUpDto customerType)
        {
            // A null lookup makes both comparisons false, so it is never treated as wholesale.
            return string.Equals(customerType?.Code, "30213")
                    || string.Equals(customerType?.Code, "237292");
        }

        /// <summary>
        /// 渠道类型大类
        /// </summary>
        /// <param name="channelType"></param>
        /// <returns></returns>
        public static bool IsHotelCustomer(this CustomerChannelTypeLookUpDto channelType)
        {
            return string.Equals(channelType?.Code, "236673");
        }
        /// <summary>
        /// 判断客户是不是餐饮客户
        /// </summary>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public static bool IsRestCustomer(this CustomerTypeLookUpDto customerType)
        {
            return string.Equals(customerType?.Code, "103187");
        }

        /// <summary>
        /// 客户等级编码
        /// </summary>
        /// <param name="detailDto"></param>
        /// <returns></returns>
        public static string CustomerLevelCode(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.CustomerLevel;
        }
        /// <summary>
        /// 客户等级名称
        /// </summary>
        /// <param name="detailDto"></param>
        /// <returns></returns>
        public static string CustomerLevelName(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.CustomerLevelName;
        }

        public static void SetCustomerLevel(this CustomerDetailDto detailDto, string levelCode, string levelName)
        {
            // Every setter below goes through GetOrCreateCustomerExt, so writing one field keeps
            // the other fields already stored on an existing extension.
            var customerExtDto = detailDto.GetOrCreateCustomerExt();
            customerExtDto.CustomerLevel = levelCode;
            customerExtDto.CustomerLevelName = levelName;
        }
        /// <summary>
        /// 年度用量
        /// </summary>
        /// <param name="detailDto"></param>
        /// <returns></returns>
        public static decimal? AnnualConsumption(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.AnnualConsumption;
        }
        public static void SetAnnualConsumption(this CustomerDetailDto detailDto, decimal? annualConsumption)
        {
            var customerExtDto = detailDto.GetOrCreateCustomerExt();
            customerExtDto.AnnualConsumption = annualConsumption;
        }
        public static decimal? AnnualTurnover(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.AnnualTurnover;
        }
        public static void SetAnnualTurnover(this CustomerDetailDto detailDto, decimal? annualTurnover)
        {
            var customerExtDto = detailDto.GetOrCreateCustomerExt();
            customerExtDto.AnnualTurnover = annualTurnover;
        }
        /// <summary>
        /// 周转率
        /// </summary>
        /// <param name="detailDto"></param>
        /// <param name="turntableRate"></param>
        public static void SetTurntableRate(this CustomerDetailDto detailDto, decimal? turntableRate)
        {
            var customerExtDto = detailDto.GetOrCreateCustomerExt();
            customerExtDto.TurnoverRate = turntableRate;
        }
        public static decimal? TurntableRate(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.TurnoverRate;
        }
        /// <summary>
        /// 就餐人数
        /// </summary>
        /// <param name="detailDto"></param>
        /// <param name="restCount"></param>
        public static void SetRestCount(this CustomerDetailDto detailDto, int? restCount)
        {
            var customerExtDto = detailDto.GetOrCreateCustomerExt();
            customerExtDto.MealsNumber = restCount;
        }
        public static int? RestCount(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.MealsNumber;
        }
        /// <summary>
        /// 人均消费
        /// </summary>
        /// <param name="detailDto"></param>
        /// <param name="averageExpense"></param>
        public static void SetAverageExpense(this CustomerDetailDto detailDto, decimal? averageExpense)
        {
            var customerExtDto = detailDto.GetOrCreateCustomerExt();
            customerExtDto.AverageExpense = averageExpense;
        }

        public static decimal? AverageExpense(this CustomerDetailDto detailDto)
        {
            return detailDto.CustomerExt?.AverageExpense;
        }

        /// <summary>
        /// ??= assigns a new Customerext only when the property is null, so every caller writes
        /// into one shared extension object on the DTO.
        /// </summary>
        private static Customerext GetOrCreateCustomerExt(this CustomerDetailDto detailDto)
        {
            detailDto.CustomerExt ??= new Customerext();
            return detailDto.CustomerExt;
        }

        public static bool CouldFillinCompetionProduct(this CustomerDetailDto detailDto)
        {
            return true;
        }

        public static string GetDisplayName(this CustomerDetailDto detailDto)
        {
            // A PinCode of only spaces counts as blank and Name is shown instead; any PinCode with
            // visible text is shown as is.
            var displayName = detailDto.GetAbbName();
            if (string.IsNullOrWhiteSpace(displayName))
            {
                return detailDto.Name;
            }
            return displayName;
        }

        /// <summary>
        /// 获取List<Custcontact>列表供页面展示
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public static List<Custcontact>? GetAllDeliveryInfo(this CustomerDetailDto? detail, bool containsDetailAddrIfEmpty = false)
        {
            // Everything that is not the detail address counts as a delivery entry. A null detail
            // or a null CustContact leaves list null.
            var list = detail?.CustContact?.Where(contact => contact.AddrTypeId != CustContactType.DetailAddress).ToList();
            // The detail address is used as a fallback only when the caller asks for it and no
            // delivery entry exists. Otherwise an empty list is returned as it is.
            if ((list == null || !list.Any()) && containsDetailAddrIfEmpty)
            {
                // Id is set to 0 on copies, so the originals held in detail.CustContact keep their ids.
                list = detail?.CustContact?.Where(contact => contact.AddrTypeId == CustContactType.DetailAddress)
                      .Select(c => JsonSerializer.Deserialize<Custcontact>(JsonSerializer.Serialize(c))!)
                      .Select(c => { c.Id = 0; return c; })
                      .ToList();
            }
            return list;
        }

       public static string GetSystemSource(this CustomerDetailDto detail)
        {
            // A source type id missing from SystemSourceCollection gives an empty string rather
            // than throwing a lookup error.
            if (Constants.SystemSourceCollection.ContainsKey(detail.SourceSysTypeId))
            {
                return Constants.SystemSourceCollection[detail.SourceSysTypeId];
            }
            return "";
        }

        public static Custcontact GetMainCustContact(this SubsidiaryCustomerDto customerDto)
        {
            var result = customerDto.CustContact?.Where(contact => contact.AddrTypeId == CustContactType.DetailAddress)?.FirstOrDefault();
            // With no detail-address contact, a new one is created and added to the DTO, creating
            // the list if needed. Later calls then return this same instance, and edits to it show
            // up in the DTO's contact list.
            if (result == null)
            {
                result = new Custcontact { AddrTypeId = CustContactType.DetailAddress };
                if (customerDto.CustContact == null)
                {
                    customerDto.CustContact = new List<Custcontact>();
                }
                customerDto.CustContact.Add(result);
            }
            return result;
        }

        /// <summary>
        /// 获取List<Custcontact>列表供页面展示
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public static List<Custcontact> GetDeliveryCustContact(this SubsidiaryCustomerDto customer)
        {
            // Keeps only contacts typed as delivery addresses, unlike GetAllDeliveryInfo, which
            // keeps everything except the detail address.
            var result = customer?.CustContact?.Where(contact => contact.AddrTypeId == CustContactType.DeliveryAddress)?.ToList();
            if (customer.CustContact == null)
            {
                customer.CustContact = new List<Custcontact>();
            }

            return result;
        }

        /// <summary>
        /// 收货地址列表
        /// </summary>
        public static IEnumerable<Custcontact>? GetDeliveryInfoList(this IEnumerable<Custcontact> custcontacts)
        {
            // Where is deferred, so the result reflects the source collection at the time it is
            // enumerated, not at the time of this call.
            return custcontacts?.Where(item => item.AddrTypeId != CustContactType.DetailAddress);
        }
        public static string GetCustomerShortName(this SubsidiaryCustomerDto customer)
        {
            return customer?.CustomerExt?.PinCode;
        }
        public static bool IsPriceSetRelated(this CustomerCpDto customerCpDto)
        {
            // Either price set counts. PriceSetId 0 with PublicPriceSetId 12 gives true, while
            // PriceSetId 0 with PublicPriceSetId null or 0 gives false.
            if (customerCpDto.PriceSetId == 0 && (customerCpDto.PublicPriceSetId == null || customerCpDto.PublicPriceSetId == 0))
            {
                return false;
            }
            return true;
        }
        public static bool IsPriceSetRelated(this CustomerDetailDto customerDetailDto)
        {
            // Same rule as the CustomerCpDto overload above, applied to the customer detail's own
            // price set ids.
            if (customerDetailDto.PriceSetId == 0 && (customerDetailDto.PublicPriceSetId == null || customerDetailDto.PublicPriceSetId == 0))
            {
                return false;
            }
            return true;
        }





        /// <summary>
        /// Maps a list row into an item model for the given parent list.
        /// </summary>
        /// <summary>
        /// The customer as a map marker, titled with its id; one without coordinates sits at 0,0,
        /// and the icon tells whether it has placed an order.
        /// </summary>
        public static MarkerInfo ToMapMarker(this ListItemDto item)
        {
            // A DoBillDate equal to DateTime.MinValue is handled like a missing date, so that
            // customer gets the no-bill icon.
            return new MarkerInfo
            {
                Latitude = item.Latitude ?? 0,
                Longitude = item.Longitude ?? 0,
                Title = $"{item.Id}",
                AssetIconFileName = item.DoBillDate != null && item.DoBillDate != DateTime.MinValue ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png",
            };
        }

        /// <summary>
        /// Terminal customers take phone and contact name from their first standard terminal
        /// contact, which gives null when there is none. Other types use the row's own fields. A
        /// missing Distance becomes double.MaxValue, so it compares as farther than any real
        /// distance. Missing coordinates, Status or IsRelFcCust become 0 or false.
        /// </summary>
        public static CpCustomerItemModel CreateModel(this ListItemDto item, CpCustomerListViewModelX parent)
        {
            return new CpCustomerItemModel(parent)
            {
                Id = item.Id,
                Name = item.Name,
                BusinessType = item.Type,
                Code = item.Code,
                ContactPhone = item.Type == CpCustomerBusinessType.Terminal ? item.FirstStandardTerminalContact?.Telephone : item.TelePhone,
                Contactor = item.Type == CpCustomerBusinessType.Terminal ? item.FirstStandardTerminalContact?.Contactor : item.Contactor,
                MyVisitDate = item.MyVisitDate,
                Photo = item.PhotoPath,
                IsFromShop = item.IsShop,
                AddressInfo = new AddressInfo
                {
                    Address = item.Address,
                    Longitude = item.Longitude.GetValueOrDefault(),
                    Latitude = item.Latitude.GetValueOrDefault(),
                },
                Employee = item.Employoee,
                IsVisiting = item.HasVisit,
                VisitTime = item.VisitDate,
                DoBillDate = item.DoBillDate,
                IsGolden = item.IsGold,
                Distance = item.Distance ?? double.MaxValue,
                ChannelType = item.CustChannelTypeId,
                TypeName = item.CustTypeName,
                TypeId = item.CustTypeId,
                NextPlanVisitDate = item.NextPlanVisitDate,
                IsZalnotixActivated = item.IsRelFcCust ?? false,
                ApproveState = item.Status.GetValueOrDefault(),
                IsDetailDownloaded = item.IsDetailDownloaded,
                AMapPoiId = item.AMapPoiId,
                CustomerLable = item.CustomerLable
            };
        }
        /// <summary>
        /// 判断是不是本地新增的客户
        /// </summary>
        /// <param name="itemModel"></param>
        /// <returns></returns>
        public static bool IsLocalCustomer(this CpCustomerItemModel itemModel)
        {
            // Both IsLocalCustomer overloads decide only from the Id, through
            // CustomerConstants.IsLocalCustomerId.
            return CustomerConstants.IsLocalCustomerId(itemModel.Id);
        }
        /// <summary>
        /// 判断是不是本地新增的客户
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static bool IsLocalCustomer(this CustomerQueryRetDto self)
        {
            return CustomerConstants.IsLocalCustomerId(self.Id);
        }
    }
}
