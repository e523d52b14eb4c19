/*
 * Builds in code the views for three kinds of option rows on the customer-adding page: a
 * two-choice row, a three-choice row and a flow list of selectable items. Each method creates its
 * view, gives it its own name scope, binds properties by path, sets a margin and returns the view
 * as object. The bindings name no source, so each view reads its tip, required flag, texts,
 * checked flags and commands from whatever object becomes its BindingContext.
 */
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;


namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class AddKvCustomerPage : Controls.ToolbarPage
    {
        /// <summary>
        /// Each of the two choices gets a text, a checked flag and a command with parameter.
        /// Thickness(0d, 16d) means no left or right margin and 16 above and below.
        /// </summary>
        private object CreateDoubleOptionItemView()
        {
            var view = new DoubleOptionItemView();
            // A fresh name scope per instance keeps names inside each created view apart from the
            // page's names and from other instances.
            NameScope.SetNameScope(view, new Xamarin.Forms.Internals.NameScope());
            view.SetBinding(DoubleOptionItemView.TipProperty, "Tip");
            view.SetBinding(DoubleOptionItemView.MustInputProperty, "MustInput");
            view.SetBinding(DoubleOptionItemView.FirstTextProperty, "FirstText");
            view.SetBinding(DoubleOptionItemView.SecondTextProperty, "SecondText");
            view.SetBinding(DoubleOptionItemView.FirstCheckedProperty, "FirstChecked");
            view.SetBinding(DoubleOptionItemView.SecondCheckedProperty, "SecondChecked");
            view.SetBinding(DoubleOptionItemView.FirstButtonCommandProperty, "FirstCheckCommand");
            view.SetBinding(DoubleOptionItemView.SecondButtonCommandProperty, "SecondCheckCommand");
            view.SetBinding(DoubleOptionItemView.FirstButtonCommandParameterProperty, "FirstCheckCommandParameter");
            view.SetBinding(DoubleOptionItemView.SecondButtonCommandParameterProperty, "SecondCheckCommandParameter");
            view.Margin = new Thickness(0d, 16d);
            return view;
        }

        /// <summary>
        /// This follows the same pattern as the two-choice row, with a third choice. The third
        /// choice's paths are ThridText, ThridChecked, ThridCheckCommand and
        /// ThridCheckCommandParameter, so the bound object must expose properties with exactly
        /// those names.
        /// </summary>
        private object CreateTribleOptionsItemView()
        {
            var view = new TribleOptionsItemView();
            NameScope.SetNameScope(view, new Xamarin.Forms.Internals.NameScope());
            view.SetBinding(TribleOptionsItemView.TipProperty, "Tip");
            view.SetBinding(TribleOptionsItemView.MustInputProperty, "MustInput");
            view.SetBinding(TribleOptionsItemView.FirstTextProperty, "FirstText");
            view.SetBinding(TribleOptionsItemView.SecondTextProperty, "SecondText");
            view.SetBinding(TribleOptionsItemView.ThirdTextProperty, "ThridText");
            view.SetBinding(TribleOptionsItemView.FirstCheckedProperty, "FirstChecked");
            view.SetBinding(TribleOptionsItemView.SecondCheckedProperty, "SecondChecked");
            view.SetBinding(TribleOptionsItemView.ThirdCheckedProperty, "ThridChecked");
            view.SetBinding(TribleOptionsItemView.FirstButtonCommandProperty, "FirstCheckCommand");
            view.SetBinding(TribleOptionsItemView.SecondButtonCommandProperty, "SecondCheckCommand");
            view.SetBinding(TribleOptionsItemView.ThirdButtonCommandProperty, "ThridCheckCommand");
            view.SetBinding(TribleOptionsItemView.FirstButtonCommandParameterProperty, "FirstCheckCommandParameter");
            view.SetBinding(TribleOptionsItemView.SecondButtonCommandParameterProperty, "SecondCheckCommandParameter");
            view.SetBinding(TribleOptionsItemView.ThirdButtonCommandParameterProperty, "ThridCheckCommandParameter");
            view.Margin = new Thickness(0d, 16d);
            return view;
        }

        private object CreateFlowItemView()
        {
            var view = new FlowItemView();
            NameScope.SetNameScope(view, new Xamarin.Forms.Internals.NameScope());
            // Unlike the option rows, only the bottom gets a 16 margin.
            view.Margin = new Thickness(0d, 0d, 0d, 16d);
            view.SetBinding(FlowItemView.MustInputProperty, "MustInput");

            // Tip is not bound. It is resolved from the localization key once, when the view is
            // created, and stored as a plain string.
            var tip = new LocalizationExtension { Text = "KaCondimentCoorCategory" };
            view.Tip = (string)((IMarkupExtension)tip).ProvideValue(null);

            // The list of entries comes from the context's FlowItems property.
            view.SetBinding(FlowItemView.FlowItemsSourceProperty, "FlowItems");
            // The nested template builds each option item with CreateSelectableItemTemplate, one
            // view per entry in FlowItems.
            view.SetValue(FlowItemView.FlowTemplateProperty, CreateSelectableItemTemplate());
            return view;
        }
    }
}
