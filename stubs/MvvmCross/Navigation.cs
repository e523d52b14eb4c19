// Stand-in for MvvmCross navigation on Xamarin.Forms: a view model is built through Mvx.IoCProvider,
// prepared and initialized, and shown in the page named after it ("XxxViewModel" -> "XxxPage" or
// "XxxView"), pushed on Application.Current.MainPage's navigation as its presentation attribute says.
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel;
        Task<bool> Navigate<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter>;
        Task<bool> Navigate(IMvxViewModel viewModel);
        Task<bool> Close(IMvxViewModel viewModel);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        public Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            return Show(viewModel);
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            viewModel.Prepare(parameter);
            return Show(viewModel);
        }

        public Task<bool> Navigate(IMvxViewModel viewModel) => Show(viewModel);

        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var navigation = Application.Current?.MainPage?.Navigation;
            if (navigation == null)
                return false;
            if (navigation.ModalStack.LastOrDefault()?.BindingContext == viewModel)
                await navigation.PopModalAsync();
            else if (navigation.NavigationStack.LastOrDefault()?.BindingContext == viewModel)
                await navigation.PopAsync();
            else
                return false;
            return true;
        }

        private static async Task<bool> Show(IMvxViewModel viewModel)
        {
            var pageType = FindPageType(viewModel.GetType());
            var application = Application.Current;
            if (pageType == null || application == null)
                return false;
            var page = (Page)Activator.CreateInstance(pageType);
            page.BindingContext = viewModel;
            await viewModel.Initialize();

            var attribute = pageType.GetCustomAttributes(typeof(MvxPagePresentationAttribute), true)
                .OfType<MvxPagePresentationAttribute>().FirstOrDefault() ?? new MvxContentPagePresentationAttribute();
            var navigation = application.MainPage?.Navigation;
            if (attribute is MvxModalPresentationAttribute && navigation != null)
                await navigation.PushModalAsync(attribute.WrapInNavigationPage ? new NavigationPage(page) : page, attribute.Animated);
            else if (navigation == null || (attribute as MvxContentPagePresentationAttribute)?.NoHistory == true)
                application.MainPage = attribute.WrapInNavigationPage ? new NavigationPage(page) : page;
            else
                await navigation.PushAsync(page, attribute.Animated);
            return true;
        }

        private static Type FindPageType(Type viewModelType)
        {
            var name = viewModelType.Name.EndsWith("ViewModel") ? viewModelType.Name[..^"ViewModel".Length] : viewModelType.Name;
            var names = new[] { name + "Page", name + "View" };
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetExportedTypes(); } catch { return Type.EmptyTypes; } })
                .FirstOrDefault(t => names.Contains(t.Name) && typeof(Page).IsAssignableFrom(t) && !t.IsAbstract
                                     && t.GetConstructor(Type.EmptyTypes) != null);
        }
    }
}
