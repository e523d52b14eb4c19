/*
 * Answers base-data questions about composite organisations and sale types. It decides whether a
 * branch's or a distributor's company is flagged composite, and it narrows the sale-type list with
 * a company and distributor system parameter. Both composite checks first load the entity and then
 * look up its CompanyEntity by CompanyId, falling back to false when either record is missing. The
 * sale-type query loads valid "SaleType" entries through QuerySaleTypesAsync, then reshapes the
 * list around the advance-payment type. A static helper trims a slash-separated path to its
 * leading segments.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using SQLite;
using System.Threading.Tasks;
using System.Linq;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System.Threading;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.AppService
{
	/// <summary>
    /// 基础数据服务
    /// </summary>
	public partial class BaseDataAppService
	{

		/// <summary>
		/// 判断门店组织是否复合组织
		/// </summary>
		/// <param name="branchId"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		public async Task<bool> CheckBranchIsCompositeAsync(long branchId, CancellationToken cancellationToken = default)
		{
			// An unknown branch id short-circuits to false before any company lookup.
			var branch = await _branchService.GetEntityAsync(branchId);
			if (branch == null)
				return false;

			// A missing company row and a company whose IsComposite is false give the same false
			// result.
			var company = await _context.Table<CompanyEntity>().FirstOrDefaultAsync(t => t.Id == branch.CompanyId);
			return company?.IsComposite ?? false;
		}

		/// <summary>
		/// 检查主经销商是否为复合组织客户
		/// </summary>
		/// <param name="distributionIds"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		public async Task<Dictionary<long, bool>> CheckIsCompositeByDistributorIdsAsync(IEnumerable<long> distributionIds, CancellationToken cancellationToken = default)
		{
			// Ids with no matching distributor row are simply absent from the returned dictionary,
			// so callers must not assume every requested id is a key.
			var distributorList =await _context.Table<DistributorEntity>().Where(t => distributionIds.Contains(t.Id)).ToListAsync();
			var companyIds = distributorList.Select(t => t.CompanyId).ToList();
			var companyIdRels=await _context.Table<CompanyEntity>().Where(t=> companyIds.Contains(t.Id)).ToListAsync();
			// Companies are fetched in one query and then matched in memory per distributor; a
			// distributor whose company is not found maps to false.
			var res =distributorList.ToDictionary(t=>t.Id, t=>companyIdRels.FirstOrDefault(x=>x.Id==t.CompanyId)?.IsComposite??false);
			return res;
		}
        
		/// <summary>
		/// 根据系统参数查询销售类型
		/// </summary>
		/// <param name="dto"></param>
		/// <returns></returns>
		public async Task<List<SaleTypeDto>> QuerySaleTypesWithSysParamAsyncAsync(SaleTypeWithSysParamReqDto dto, CancellationToken cancellationToken = default)
		{
			// 获取销售类型信息
			var saleTypes = await QuerySaleTypesAsync(new SaleTypeCondition { LovTypeCode = "SaleType", IsValid = true }).ContinueWith(task => task.Result?.Items ?? new List<SaleTypeDto>(), TaskContinuationOptions.ExecuteSynchronously);
			// 获取销售类型参数
			var param = await _sysParamService.GetEntityAsync(query => query.Where(e => e.IsValid == true)
														.Where(e => e.CompanyId == dto.CompanyId)
														.Where(e => e.DistributorId == dto.DistributorId)
														.Where(e => e.KeyName == "CustomizeSaleType"));
			// 如果有系统参数，则根据参数过滤销售类型
			// 系统销售类型添加预设，如果客户编辑的销货单类型中没有该预设则添加到列表，如果有则列表仅保留该预设
			if (!string.IsNullOrEmpty(param?.KeyValue))
			{
				// Entries are split on commas without trimming, and only codes in
				// PresetCustomizeSaleTypeCodes survive; if none match, the loaded list is returned
				// unchanged.
				var saleTypeCodes = param.KeyValue.Split(',').ToList();
				saleTypeCodes = saleTypeCodes.Intersect(PresetCustomizeSaleTypeCodes).ToList();
				if (saleTypeCodes.Count > 0)
				{
					// This is the fallback advance-payment entry, used only when the loaded list
					// has none of its own.
					var advancePayDto = new Lazy<SaleTypeDto>(new SaleTypeDto { IsValid = true, Code = SaleTypeCodeEnum.AdvancePayment, Id = 1700001046, Name = "预收款" });
					// 添加当前系统预设的销售类型
					if (!saleTypeCodes.Contains(SaleTypeCodeEnum.AdvancePayment))
					{
						// When the parameter omits advance payment, the preset is prepended at
						// index 0 only if it is absent, so the list never holds two of it.
						if (saleTypes.All(saleType => saleType.Code != SaleTypeCodeEnum.AdvancePayment))
						{
							saleTypes.Insert(0, advancePayDto.Value);
						}
					}
					else
					{
						// When the parameter includes advance payment, the whole list collapses to
						// that single entry, preferring the loaded one.
						var advancePay = saleTypes.FirstOrDefault(saleType => saleType.Code == SaleTypeCodeEnum.AdvancePayment);
						advancePay ??= advancePayDto.Value;
						saleTypes = new List<SaleTypeDto> { advancePay };
					}
				}
			}
			return saleTypes;
		}

		/// <summary>
		/// Only these three codes from the CustomizeSaleType parameter are honoured.
		/// </summary>
		private static readonly string[] PresetCustomizeSaleTypeCodes = { SaleTypeCodeEnum.AdvancePayment, SaleTypeCodeEnum.CashOnDelivery, SaleTypeCodeEnum.SellCredit };

		/// <summary>
		/// TakePathSegments("a/b/c", 2) gives "a/b". A leading slash yields an empty first segment,
		/// so "/a/b" with 2 gives "/a". A count of zero or less yields an empty string.
		/// </summary>
		internal static string TakePathSegments(string path, int count)
		{
			var segments = path.Split("/");
			return string.Join("/", segments.Take(count));
		}
	}
}
