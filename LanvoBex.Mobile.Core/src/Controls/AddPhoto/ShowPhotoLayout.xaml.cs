/*
 * Shows a photo and opens ImagePreviewPopup with its source when ViewPhoto runs, while passing its
 * bindable delete command and parameter on to the Image_Delete_Photo element. On Android,
 * switching ShowDeletePhoto on while that element is hidden sets longPressing. The next ViewPhoto
 * call then clears the flag instead of opening the preview.
 */
using System;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowPhotoLayout : ContentView
    {
        /// <summary>
        /// A command is copied only when the new value is an ICommand, so setting null keeps the
        /// previous command on Image_Delete_Photo.
        /// </summary>
        public static readonly BindableProperty DeletePhotoCommandProperty = BindableProperty.Create("DeletePhotoCommand", typeof(System.Windows.Input.ICommand), typeof(ShowPhotoLayout), null, propertyChanged: (bindable, old, neo) =>
        {
            var view = (ShowPhotoLayout)bindable;
            if (neo is System.Windows.Input.ICommand command)
                view.Image_Delete_Photo.Command = command;
        });
        public System.Windows.Input.ICommand DeletePhotoCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(DeletePhotoCommandProperty);
            set => SetValue(DeletePhotoCommandProperty, value);
        }
        public static readonly BindableProperty DeletePhotoCommandParamerProperty = BindableProperty.Create("DeletePhotoCommandParamer", typeof(object), typeof(ShowPhotoLayout), null, propertyChanged: (bindable, old, neo) =>
        {
            var view = (ShowPhotoLayout)bindable;
            // The parameter is copied on every change, null included.
            view.Image_Delete_Photo.CommandParameter = neo;
        });
        public object DeletePhotoCommandParamer
        {
            get => GetValue(DeletePhotoCommandParamerProperty);
            set => SetValue(DeletePhotoCommandParamerProperty, value);
        }
        public static readonly BindableProperty ShowDeletePhotoProperty = BindableProperty.Create("ShowDeletePhoto", typeof(bool), typeof(ShowPhotoLayout), null, propertyChanged:(bindable,old,neo) =>
        {
            var view = (ShowPhotoLayout)bindable;
            if(neo is bool isvisible)
            {
                // The flag is set only on Android, only for true and only while the delete image
                // is hidden; a false value never clears it.
                if (isvisible && view.Image_Delete_Photo.IsVisible == false && Device.RuntimePlatform == Device.Android)
                    view.longPressing = true;
            }


        });

        public bool ShowDeletePhoto
        {
            get => (bool)GetValue(ShowDeletePhotoProperty);
            set => SetValue(ShowDeletePhotoProperty, value);
        }

        private bool longPressing = false;
        public ShowPhotoLayout()
        {
            InitializeComponent();
        }
        private async void ViewPhoto(object sender, EventArgs e)
        {
            // A pending flag absorbs exactly one call, so the call after it opens the preview.
            if (longPressing)
            {
                longPressing = false;
                return;
            }
            // The Source of the CachedImage that raised the event goes to the popup.
            await ImagePreviewPopup.Show((sender as CachedImage).Source);
        }
    }
}
