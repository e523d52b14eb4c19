// Stand-in for MvvmCross localization: texts come from the IMvxTextProvider registered in Mvx.IoCProvider.
namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }

    public class MvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;

        public MvxLanguageBinder(string namespaceName = null, string typeName = null)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        /// <summary>The provider's text, or the name itself when no provider is registered.</summary>
        public string GetText(string name)
            => Mvx.IoCProvider.TryResolve<IMvxTextProvider>(out var provider)
                ? provider.GetText(_namespaceName, _typeName, name) ?? name
                : name;
    }
}
