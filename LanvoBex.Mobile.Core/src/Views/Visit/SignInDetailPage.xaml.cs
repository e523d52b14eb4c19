/*
 * Shows one sign-in record: it fills the labels, the first photo and a map centred on the sign-in
 * point from the given record, and it offers a back button and a full-size photo preview.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Data.Models.Visit;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInDetailPage : Base.BasePage
    {
        public SignInDetailPage(SignInQueryRetDto dto)
        {
            InitializeComponent();
            lblLocation.Text = dto.SignInLocation;
            lblAddress.Text = dto.SignInAddr;
            // SignInTime is nullable, so a missing time leaves the label empty; otherwise it shows
            // 24-hour time, e.g. 14:05.
            lblTime.Text = dto.SignInTime?.ToString("HH:mm");
            lblRemark.Text = dto.Remark;
            // Only the first photo is shown; a null or empty list leaves the image without a
            // source.
            if (dto.MoveVisitSignInPhotoes != null && dto.MoveVisitSignInPhotoes.Count > 0)
            {
                img.Source = ImageHelper.GetRemotePath(dto.MoveVisitSignInPhotoes[0].PhotoPathUrl);
            }
            // The anchor and the marker use the same coordinates, so the camera opens on the
            // sign-in marker.
            map.Anchor = new Latlng(dto.SignInLatitude, dto.SignInLongitude);
            map.CameraMoveType = CameraMoveType.MoveToAnchor;
            map.Markers = new List<AMapView.MarkerInfo>()
            {
                new AMapView.MarkerInfo(){ Latitude = dto.SignInLatitude, Longitude = dto.SignInLongitude }
            };
        }

        async void Button_Back_Clicked(System.Object sender, System.EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
        }

        async void ViewPhoto(object sender, EventArgs e)
        {
            // The preview reuses the tapped image's current source.
            await ImagePreviewPopup.Show((sender as FFImageLoading.Forms.CachedImage).Source);
        }
    }
}
