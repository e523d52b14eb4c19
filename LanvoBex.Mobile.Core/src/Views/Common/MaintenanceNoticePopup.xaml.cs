/*
 * Shows a maintenance notice for one notice id and, when a button is tapped, saves the user's
 * choice to local storage and then closes. The click handler loads the stored record for that id
 * or creates one. It stamps the record according to the button's command parameter, inserts or
 * updates it, and pops the popup.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity.BaseData;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaintenanceNoticePopup : PopupPage
    {
        private readonly long _id;
        /// <summary>
        /// Resolved through Xamarin DependencyService when the popup is constructed.
        /// </summary>
        private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();

        /// <summary>
        /// A bindable property, so the XAML can bind to Description; it is empty unless set.
        /// </summary>
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            propertyName: "Description",
            returnType: typeof(string),
            declaringType: typeof(MaintenanceNoticePopup),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.OneWay);

        public MaintenanceNoticePopup(long id, string description)
        {
            InitializeComponent();
            _id = id;
            Description = description;
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        private async void HandleButtonClicked(object sender, EventArgs e)
        {
            // Senders that are not Buttons return early, so nothing is saved and the popup stays
            // open.
            if (!(sender is Button button))
            {
                return;
            }

            var maintenanceNoticeEntity = await _localDataService
                .GetAsync<MaintenanceNoticeEntity>(_id);
            // Captured before the null case is replaced, so the save step below can still choose
            // between insert and update.
            var isNewMaintenanceNotice = maintenanceNoticeEntity == null;
            if (maintenanceNoticeEntity == null)
            {
                maintenanceNoticeEntity = new MaintenanceNoticeEntity { Id = _id };
            }

            switch (button.CommandParameter as string)
            {
                case "dismiss":
                    // "dismiss" also sets NeverShow, while "later" only records the time.
                    maintenanceNoticeEntity.LastNoticeTime = DateTime.Now;
                    maintenanceNoticeEntity.NeverShow = true;
                    break;
                case "later":
                    maintenanceNoticeEntity.LastNoticeTime = DateTime.Now;
                    break;
                // Any other parameter still saves the record, possibly new with only its Id, and
                // closes the popup.
                default:
                    break;
            }

            if (isNewMaintenanceNotice)
            {
                await _localDataService.InsertAsync(maintenanceNoticeEntity);
            }
            else
            {
                await _localDataService.UpdateAsync(maintenanceNoticeEntity);
            }

            // Runs only after the insert or update has completed.
            await NavigationHelper.PopPopupAsync(true);
        }
    }
}
