/*
 * Fills a picker list with a distributor's valid departments and marks the one whose Id equals
 * SelectedId as selected. Initialize reads DistributorId and SelectedId while it runs, so both
 * should be set before it is called. Department items add a company, type and type name to the
 * shared pick item fields.
 */
using System;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Apis;
using System.Linq;
using LanvoBex.Mobile.Data.Request.Query;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class DepartmentPickViewModel : DataPickBaseViewModel<DepartmentPickItemModel>
    {
        /// <summary>
        /// The API client is fetched once per view model instance, when the instance is created.
        /// </summary>
        private readonly IBaseDataApi _api = RequestApiManager.Current.GetApiClient<IBaseDataApi>();

        public DepartmentPickViewModel() : base()
        {
        }

        /// <summary>
        /// async void: Items are cleared first, then refilled with all valid departments of
        /// DistributorId in one maximum-size page.
        /// </summary>
        public override async void Initialize()
        {
            this.Items.Clear();
            await RequestAsync(async () =>
            {
                this.IsBusy = true;
                // DistributorId is a non-nullable long, so a picker whose distributor was never
                // set queries distributor 0.
                var order = new DepartmentQueryDto()
                {
                    DistributorId = DistributorId,
                    IsValid = true,
                };

                var result = ApiResponseHelper.HandleResponse(await this._api.LookupDepartmentsAsync(order, QueryPageParams.Max));

                foreach (var item in result)
                {
                    // Only items whose Id equals SelectedId start out selected.
                    this.Items.Add(new DepartmentPickItemModel(item.Id, item.Name, item.Code, item.IsValid)
                    {
                        CompanyId = item.CompanyId,
                        Type = item.Type,
                        TypeName = item.TypeName,
                        Selected = item.Id == this.SelectedId,
                    });
                }
                // Skipped when the request throws, because RequestAsync catches the exception
                // after this point; IsBusy is then reset once RequestAsync returns.
                this.IsBusy = false;
            });
            this.IsBusy = false;
        }

        public long DistributorId { get; set; }
    }

    /// <summary>
    /// Department entry that adds company and type details to the id, name, code and validity kept
    /// by the base item.
    /// </summary>
    public class DepartmentPickItemModel : DataPickItemModel
    {
        public long CompanyId { get; set; }

        public DepartmentPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        /// <summary>
        /// Built from a lookup DTO, this leaves CompanyId at 0 and Type and TypeName at null.
        /// </summary>
        public DepartmentPickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }

        public int? Type { get; set; }

        public string TypeName { get; set; }
    }
}
