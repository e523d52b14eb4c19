/*
 * Loads this page's XAML markup and binds four named elements to fields declared elsewhere in the
 * partial class, so code using those fields needs InitializeComponent to have run first.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [XamlFilePath("Views/KeyAccount/CustomerKvDetailPage.xaml")]
    public partial class CustomerKvDetailPage : global::LanvoBex.Mobile.Core.Views.Base.BasePage
    {
    	private void InitializeComponent ()
    	{
    		// Builds the visual tree from the markup first, because the name lookups below search
    		// the name scope that this call creates.
    		global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (CustomerKvDetailPage));
    		pageRef = this.FindByName<global::LanvoBex.Mobile.Core.Views.Base.BasePage> ("pageRef");
    		VisitInfoLayout = this.FindByName<global::Xamarin.Forms.StackLayout> ("VisitInfoLayout");
    		VisitEmptyLayout = this.FindByName<global::Xamarin.Forms.AbsoluteLayout> ("VisitEmptyLayout");
    		Layout_Visit = this.FindByName<global::Xamarin.Forms.ContentView> ("Layout_Visit");
    	}
    }
}
