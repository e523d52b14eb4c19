/*
 * XAML markup extension that looks Text up as a key in the assembly's Resource strings and returns
 * the key itself when no entry exists.
 */
using System;
using System.Globalization;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Localizations
{
    [ContentProperty("Text")]
    public class LocalizationExtension : IMarkupExtension
    {
        private readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Lazy defers reading ResourceId, which is declared below, until first use; static
        /// initializers run in textual order, so an eager call here would see ResourceId as null.
        /// </summary>
        private static readonly Lazy<ResourceManager> ResourceManager = new Lazy<ResourceManager>(
            () => new ResourceManager(ResourceId, typeof(LocalizationExtension).Assembly));
        private static readonly string ResourceId = typeof(Resource).FullName;

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return string.Empty;

            var translation = ResourceManager.Value.GetString(Text, _cultureInfo);
            if (translation == null)
            {
                translation = Text;
            }

            return translation;
        }
    }
}
