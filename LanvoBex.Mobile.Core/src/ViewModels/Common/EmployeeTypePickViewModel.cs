/*
 * Loads employee-type options from the list-of-values lookup with type code "EmployeeType". It can
 * narrow them to the codes in Codes and marks the option whose code equals SelectedCode.
 * Initialize clears Items first, so each call rebuilds the list from the service.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class EmployeeTypePickViewModel : DataPickBaseViewModel<EmployeeTypePickItemModel>
    {
        private readonly IBaseDataApi _api = RequestApiManager.Current.GetApiClient<IBaseDataApi>();
        public List<string> Codes { get; set; }

        public string SelectedCode { get; set; }

        public override async void Initialize()
        {
            Items.Clear();
            await RequestAsync(async () =>
            {
                var ret = ApiResponseHelper.HandleResponse(await _api.LookupLovValuesAsync(new LovValueQueryDto
                {
                    LovTypeCode = "EmployeeType"
                }));
                // A null or empty Codes keeps every returned value. Otherwise only values whose
                // Code appears in Codes survive; for example, Codes = ["A","B"] keeps just the
                // items with code A or B.
                var list = Codes.IsNullOrEmpty() ? ret.Items : ret.Items.Where(t => Codes.Contains(t.Code)).ToList();
                foreach (var lookupDto in list)
                {
                    Items.Add(new EmployeeTypePickItemModel(lookupDto) { Selected = lookupDto.Code == SelectedCode });
                }
            });;
        }
    }

    /// <summary>
    /// A thin pick item whose constructors only forward to DataPickItemModel.
    /// </summary>
    public class EmployeeTypePickItemModel : DataPickItemModel
    {
        public EmployeeTypePickItemModel()
        {
        }

        public EmployeeTypePickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        public EmployeeTypePickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }
    }
}
