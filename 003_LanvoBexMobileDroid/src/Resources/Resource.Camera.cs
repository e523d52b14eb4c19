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

        public partial class LayoutSources
        {
            /// <summary>res/layout/fragment_camera.xml: the camera's preview under the watermarks, its buttons (close,
            /// switch camera, shoot) and the place where the captured photo's preview opens.</summary>
            public const string fragment_camera = @"<FrameLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:id=""@+id/root""
    android:layout_width=""match_parent""
    android:layout_height=""match_parent"">
    <androidx.camera.view.PreviewView android:id=""@+id/previewView""
        android:layout_width=""match_parent""
        android:layout_height=""match_parent"" />
    <ImageButton android:id=""@+id/closeButton""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:contentDescription=""关闭"" />
    <ImageButton android:id=""@+id/switchButton""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""end""
        android:contentDescription=""切换摄像头"" />
    <ImageButton android:id=""@+id/captureButton""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""bottom|center_horizontal""
        android:contentDescription=""拍照"" />
    <FrameLayout android:id=""@+id/previeWCaptureRoot""
        android:layout_width=""match_parent""
        android:layout_height=""match_parent"" />
</FrameLayout>";

            /// <summary>res/layout/fragment_code_scan.xml: the scan library's camera fragment, with cancel and flash
            /// light buttons over it.</summary>
            public const string fragment_code_scan = @"<FrameLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:layout_width=""match_parent""
    android:layout_height=""match_parent"">
    <androidx.fragment.app.FragmentContainerView android:id=""@+id/fragment_camera""
        android:name=""com.renvedex.scancodelib.camera.ScanCodeFragment""
        android:layout_width=""match_parent""
        android:layout_height=""match_parent"" />
    <LinearLayout android:id=""@+id/layoutCancel""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""bottom|start""
        android:contentDescription=""取消"">
        <TextView android:layout_width=""wrap_content""
            android:layout_height=""wrap_content""
            android:text=""取消"" />
    </LinearLayout>
    <LinearLayout android:id=""@+id/flashLayout""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""bottom|end""
        android:contentDescription=""手电筒"">
        <TextView android:layout_width=""wrap_content""
            android:layout_height=""wrap_content""
            android:text=""手电筒"" />
    </LinearLayout>
</FrameLayout>";

            /// <summary>res/layout/fragment_capture_photo.xml: the photo just taken, with a progress bar while it
            /// loads, and its buttons (close the camera, take it again, use it).</summary>
            public const string fragment_capture_photo = @"<FrameLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:layout_width=""match_parent""
    android:layout_height=""match_parent"">
    <ImageView android:id=""@+id/ivphoto""
        android:layout_width=""match_parent""
        android:layout_height=""match_parent"" />
    <ProgressBar android:id=""@+id/progress_bar""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""center"" />
    <ImageButton android:id=""@+id/buttonClose""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:contentDescription=""关闭"" />
    <TextView android:id=""@+id/buttonDestroy""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""bottom|start""
        android:text=""重拍"" />
    <TextView android:id=""@+id/buttonCofirm""
        android:layout_width=""wrap_content""
        android:layout_height=""wrap_content""
        android:layout_gravity=""bottom|end""
        android:text=""确定"" />
</FrameLayout>";

            /// <summary>res/layout/WatermarkView.xml: the camera preview with the watermark lines above and below.</summary>
            public const string WatermarkView = @"<FrameLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:layout_width=""match_parent""
    android:layout_height=""match_parent"">
    <FrameLayout android:id=""@+id/preview_view""
        android:layout_width=""match_parent""
        android:layout_height=""match_parent"" />
    <TextView android:id=""@+id/topMarkerView""
        android:layout_width=""match_parent""
        android:layout_height=""wrap_content""
        android:layout_gravity=""top""
        android:gravity=""top""
        android:padding=""16dp""
        android:textColor=""#FFFFFF"" />
    <TextView android:id=""@+id/bottomMarkerView""
        android:layout_width=""match_parent""
        android:layout_height=""wrap_content""
        android:layout_gravity=""bottom""
        android:gravity=""bottom""
        android:padding=""16dp""
        android:textColor=""#FFFFFF"" />
</FrameLayout>";

            /// <summary>res/layout/dialog_pick_cp.xml: the photo picker's choices: take a photo, choose one from the
            /// album, cancel.</summary>
            public const string dialog_pick_cp = @"<LinearLayout xmlns:android=""http://schemas.android.com/apk/res/android""
    android:layout_width=""match_parent""
    android:layout_height=""wrap_content""
    android:orientation=""vertical"">
    <LinearLayout android:id=""@+id/takingPhotoLayout""
        android:layout_width=""match_parent""
        android:layout_height=""wrap_content""
        android:contentDescription=""拍照"">
        <TextView android:layout_width=""wrap_content""
            android:layout_height=""wrap_content""
            android:text=""拍照"" />
    </LinearLayout>
    <LinearLayout android:id=""@+id/libraryChooseLayout""
        android:layout_width=""match_parent""
        android:layout_height=""wrap_content""
        android:contentDescription=""从相册选择"">
        <TextView android:layout_width=""wrap_content""
            android:layout_height=""wrap_content""
            android:text=""从相册选择"" />
    </LinearLayout>
    <LinearLayout android:id=""@+id/cancelChooseLayout""
        android:layout_width=""match_parent""
        android:layout_height=""wrap_content""
        android:contentDescription=""取消"">
        <TextView android:layout_width=""wrap_content""
            android:layout_height=""wrap_content""
            android:text=""取消"" />
    </LinearLayout>
</LinearLayout>";
        }
    }
}
#pragma warning restore 1591
