// The app's resource table, continued (see Resource.designer.cs): the ids, layouts and styles of the camera, the
// code scanner, the captured photo's preview, the watermark view and the photo picker.
#pragma warning disable 1591

namespace LanvoBex.Mobile.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int root = 0x7f0a0301;
            public const int previewView = 0x7f0a0302;
            public const int closeButton = 0x7f0a0303;
            public const int switchButton = 0x7f0a0304;
            public const int captureButton = 0x7f0a0305;
            public const int previeWCaptureRoot = 0x7f0a0306;
            public const int fragment_camera = 0x7f0a0307;
            public const int layoutCancel = 0x7f0a0308;
            public const int flashLayout = 0x7f0a0309;
            public const int ivphoto = 0x7f0a030a;
            public const int progress_bar = 0x7f0a030b;
            public const int buttonClose = 0x7f0a030c;
            public const int buttonDestroy = 0x7f0a030d;
            public const int buttonCofirm = 0x7f0a030e;
            public const int preview_view = 0x7f0a030f;
            public const int topMarkerView = 0x7f0a0310;
            public const int bottomMarkerView = 0x7f0a0311;
            public const int takingPhotoLayout = 0x7f0a0312;
            public const int libraryChooseLayout = 0x7f0a0313;
            public const int cancelChooseLayout = 0x7f0a0314;
        }

        public partial class Layout
        {
            public const int fragment_camera = 0x7f0d0301;
            public const int fragment_code_scan = 0x7f0d0302;
            public const int fragment_capture_photo = 0x7f0d0303;
            public const int WatermarkView = 0x7f0d0304;
            public const int dialog_pick_cp = 0x7f0d0305;
        }

        public partial class Style
        {
            public const int CameraDialogFragment = 0x7f150301;
            public const int CustomDialog = 0x7f150302;
        }

    }
}
#pragma warning restore 1591
