/*
 * Builds the item views for the page's time-slot and product lists in code. Two static factories
 * wrap a TimerItemView in a DataTemplate, binding its selection, clock fields, title and command
 * to the item's properties. The on-sale and will-start variants differ only in the selected
 * background colour and in the on-sale view being centred horizontally. The Load methods turn a
 * template into content.
 */
using LanvoBex.Mobile.Core.Views.Promotion.SubViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlFilePath("Views/Promotion/TimeLimitKillPage.xaml")]
    public partial class TimeLimitKillPage : ContentPage
	{
        private TimeLimitKillPage pageRef;

        /// <summary>
        /// CreateContent runs the template's factory, so each call yields a new, separate
        /// TimerItemView rather than a shared one.
        /// </summary>
        private object LoadOnSaleTimeItemTemplate() => CreateTimeSlotTemplate().CreateContent();

        private object LoadWillStartTimeItemTemplate() => CreateGreenTimeSlotTemplate().CreateContent();

        /// <summary>
        /// The page itself is handed to the product template as its first parent value.
        /// </summary>
        private object LoadProductItemTemplate() => new ProductItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate();

        private static DataTemplate CreateTimeSlotTemplate()
        {
            return new DataTemplate(() =>
            {
                var item = new TimerItemView();
                item.SetBinding(TimerItemView.IsSelectedProperty, "IsSelected");
                item.SetBinding(TimerItemView.HourProperty, "Hour");
                item.SetBinding(TimerItemView.MinuteProperty, "Minute");
                item.SetBinding(TimerItemView.SecondProperty, "Second");
                item.SetBinding(TimerItemView.TitleProperty, "Title");
                item.HorizontalOptions = LayoutOptions.Center;
                item.SetBinding(TimerItemView.TimeSelectedCommandProperty, "TimeSelectedCommand");
                // The "." path binds the whole item object, so the command receives the tapped
                // slot's own data item.
                item.SetBinding(TimerItemView.CommandParameterProperty, ".");
                item.SetValue(TimerItemView.SelectedColorProperty, Color.White);
                // Selected slots show white text on an orange-red background here, versus green in
                // the will-start template.
                item.SetValue(TimerItemView.SelectedBgColorProperty, Color.FromRgb(255, 92, 57));
                return item;
            });
        }

        private static DataTemplate CreateGreenTimeSlotTemplate()
        {
            return new DataTemplate(() =>
            {
                var item = new TimerItemView();
                item.SetBinding(TimerItemView.IsSelectedProperty, "IsSelected");
                item.SetBinding(TimerItemView.HourProperty, "Hour");
                item.SetBinding(TimerItemView.MinuteProperty, "Minute");
                item.SetBinding(TimerItemView.SecondProperty, "Second");
                item.SetBinding(TimerItemView.TimeSelectedCommandProperty, "TimeSelectedCommand");
                item.SetBinding(TimerItemView.CommandParameterProperty, ".");
                item.SetBinding(TimerItemView.TitleProperty, "Title");
                item.SetValue(TimerItemView.SelectedColorProperty, Color.White);
                // Apart from this green background, this template has no horizontal centring, so
                // the view keeps its default layout options.
                item.SetValue(TimerItemView.SelectedBgColorProperty, Color.Green);
                return item;
            });
        }
    }
}
