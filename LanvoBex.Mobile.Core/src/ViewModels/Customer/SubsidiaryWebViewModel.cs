/*
 * Backs the customer-detail web page, holding the customer id, two resolved services and callbacks
 * that the hosting page assigns. OnSubmitted receives the script-side "visit finished" signal and
 * forwards it to CommitSucceedAction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Newtonsoft.Json;
using Plugin.Permissions.Abstractions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using EventArgs = System.EventArgs;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    ///  客户详细网页
    /// </summary>
    public class SubsidiaryWebViewModel : WebContentViewModel
    {
        #region 服务及方法

        /// <summary>
        /// Both services are resolved once per instance, when it is constructed.
        /// </summary>
        readonly ICustomerService _customerService = DependencyService.Resolve<ICustomerService>();
        readonly IVisitService _visitService = DependencyService.Resolve<IVisitService>();
        internal long CustomerId { get; set; }

        #endregion

        #region Action 参数

        internal Func<Task> OnSignedIn { get; set; }
        internal Func<Task> OnSignedOut { get; set; }
        internal Func<Task> CommitSucceedAction { get; set; }

        #endregion

        /// <summary>
        /// 访问结束
        /// </summary>
        /// <returns></returns>
        /// <remarks>from js</remarks>
        public async Task OnSubmitted()
        {
            // With no callback set the call completes at once; otherwise it completes only after
            // the callback's task does.
            if (CommitSucceedAction != null)
                await CommitSucceedAction();
        }
    }
}
