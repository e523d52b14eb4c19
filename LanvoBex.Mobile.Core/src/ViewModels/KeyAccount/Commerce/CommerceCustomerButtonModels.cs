/*
 * Defines two buttons on the commerce customer detail screen, each reading the customer Id and
 * shared state from its parent view model. The fill-in button opens the visit entry page only when
 * the parent grants commerce customer access. It passes that page a callback that refreshes the
 * parent's today-visit list. The lookup button shows a flag while the parent reports unread items.
 * When tapped, it clears those items on the server and then opens the visit list.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce
{
    public class FillinVisitButtonModel : CustomerDetailButtonModel<CommerceCustomerDetailViewModel>
    {
        /// <summary>
        /// The icon name is chosen once here from the parent's access flag.
        /// </summary>
        public FillinVisitButtonModel(CommerceCustomerDetailViewModel parent) : base(parent, Resource.VisitFillIn, parent.HasCommerceCustomerAuth ? "ICON_VISIT_CHECK" : "ICON_FILL_VISIT_FORBIDDEN")
        {
        }

        public override async void OnItemClick()
        {
            if (!ParentViewModel.HasCommerceCustomerAuth)
            {
                return;
            }

            await NavigationHelper.PushPageAsync(new VisitInfoWritePage(ParentViewModel.Id, () => ParentViewModel.RefreshTodayVisitActiveListAsync(), Data.Models.Kv.KaCustomerType.Commerce));
        }
    }

    public class LookupVisitActiveButtonModel : CustomerDetailButtonModel<CommerceCustomerDetailViewModel>
    {
        IKaService _kaService;

        public LookupVisitActiveButtonModel(CommerceCustomerDetailViewModel parent) : base(parent, Resource.VisitCheck, "ICON_VISIT_CHECK", BadgeHelper.Current.DefaultIcon)
        {
            // The flag reflects the unread count at construction only; OnItemClick reads it to
            // decide whether to clear.
            IsFlagIconVisible = parent.UnreadCount > 0;
            _kaService = GetService<IKaService>();
        }

        public override async void OnItemClick()
        {
            //passivity unReaded
            if (IsFlagIconVisible)
            {
                // Not awaited, so navigation starts at once. If the server call throws, the error
                // is swallowed and the parent's callback is not run.
                ClearUnreadAsync();
            }

            await NavigationHelper.PushPageAsync(new VisitOrActionListPage(ParentViewModel.Id), true);
        }

        async void ClearUnreadAsync()
        {
            try
            {
                await _kaService.ClearReplyWithCustomerIdAsync(ParentViewModel.Id);
                ParentViewModel.ClearUnreadCallback?.Invoke();
            }
            catch
            {
                //ignore
            }
        }
    }
}
