using Android.Runtime;

namespace Com.Github.Chrisbanes.Photoview
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnMatrixChangedListener']"
	[Register ("com/github/chrisbanes/photoview/OnMatrixChangedListener", "", "Com.Github.Chrisbanes.Photoview.IOnMatrixChangedListenerInvoker")]
	public interface IOnMatrixChangedListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnMatrixChangedListener']/method[@name='onMatrixChanged' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[Register ("onMatrixChanged", "(Landroid/graphics/RectF;)V", "GetOnMatrixChanged_Landroid_graphics_RectF_Handler:Com.Github.Chrisbanes.Photoview.IOnMatrixChangedListenerInvoker, PhotoViewBinding")]
		void OnMatrixChanged (global::Android.Graphics.RectF p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnOutsidePhotoTapListener']"
	[Register ("com/github/chrisbanes/photoview/OnOutsidePhotoTapListener", "", "Com.Github.Chrisbanes.Photoview.IOnOutsidePhotoTapListenerInvoker")]
	public interface IOnOutsidePhotoTapListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnOutsidePhotoTapListener']/method[@name='onOutsidePhotoTap' and count(parameter)=1 and parameter[1][@type='android.widget.ImageView']]"
		[Register ("onOutsidePhotoTap", "(Landroid/widget/ImageView;)V", "GetOnOutsidePhotoTap_Landroid_widget_ImageView_Handler:Com.Github.Chrisbanes.Photoview.IOnOutsidePhotoTapListenerInvoker, PhotoViewBinding")]
		void OnOutsidePhotoTap (global::Android.Widget.ImageView p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnPhotoTapListener']"
	[Register ("com/github/chrisbanes/photoview/OnPhotoTapListener", "", "Com.Github.Chrisbanes.Photoview.IOnPhotoTapListenerInvoker")]
	public interface IOnPhotoTapListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnPhotoTapListener']/method[@name='onPhotoTap' and count(parameter)=3 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("onPhotoTap", "(Landroid/widget/ImageView;FF)V", "GetOnPhotoTap_Landroid_widget_ImageView_FFHandler:Com.Github.Chrisbanes.Photoview.IOnPhotoTapListenerInvoker, PhotoViewBinding")]
		void OnPhotoTap (global::Android.Widget.ImageView p0, float p1, float p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnScaleChangedListener']"
	[Register ("com/github/chrisbanes/photoview/OnScaleChangedListener", "", "Com.Github.Chrisbanes.Photoview.IOnScaleChangedListenerInvoker")]
	public interface IOnScaleChangedListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnScaleChangedListener']/method[@name='onScaleChange' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("onScaleChange", "(FFF)V", "GetOnScaleChange_FFFHandler:Com.Github.Chrisbanes.Photoview.IOnScaleChangedListenerInvoker, PhotoViewBinding")]
		void OnScaleChange (float p0, float p1, float p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnSingleFlingListener']"
	[Register ("com/github/chrisbanes/photoview/OnSingleFlingListener", "", "Com.Github.Chrisbanes.Photoview.IOnSingleFlingListenerInvoker")]
	public interface IOnSingleFlingListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnSingleFlingListener']/method[@name='onFling' and count(parameter)=4 and parameter[1][@type='android.view.MotionEvent'] and parameter[2][@type='android.view.MotionEvent'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[Register ("onFling", "(Landroid/view/MotionEvent;Landroid/view/MotionEvent;FF)Z", "GetOnFling_Landroid_view_MotionEvent_Landroid_view_MotionEvent_FFHandler:Com.Github.Chrisbanes.Photoview.IOnSingleFlingListenerInvoker, PhotoViewBinding")]
		bool OnFling (global::Android.Views.MotionEvent p0, global::Android.Views.MotionEvent p1, float p2, float p3);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnViewDragListener']"
	[Register ("com/github/chrisbanes/photoview/OnViewDragListener", "", "Com.Github.Chrisbanes.Photoview.IOnViewDragListenerInvoker")]
	public interface IOnViewDragListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnViewDragListener']/method[@name='onDrag' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("onDrag", "(FF)V", "GetOnDrag_FFHandler:Com.Github.Chrisbanes.Photoview.IOnViewDragListenerInvoker, PhotoViewBinding")]
		void OnDrag (float p0, float p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnViewTapListener']"
	[Register ("com/github/chrisbanes/photoview/OnViewTapListener", "", "Com.Github.Chrisbanes.Photoview.IOnViewTapListenerInvoker")]
	public interface IOnViewTapListener : IJavaObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.github.chrisbanes.photoview']/interface[@name='OnViewTapListener']/method[@name='onViewTap' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("onViewTap", "(Landroid/view/View;FF)V", "GetOnViewTap_Landroid_view_View_FFHandler:Com.Github.Chrisbanes.Photoview.IOnViewTapListenerInvoker, PhotoViewBinding")]
		void OnViewTap (global::Android.Views.View p0, float p1, float p2);

	}
}
