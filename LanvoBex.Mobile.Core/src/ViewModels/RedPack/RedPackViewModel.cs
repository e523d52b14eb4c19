/*
 * Declares an empty view model with only a parameterless constructor.
 */
namespace LanvoBex.Mobile.Core.ViewModels.RedPack
{
    public class RedPackViewModel : ViewModelBase
    {
		#region Constructors

		public RedPackViewModel()
		{
		}

		#endregion
    }
}
