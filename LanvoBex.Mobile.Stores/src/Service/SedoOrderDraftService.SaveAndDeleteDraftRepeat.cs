/*
 * Keeps one sale-order draft per customer, distributor and source system type. Each operation runs
 * inside a single `RunInTransactionAsync` callback that works on the transaction's connection.
 * Saving first removes any matching drafts together with their detail rows and batch records. It
 * then inserts a new header with a fresh id, saves the extension data, inserts one detail row per
 * input line and saves every line's batch records in one call. The result is then built from the
 * new header. Deleting removes the extension rows, detail rows, batch records and headers for a
 * customer and distributor pair.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Share;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
	public class SedoOrderDraftService : BaseService<long, SedoOrderDraftEntity>, ISedoDraftService
	{
		/// <summary>
		/// Resolved once from `StoreRoom.Default` in the constructor; every call passes it the
		/// transaction connection so its writes join the same transaction.
		/// </summary>
		private BatchDetailAppService _batchDetailAppService;
		SedoExtAppService _sedoExtAppService;
		public SedoOrderDraftService(DbContextBase dbContextBase) : base(dbContextBase)
		{
			_batchDetailAppService = StoreRoom.Default.GetService<BatchDetailAppService>();
			_sedoExtAppService = StoreRoom.Default.GetService<SedoExtAppService>();
		}


		/// <summary>
		/// 保存销售单
		/// </summary>
		/// <param name="input"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		public async Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto input, CancellationToken cancellationToken = default)
		{
			SedoDetailResult result = new SedoDetailResult();
			await this.DbContext.RunInTransactionAsync(context =>
				{
					// The entity stores the source type as text, so the nullable input is
					// converted to a string before the comparison.
					var querySourceType = input.SourceSysTypeId?.ToString();
					var existBills = context.Table<SedoOrderDraftEntity>().Where(r => r.CustId == input.CustId && r.DistributorId == input.DistributorId
								&& r.SourceSysTypeId == querySourceType)
						.ToList();
					cancellationToken.ThrowIfCancellationRequested();
					foreach (var bill in existBills)
					{
						cancellationToken.ThrowIfCancellationRequested();
						// Only headers are deleted here; the detail lookup below uses the ids
						// already captured in `existBills`, so the removal order does not matter.
						context.Delete<SedoOrderDraftEntity>(bill.Id);
					}

					if (existBills.Count > 0)
					{
						var billIds = existBills.Select(r => r.Id).ToList();
						var details = context.Table<SedoOrderDraftDetailEntity>().Where(r => billIds.Contains(r.BillId)).ToList();
						foreach (var detail in details)
						{
							cancellationToken.ThrowIfCancellationRequested();
							context.Delete<SedoOrderDraftDetailEntity>(detail.Id);
						}
						// Batch records hang off detail ids, so they are removed using the ids of
						// the details just deleted.
						_batchDetailAppService.DeleteByDetailIds(context, details.Select(detail=>detail.Id).ToArray());
					}
					cancellationToken.ThrowIfCancellationRequested();
					// This single id becomes the header `Id`, the extension record's bill id and
					// every detail's `BillId`.
					var sedoId = Snowflake.GetInstance().Next();
					// Shared by all detail rows, while the header takes its own `DateTime.Now`
					// readings.
					var nowTime = DateTime.Now;
					var entity = new SedoOrderDraftEntity
					{
						Id = sedoId,
						AddressId = input.AddressId,
						BillNo = input.BillNo,
						BillTypeSubId = input.BillTypeSubId ?? default,
						CustBussLineId = input.BussLineId,
						CompanyId = input.CompanyId ?? default,
						CompBranchId = input.CompBranchId ?? default,
						CostDiscountAmount = input.CostDiscountAmount ?? default,
						CostDiscountRemark = input.CostDiscountRemark,
						CreateTime = DateTime.Now,
						CustId = input.CustId ?? default,
						DeliverAddr = input.DeliverAddr,
						DeliverContact = input.DeliverContact,
						DistributorContractId = input.DistributorContractId ?? default,
						DeliveryCost = input.DeliveryCost,
						DistributorId = input.DistributorId ?? default,
						DoBillDate = input.DoBillDate.HasValue ? input.DoBillDate.Value : DateTime.Today,
						EmpId = input.EmpId ?? default,
						ICBillDate = input.ICBillDate.HasValue ? input.ICBillDate.Value : DateTime.Today,
						ModifyTime = DateTime.Now,
						OrderId = input.OrderId,
						OrderNo = input.OrderNo,
						Remark = input.Remark,
						SaleTypeId = input.SaleTypeId,
						SourceSysTypeId = input.SourceSysTypeId?.ToString(),
						StatusId = (int)(input.StatusId ?? 0),
						TotalAmount = input.TotalAmount ?? default,
						TotalBaseUnitQty = input.TotalBaseUnitQty ?? default,
						TotalMinUnitQty = input.TotalMinUnitQty ?? default,
						CollectionAmount = input.CollectionAmount,
						Priority = input.Priority,
						IsValid = true,
						State = EntityState.Added
					};

					//销售单扩展信息新增或者修改
					if (input.SedoExt != null)
					{
						// Extension data is saved before the header row is inserted, keyed by the
						// new id.
						_sedoExtAppService.SaveOrUpdateByDto(context, input.SedoExt, entity.Id);
					}

					cancellationToken.ThrowIfCancellationRequested();
					entity.SetLocalCreateState(true);
					cancellationToken.ThrowIfCancellationRequested();
					context.Insert(entity);
					cancellationToken.ThrowIfCancellationRequested();

					#region Save Detail

					// With no detail lines, only the header and extension are written and no batch
					// save happens.
					if (input.SeDoDetls != null)
					{
						List<BillDetailBatchDto> batchInfos = new List<BillDetailBatchDto>();
						foreach (var item in input.SeDoDetls)
						{
							cancellationToken.ThrowIfCancellationRequested();
							var detailEntity = new SedoOrderDraftDetailEntity();
							detailEntity.Amount = item.Amount ?? default;
							detailEntity.BillId = sedoId;
							detailEntity.CreateTime = nowTime;
							detailEntity.DiscountAmount = item.DiscountAmount ?? default;
							detailEntity.GiveAmount = item.GiveAmount ?? default;
							detailEntity.IsValid = true;
							detailEntity.ItemTypeId = item.ItemTypeId;
							detailEntity.MinUintId = item.MinUintId ?? default;
							detailEntity.MinUnitQty = item.MinUnitQty ?? default;
							detailEntity.ModifyTime = nowTime;
							detailEntity.NoTaxAmount = item.NoTaxAmount ?? default;
							detailEntity.NoTaxPrice = item.NoTaxPrice ?? default;
							detailEntity.Price = item.Price;
							detailEntity.PriceType = item.PriceType;
							detailEntity.ProdCode = item.ProdCode;
							detailEntity.ProdId = item.ProdId;
							detailEntity.Quantity = item.Quantity;
							detailEntity.Remark = item.Remark;
							detailEntity.UsableQty = item.UsableQty;
							detailEntity.State = EntityState.Added;
							detailEntity.TaxRateId = item.TaxRateId ?? default;
							detailEntity.UnitId = item.UnitId;
							detailEntity.WareHouseId = item.WareHouseId;
							detailEntity.WareHouseName = item.WareHouseName;
							detailEntity.Weight = item.Weight ?? default;
							// Approval data is stored as a JSON string; a null approval stays
							// null.
							detailEntity.DetailApproval = item.DetailPriceApproval == null? null: JsonConvert.SerializeObject(item.DetailPriceApproval);
							detailEntity.BindType = item.BindType;
							detailEntity.RuleCode = item.RuleCode;
							detailEntity.RuleType = item.RuleType;
							// From here on the returned entity is used, because its `Id` is what
							// the batch records must reference.
							var detailEntityWithId = detailEntity.EnsureAndGenerateId();
							cancellationToken.ThrowIfCancellationRequested();
							detailEntityWithId.SetLocalCreateState(true);
							cancellationToken.ThrowIfCancellationRequested();
							context.Insert(detailEntityWithId);
							if (item.BatchDetails != null)
							{
								foreach (var dtl in item.BatchDetails)
								{
									// This mutates the caller's batch DTOs so each one points at
									// its newly inserted detail row.
									dtl.BillDetailId = detailEntityWithId.Id;
								}

								batchInfos.AddRange(item.BatchDetails);
							}
						}

						// A single save covers the batch records of all lines, and may receive an
						// empty array.
						_batchDetailAppService.SaveOrUpdateForDto(context, batchInfos.ToArray());
					}

					// The callback returns nothing, so the result is captured in the outer
					// variable and returned once the transaction completes.
					result = new SedoDetailResult
					{
						OrderNum = entity.BillNo,
						OrderDate = entity.DoBillDate,
						StatusText = entity.StatusName,
						BillType = entity.BillTypeSubName,
						SaleType = entity.SaleTypeName,
						OrderAmount = entity.TotalAmount,
						OrderMaker = entity.CreateUserName,
						DeliverType = entity.DeliverName,
						DeliverAddress = entity.DeliverAddr,
						DeliveryCost = entity.DeliveryCost ?? default,
						AddressId = entity.AddressId ?? default,
						CustName = entity.CustName,
						DeliverContact = entity.DeliverContact,
						Remark = entity.Remark,
						CostDiscountAmount = entity.CostDiscountAmount,
						CostDiscountRemark = entity.CostDiscountRemark
					};

					#endregion
				}
			);
			return result;
		}

		/// <summary>
		/// Drafts are matched on customer and distributor only, so drafts of every source type for
		/// that pair are removed.
		/// </summary>
		public async Task DeleteDraftAsync(long customerId, long distributorId)
		{
			await this.DbContext.RunInTransactionAsync(connection =>
			{
				//查出要删除的销售单
				var sedoEntities = connection.Table<SedoOrderDraftEntity>().Where(r => r.CustId == customerId && r.DistributorId == distributorId).ToList();
				if (sedoEntities == null || sedoEntities.Count == 0)
				{
					// With no matching drafts, nothing is touched.
					return;
				}

				//找出销售单相关详情表
				var sedoIds = sedoEntities.Select(t => t.Id).ToList();
				// Only ids are projected, because the deletes below need nothing more.
				var sedoOrderDetailIds = connection.Table<SedoOrderDraftDetailEntity>().Where(t => sedoIds.Contains(t.BillId)).Select(t => t.Id).ToList();

				//删除订单扩展表
				_sedoExtAppService.DeleteByBillIds(connection, sedoIds);
				//删除明细表
				if (sedoOrderDetailIds.Count > 0)
				{
					// Details are deleted before their batch records, and both go only when
					// details exist; the headers are removed last.
					SQLiteConnectionExtension.Delete<SedoOrderDraftDetailEntity>(connection, sedoOrderDetailIds);
					//删除销售单详情的批次信息
					_batchDetailAppService.DeleteByDetailIds(connection, sedoOrderDetailIds.ToArray());
				}

				//删除销售单
				SQLiteConnectionExtension.Delete<SedoOrderDraftEntity>(connection, sedoIds);
			});
		}

	}
}
