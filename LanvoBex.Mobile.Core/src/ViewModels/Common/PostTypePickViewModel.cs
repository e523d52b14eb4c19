/*
 * Fills a pick list with lookup values of type EmpPostType, optionally limited to a set of codes
 * and with one code marked as selected. Codes and SelectedCode must be set before Initialize,
 * which clears the list and reloads it inside RequestAsync.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Microsoft.IdentityModel.Tokens;

namespace LanvoBex.Mobile.Core.ViewModels.Common;

public class PostTypePickViewModel : DataPickBaseViewModel<PostTypePickItemModel>
{
    readonly IBaseDataApi _api = RequestApiManager.Current.GetApiClient<IBaseDataApi>();

    /// <summary>
    /// Null or empty keeps every returned value; otherwise only values whose Code is in this list
    /// are shown.
    /// </summary>
    public List<string> Codes { get; set; }

    public string SelectedCode { get; set; }

    /// <summary>
    /// Declared async void, so callers cannot await it, and the list stays empty until the request
    /// finishes.
    /// </summary>
    public override async void Initialize()
    {
        Items.Clear();

        await RequestAsync(async () =>
        {
            var param = new LovValueQueryDto()
            {
                LovTypeCode = "EmpPostType",
            };

            // HandleResponse unwraps the API response into a paged result whose Items are used
            // below.
            var typesResult =
                (await _api.LookupLovValuesAsync(param)).HandleResponse<PagedResultDto<LovValueLookupDto>>();

            List<LovValueLookupDto> items;
            if (Codes.IsNullOrEmpty())
            {
                items = typesResult.Items;
            }
            else
            {
                // Example: with Codes holding two codes, only values matching one of them are
                // kept, in the server's order.
                items = typesResult.Items.Where(t => Codes.Contains(t.Code)).ToList();
            }

            foreach (var item in items)
            {
                // An item is pre-selected when its Code equals SelectedCode.
                Items.Add(new PostTypePickItemModel(item)
                {
                    Selected = item.Code == SelectedCode
                });
            }
        });
    }
}

/// <summary>
/// Pick item for a post type; each constructor just passes its arguments on to DataPickItemModel.
/// </summary>
public class PostTypePickItemModel : DataPickItemModel
{
    public PostTypePickItemModel()
    {
    }

    public PostTypePickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
    {
    }

    public PostTypePickItemModel(BaseLookUpDto lookupDto) : base(lookupDto)
    {
    }
}
