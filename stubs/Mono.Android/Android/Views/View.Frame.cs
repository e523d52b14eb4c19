// Stand-in for the View and ViewGroup members that a framed view uses: its layer type, elevation, outline clipping,
// a forced layout, generated ids, and whether a group lets its children draw outside their bounds (each kept as set).
namespace Android.Views
{
    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }

    public partial class View
    {
        public LayerType LayerType { get; private set; }

        public Android.Graphics.Paint LayerPaint { get; private set; }

        /// <summary>The view's height above its parent, in pixels (it casts a shadow by it).</summary>
        public float Elevation { get; set; }

        public bool ClipToOutline { get; set; }

        /// <summary>True when the next layout pass must lay this view out again.</summary>
        public bool IsLayoutRequested { get; private set; }

        public void SetLayerType(LayerType layerType, Android.Graphics.Paint paint)
        {
            LayerType = layerType;
            LayerPaint = paint;
        }

        public void ForceLayout() => IsLayoutRequested = true;

        private static int _nextGeneratedId;

        /// <summary>A new id for a view made in code (from 1 up, below the ids of the app's resources).</summary>
        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref _nextGeneratedId);
    }

    public abstract partial class ViewGroup
    {
        public bool ClipChildren { get; private set; } = true;

        public void SetClipChildren(bool clipChildren) => ClipChildren = clipChildren;
    }
}
