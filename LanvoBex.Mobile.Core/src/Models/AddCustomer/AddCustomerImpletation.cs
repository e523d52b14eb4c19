/*
 * Shared hub for the add-customer form: it holds the parent control and one settable delegate per
 * form event, so a part that changes a value can notify the others. The class only stores these
 * delegates and never invokes them itself. Parts such as the salesman list subscribe with += to
 * CustomerAccountHeaderChanged, and whatever raises an event calls the delegate. A property with
 * no subscriber is null, so raising it needs a null check.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class AddCustomerImpletation
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="parent">父实例，提供数据与视图展示功能</param>
        public AddCustomerImpletation(IBusinessCustomerControl parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Source of form state such as IsDalviTorCustomer, read by the parts that get this parent.
        /// </summary>
        public IBusinessCustomerControl Parent { get; }

        /// <summary>
        /// 经营类型改变（挂账公司的选择）的回调，跟挂账公司相关控件绑定，接受改变的值并响应视图
        /// </summary>
        public Action<CustomerCompBranch> CustomerAccountHeaderChanged { get; set; }

        /// <summary>
        /// 经营类型：业务范畴选择的回调，跟业务范畴绑定
        /// </summary>
        public Action<BusinessLineLookUpDto> CutomerBusinesLineChanged { get; set; }

        /// <summary>
        /// 经营类型：渠道类型回调，跟渠道类型绑定
        /// </summary>
        public Action<CustomerChannelTypeLookUpDto> CustomerChannelTypeChanged { get; set; }

        /// <summary>
        /// Subscribe with +=, because these are plain delegate properties and assigning with =
        /// replaces every earlier subscriber in the chain.
        /// </summary>
        public Action<CustomerTypeLookUpDto> CustomerTypeChanged { get; set; }
        public Action<CustomerChildTypeDto> CustomerChildTypeChanged { get; set; }
        public Action<long> CustomerDistributionIdChanged { get; set; }
        public Action<bool> IsWmCutomerChanged { get; set; }
        public Action<bool> IsImageStoreChanged { get; set; }
        /// <summary>
        /// 经营类型：大区选择回调，跟大区绑定
        /// </summary>
        public Action<List<RegionDto>> RegionDtoCallback { get; set; }
        /// <summary>
        /// List callbacks pass a whole collection in one call, while the single-value callbacks
        /// above pass only the one chosen item.
        /// </summary>
        public Action<List<BusinessLineLookUpDto>> CustomerBusinessLineListUpdate { get; set; }
        public Action<CustomerCompBranchListDto> CustomerAccountHeaderListUpdated { get; set; }
        public Action<List<CustomerChildTypeDto>> CustomerChildTypeListUpdated { get; set; }
        public Action<List<CustomerChildTypeDto>> CustomerTinyTypeListUpdated { get; set; }
        public Action<List<PriceSetDto>> PriceSetUpdate { get; set; }

        public Action<AMapLocationInfo> DetailAddressUpdated { get; set; }

        public Action<bool> IsChainStoreChanged { get; set; }
        /// <summary>
        /// 省市地区的选择变化关联到其他控件的值或者显示
        /// </summary>
        public Action<Custcontact> RegionChanged { get; set; }
        public Action<List<CustomerChannelTypeLookUpDto>> CustomerChannelTypeListUpdated { get; set; }
        public Action<List<CustomerTypeLookUpDto>> CustomerTypeListUpdated { get; set; }
        /// <summary>
        /// OnInited passes no argument, so a subscriber learns only that the event fired and must
        /// read any state it needs from elsewhere.
        /// </summary>
        public Action OnInited { get; set; }

        public Action<DalviTorCustomerAbstractDto> DalviTorTerminalParentPicked { get; set; }
        public Action<List<LovTypeDto>> LovTypesResultChanged { get; set; }
    }
}
