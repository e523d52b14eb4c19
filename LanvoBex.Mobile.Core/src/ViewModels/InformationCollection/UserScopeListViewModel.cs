/*
 * Defines an empty view model for the user scope list; it adds no members to ViewModelBase.
 */
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Services;
using MvvmCross.Navigation;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class UserScopeListViewModel : ViewModelBase
    {
        public UserScopeListViewModel()
        {
        }
    }
}
