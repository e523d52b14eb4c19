/*
 * Shows a visit's sign-out details, read once from the DTO passed to the constructor: labels get
 * the location, address, time and remark, and the map is centred on the sign-out coordinates with
 * a single marker there. The back button leaves the page.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Visit;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutDetailPage : BasePage
    {
        public SignOutDetailPage(SignInQueryRetDto dto)
        {
            InitializeComponent();
            lblLocation.Text = dto.SignOutLocation;
            lblAddress.Text = dto.SignOutAddr;
            // A null SignOutTime leaves the label empty. Otherwise "HH" gives 24-hour time, so
            // 2:05 PM shows as "14:05".
            lblTime.Text = dto.SignOutTime?.ToString("HH:mm");
            lblRemark.Text = dto.SignOutRemark;
            map.Anchor = new Latlng(dto.SignOutLatitude, dto.SignOutLongitude);
            // Sets the camera to move to the Anchor assigned just above, so the map opens on the
            // sign-out point.
            map.CameraMoveType = Core.Controls.CameraMoveType.MoveToAnchor;
            map.Markers = new System.Collections.Generic.List<Core.Controls.AMapView.MarkerInfo>
            {
                new Core.Controls.AMapView.MarkerInfo { Latitude = dto . SignOutLatitude,Longitude=dto.SignOutLongitude}
            };
        }

        private async void Button_Back_Clicked(object sender, System.EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
        }
    }
}
