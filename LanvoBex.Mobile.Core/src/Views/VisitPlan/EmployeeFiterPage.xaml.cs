using Rg.Plugins.Popup.Interfaces.Animations;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
	public partial class EmployeeFiterPage
	{
	}
}
