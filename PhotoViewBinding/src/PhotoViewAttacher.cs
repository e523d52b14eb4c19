// Stand-in for the PhotoView library's Java class com.github.chrisbanes.photoview.PhotoViewAttacher (its Java code
// and its binding are absent from this part): it makes an ImageView zoomable. It keeps the picture fitted to the
// view as its scale type says (the view itself draws through the attacher's matrix), follows the scale (1 until the
// user pinches; the stand-in screen's touches have one finger, so the scale stays 1) and tells the view-tap
// listener when the view is tapped.
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;

namespace Com.Github.Chrisbanes.Photoview
{
	[Register ("com/github/chrisbanes/photoview/PhotoViewAttacher", DoNotGenerateAcw=true)]
	public class PhotoViewAttacher : Java.Lang.Object
	{
		private readonly ImageView _imageView;
		private readonly Matrix _drawMatrix = new Matrix ();
		private ImageView.ScaleType _scaleType = ImageView.ScaleType.FitCenter;
		private IOnViewTapListener _viewTapListener;
		private IOnScaleChangedListener _scaleChangeListener;

		public PhotoViewAttacher (ImageView imageView)
		{
			_imageView = imageView;
			_imageView.Click += OnClick;
		}

		/// <summary>Whether the user may zoom the picture.</summary>
		public bool Zoomable { get; set; } = true;

		public float Scale { get; private set; } = 1f;

		public ImageView.ScaleType ScaleType {
			get => _scaleType;
			set {
				if (value == null || value == ImageView.ScaleType.Matrix || value == _scaleType)
					return;
				_scaleType = value;
				Update ();
			}
		}

		/// <summary>The matrix the view draws the picture through.</summary>
		public Matrix ImageMatrix => _drawMatrix;

		public void SetOnViewTapListener (IOnViewTapListener listener) => _viewTapListener = listener;

		public void SetOnScaleChangeListener (IOnScaleChangedListener listener) => _scaleChangeListener = listener;

		/// <summary>Fits the picture to the view again (after a new picture or a new size): the scale goes back to 1.</summary>
		public void Update ()
		{
			var drawable = _imageView.Drawable;
			_drawMatrix.Reset ();
			if (drawable != null && drawable.IntrinsicWidth > 0 && drawable.IntrinsicHeight > 0 && _imageView.Width > 0 && _imageView.Height > 0) {
				var source = new RectF (0, 0, drawable.IntrinsicWidth, drawable.IntrinsicHeight);
				var target = new RectF (0, 0, _imageView.Width, _imageView.Height);
				var fit = _scaleType == ImageView.ScaleType.FitXy ? Matrix.ScaleToFit.Fill
					: _scaleType == ImageView.ScaleType.FitStart ? Matrix.ScaleToFit.Start
					: _scaleType == ImageView.ScaleType.FitEnd ? Matrix.ScaleToFit.End
					: Matrix.ScaleToFit.Center;
				_drawMatrix.SetRectToRect (source, target, fit);
			}
			if (Scale != 1f) {
				Scale = 1f;
				_scaleChangeListener?.OnScaleChange (1f, 0, 0);
			}
			_imageView.SetImageMatrix (_drawMatrix);
		}

		private void OnClick (object sender, EventArgs e)
		{
			_viewTapListener?.OnViewTap (_imageView, _imageView.Width / 2f, _imageView.Height / 2f);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
				_imageView.Click -= OnClick;
			base.Dispose (disposing);
		}
	}
}
