using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive {
  [XamlFilePath("Views/VisitActive/CustomerVisitActiveListView.xaml")]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class CustomerVisitActiveListView : Grid {
  }
}
