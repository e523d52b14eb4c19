/*
 * Supplies the data templates that turn each item of the add-customer form into a row view: a
 * section title, a single-line entry, an editor, a vertical editor or a selection row. Each
 * template's factory creates a fresh view and binds its properties by path name to the item set as
 * its BindingContext, so the item type must expose properties with these exact names. Text the
 * user enters goes back to the item through two-way Content bindings, while the other bindings use
 * each property's default mode.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class AddKvCustomerPage : ToolbarPage
    {
        /// <summary>
        /// Expression-bodied, so every read of this property builds a new DataTemplate, and its
        /// factory lambda runs once for each row view created, giving each row its own view
        /// instance.
        /// </summary>
        private DataTemplate TitleTemplate => new DataTemplate(() =>
        {
            var view = new TitleItemView();
            view.SetBinding(TitleItemView.TitleProperty, "Title");
            // Titles get 40 above and 12 below, unlike the even 16 top and bottom of the input
            // rows.
            view.Margin = new Thickness(0, 40, 0, 12);
            return view;
        });

        private DataTemplate InputEntryTemplate => new DataTemplate(() =>
        {
            var view = new InputEntryItemView();
            view.SetBinding(InputEntryItemView.TipProperty, "Tip");
            view.SetBinding(InputEntryItemView.PlaceHolderProperty, "PlaceHolder");
            view.SetBinding(InputEntryItemView.MustInputProperty, "MustInput");
            // TwoWay so text typed into the entry is written back to the item's Content; without
            // it the item would never receive the user's input.
            view.SetBinding(InputEntryItemView.ContentProperty, "Content", BindingMode.TwoWay);
            view.SetBinding(InputEntryItemView.UnitTextProperty, "UnitText");
            view.SetBinding(InputEntryItemView.KeyboardProperty, "Keyboard");
            // Binding paths are plain strings that must match the item's property names exactly,
            // spelling included; a mismatch is not caught at compile time and leaves the view
            // property at its default.
            view.SetBinding(InputEntryItemView.KeyboardExtesionProperty, "KeyboardExtesion");
            view.Margin = new Thickness(0, 16);
            return view;
        });

        private DataTemplate InputEditorTemplate => new DataTemplate(() =>
        {
            var view = new InputEditorItemView();
            view.SetBinding(InputEditorItemView.TipProperty, "Tip");
            view.SetBinding(InputEditorItemView.PlaceHolderProperty, "PlaceHolder");
            view.SetBinding(InputEditorItemView.MustInputProperty, "MustInput");
            view.SetBinding(InputEditorItemView.ContentProperty, "Content", BindingMode.TwoWay);
            // The editor height is a fixed 50 set on the view, not bound, so every editor row gets
            // the same height whatever its item holds.
            view.SetValue(InputEditorItemView.EditorHeightRequestProperty, 50d);
            view.Margin = new Thickness(0, 16);
            view.SetBinding(InputEditorItemView.MaxEmsProperty, "MaxEms");
            return view;
        });

        private DataTemplate InputEditorVerticalTemplate => new DataTemplate(() =>
        {
            var view = new InputEditorVerticalView();
            view.SetBinding(InputEditorVerticalView.TipProperty, "Tip");
            view.SetBinding(InputEditorVerticalView.PlaceHolderProperty, "PlaceHolder");
            view.SetBinding(InputEditorVerticalView.MustInputProperty, "MustInput");
            view.SetBinding(InputEditorVerticalView.ContentProperty, "Content", BindingMode.TwoWay);
            view.SetValue(InputEditorVerticalView.EditorHeightRequestProperty, 50d);
            view.Margin = new Thickness(0, 16);
            view.SetBinding(InputEditorVerticalView.MaxEmsProperty, "MaxEms");
            return view;
        });

        private DataTemplate SelectItemTemplate => new DataTemplate(() =>
        {
            var view = new SelectItemView();
            view.SetBinding(SelectItemView.TipProperty, "Tip");
            view.SetBinding(SelectItemView.MustInputProperty, "MustInput");
            // Content has no explicit TwoWay mode here, unlike the entry and editor templates; the
            // row instead takes two separate commands from the item, one for selecting and one for
            // its next icon.
            view.SetBinding(SelectItemView.ContentProperty, "Content");
            view.SetBinding(SelectItemView.NextIconProperty, "NextIcon");
            view.SetBinding(SelectItemView.SelectCommandProperty, "SelectItemCommand");
            view.SetBinding(SelectItemView.NextIconCommandProperty, "NextIconCommand");
            view.SetBinding(SelectItemView.PlaceHolderProperty, "PlaceHolder");
            view.Margin = new Thickness(0, 16);
            return view;
        });
    }
}
