/*
 * A XAML-compiled relative layout that exposes two integer bindable properties, a photo count and
 * a total photo amount, both binding two-way by default so that changes made inside the control
 * flow back to the bound source.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectPhotoLayout : RelativeLayout
    {
        /// <summary>
        /// PhotoCount
        /// </summary>
        public static readonly BindableProperty PhotoCountProperty = BindableProperty.Create("PhotoCount", typeof(int), typeof(SelectPhotoLayout), null, BindingMode.TwoWay);

        /// <summary>
        /// TotalPhotoAmount
        /// </summary>
        public static readonly BindableProperty TotalPhotoAmountProperty = BindableProperty.Create("TotalPhotoAmount", typeof(int), typeof(SelectPhotoLayout), null, BindingMode.TwoWay);

        /// <summary>
        /// Reads and writes go through the bindable property store rather than a backing field, so
        /// bindings see each change.
        /// </summary>
        public int PhotoCount
        {
            get { return (int)GetValue(PhotoCountProperty); }
            set { SetValue(PhotoCountProperty, value); }
        }

        public int TotalPhotoAmount
        {
            get { return (int)GetValue(TotalPhotoAmountProperty); }
            set { SetValue(TotalPhotoAmountProperty, value); }
        }

        public SelectPhotoLayout()
        {
            // Builds the child views declared in the paired XAML.
            InitializeComponent();
        }
    }
}
