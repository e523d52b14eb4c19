using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using System.Linq;
using Page = Xamarin.Forms.Page;

namespace LanvoBex.Mobile.Forms.PlatformConfiguration.Android
{
    /// <summary>  
    /// 效果设置类  
    /// </summary>  
    public static class PageSpecific
    {
            //设置名称
        const string EffectName = "LanvoBex.Mobile.Page";

        //状态栏显示方式属性
        public static readonly BindableProperty StatusBarTypeProperty =
            BindableProperty.CreateAttached("StatusBarType", typeof(StatusBarTypes), typeof(PageSpecific), StatusBarTypes.Default, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate((bindable, old, neo) =>
            {
                //当属性值改变的时候 附加效果
                if (bindable is Page)
                {
                    // A change on a Page attaches the page effect; on other bindable objects the
                    // value is stored but nothing is attached. AttachEffect returns early when the
                    // effect is already present, so repeated changes add it only once.
                    AttachEffect(bindable as Page);
                }
            })
                );

        /// <summary>
        /// Whether the page's bottom (navigation) bar is transparent; the page effect watches it.
        /// </summary>
        public static readonly BindableProperty IsBottomBarTransparentProperty =
            BindableProperty.CreateAttached("IsBottomBarTransparent", typeof(bool), typeof(PageSpecific), false);

        //设置状态栏显示方式
        public static void SetStatusBarType(BindableObject element, StatusBarTypes value)
        {
            //为属性赋值
            element.SetValue(StatusBarTypeProperty, value);
        }

        //获取设置方法
        public static StatusBarTypes GetStatusBarType(BindableObject element)
        {
            //获取属性值
            return (StatusBarTypes)element.GetValue(StatusBarTypeProperty);
        }


        //对BindableProperty属性的封装
        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Page> SetStatusBarType(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Page> platformElementConfiguration, StatusBarTypes value)
        {
            // Writes through the attached property so its change callback runs. It then returns
            // the same configuration so calls can be chained, e.g.
            // page.On<Android>().SetStatusBarType(...).SetStatusBarColor(...).
            SetStatusBarType(platformElementConfiguration.Element, value);
            return platformElementConfiguration;
        }

        //对设置状态栏显示方式属性的获取
        public static StatusBarTypes StatusBarType(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Page> platformElementConfiguration)
        {
            // Reads the value stored on the wrapped page, which is StatusBarTypes.Default when it
            // was never set.
            return GetStatusBarType(platformElementConfiguration.Element);
        }

        //设置设置状态栏背景色属性
        public static readonly BindableProperty StatusBarColorProperty =
            BindableProperty.CreateAttached("StatusBarColor", typeof(Color), typeof(PageSpecific), null, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate((bindable, old, neo) =>
            {

                // Same rule as the status bar type: changing the colour on a Page attaches the
                // shared page effect once, so both properties work through one effect.
                if (bindable is Page)
                {
                    AttachEffect(bindable as Page);
                }
            }));

        public static void SetStatusBarColor(BindableObject element, Color value)
        {
            // Setting a value equal to the current one raises no change callback, so that call
            // does not attach the effect.
            element.SetValue(StatusBarColorProperty, value);

        }
        public static Color GetStatusBarColor(BindableObject element)
        {
            // The default is null, which Xamarin.Forms gives a value type as default(Color), so an
            // unset page reads default(Color).
            return (Color)element.GetValue(StatusBarColorProperty);

        }
        /// <summary>
        /// Chainable wrapper over SetStatusBarColor for the Android platform configuration,
        /// mirroring the status bar type setter.
        /// </summary>
        public static IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Page> SetStatusBarColor(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Page> platformElementConfiguration, Color value)
        {
            SetStatusBarColor(platformElementConfiguration.Element, value);
            return platformElementConfiguration;
        }
        public static Color StatusBarColor(this IPlatformElementConfiguration<Xamarin.Forms.PlatformConfiguration.Android, Page> platformElementConfiguration)
        {
            return GetStatusBarColor(platformElementConfiguration.Element);
        }

        //定义方法 为当前应用的Page注册自定义的Effect
        static void AttachEffect(Page element)
        {
            //如果效果没有注册 则注册自定义的效果
            if (element == null || element.EffectIsAttached(EffectName))
                return;
            // Effect.Resolve looks up the effect registered under the full name
            // "LanvoBex.Mobile.Page". The check above keeps a page from holding it twice.
            element.Effects.Add(Effect.Resolve(EffectName));
        }

        /// <summary>
        /// Counterpart of AttachEffect, with the same early returns for a null page and for a page
        /// without the effect.
        /// </summary>
        static void DetachEffect(Page element)
        {
            if (element == null || !element.EffectIsAttached(EffectName))
                return;
            // A freshly resolved effect is a new instance, so the attached one is matched by
            // ResolveId rather than by reference.
            var effect = element.Effects.FirstOrDefault(e => e.ResolveId == Effect.Resolve(EffectName).ResolveId);
            if (effect != null)
            {
                element.Effects.Remove(effect);
            }
        }
    }
}
