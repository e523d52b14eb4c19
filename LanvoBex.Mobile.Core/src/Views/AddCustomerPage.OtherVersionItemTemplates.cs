/*
 * Builds the per-item views for the add-customer form's repeating sections by assigning a
 * DataTemplate to the ItemTemplate of each named control on this page. Each template is a factory
 * lambda, so every bound item gets its own freshly built view. Some templates bind view properties
 * to item properties by path name, such as Content, Tip or Children, and some only set padding.
 * The header section nests a second bindable list inside each header, and the submit template
 * wires a button to the page's BtnSubmitCommand.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EventTrackAttribute = LanvoBex.Mobile.Common.EventTrackAttribute;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class AddCustomerPage : ContentPage
    {
        #region Custom ItemTemplate

        /// <summary>
        /// Replaces whatever ItemTemplate each control had before, so it has to run before those
        /// controls render their items for these views to be used.
        /// </summary>
        private void InitItemTemplateView()
        {
            #region address
            // Each address item becomes an input entry whose bindable properties read same-named
            // properties from the item's binding context; a missing property on the item leaves
            // that view property at its default.
            addressListHeader.IcList.ItemTemplate = new DataTemplate(() =>
            {
                Kv.AddKv.InputEntryItemView entry = new Kv.AddKv.InputEntryItemView
                {
                    Padding = new Thickness(0, 8)
                };
                // Content is bound TwoWay so text typed into the entry is written back to the
                // item's Content, while the other bindings use each property's default mode.
                entry.SetBinding(Kv.AddKv.InputEntryItemView.ContentProperty, "Content", BindingMode.TwoWay);
                entry.SetBinding(Kv.AddKv.InputEntryItemView.InputReadOnlyProperty, "InputReadOnly");
                entry.SetBinding(Kv.AddKv.InputEntryItemView.KeyboardProperty, "Keyboard");
                entry.SetBinding(Kv.AddKv.InputEntryItemView.MustInputProperty, "MustInput");
                entry.SetBinding(Kv.AddKv.InputEntryItemView.PlaceHolderProperty, "PlaceHolder");
                entry.SetBinding(Kv.AddKv.InputEntryItemView.TipProperty, "Tip");
                entry.SetBinding(Kv.AddKv.InputEntryItemView.UnitTextProperty, "UnitText");
                return entry;
            });
            addresslb.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.AddCustomerSelectLayout entry = new AddCustomer.AddCustomerSelectLayout()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            // The divider template sets no properties and no bindings, so every item in this
            // control renders the same divider.
            addOtherAddressButton.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.DividerLayout entry = new AddCustomer.DividerLayout()
                {

                };
                return entry;
            });
            #endregion
            #region genderLayout
            genderLayout.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.AddCustomerCheckboxLayout entry = new AddCustomer.AddCustomerCheckboxLayout()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            #endregion
            #region customerIdRemarkLayoutTxt
            // Only the tip is bound here, so the remark view shows the item's Tip and nothing else
            // from the item.
            customerIdRemarkLayoutTxt.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.RemarkLayout entry = new AddCustomer.RemarkLayout();
                entry.SetBinding(AddCustomer.RemarkLayout.TipProperty, "Tip");
                return entry;
            });
            #endregion
            #region remarkEditor
            remarkEditor.ItemTemplate = new DataTemplate(() =>
            {
                // The zoom extension is evaluated in code rather than in XAML, once for each item
                // view created, with 50 as its input value and the Android flag switched on before
                // evaluation.
                Core.Extensions.AutoZoomExtension editorHeight = new Core.Extensions.AutoZoomExtension()
                {
                    Value = "50"
                };
                editorHeight.SetValue(Core.Extensions.AutoZoomExtension.IncludeAndroidProperty, true);
                // ProvideValue is called with a null service provider, and its result is unboxed
                // straight to double, so a result of any other type throws when the item view is
                // built.
                Kv.AddKv.InputEditorItemView entry = new Kv.AddKv.InputEditorItemView()
                {
                    EditorHeightRequest = (double)((IMarkupExtension)editorHeight).ProvideValue(null)
                };
                entry.SetBinding(Kv.AddKv.InputEditorItemView.ContentProperty, "Content");
                entry.SetBinding(Kv.AddKv.InputEditorItemView.InputReadOnlyProperty, "InputReadOnly");
                entry.SetBinding(Kv.AddKv.InputEditorItemView.MaxEmsProperty, "MaxEms");
                entry.SetBinding(Kv.AddKv.InputEditorItemView.MustInputProperty, "MustInput");
                entry.SetBinding(Kv.AddKv.InputEditorItemView.PlaceHolderProperty, "PlaceHolder");
                entry.SetBinding(Kv.AddKv.InputEditorItemView.TipProperty, "Tip");
                return entry;
            });
            #endregion
            #region headerWithAddButtonLayout
            // Each header item carries its own list: the inner vertical stack binds its
            // ItemsSource to the item's Children, and each child view comes from
            // CreateHeaderChildView.
            headerWithAddButtonLayout.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.HeaderWithAddButtonItemView header = new AddCustomer.HeaderWithAddButtonItemView();
                header.SetBinding(AddCustomer.HeaderWithAddButtonItemView.TitleProperty, "Title");
                header.SetBinding(AddCustomer.HeaderWithAddButtonItemView.AddButtonCommandProperty, "AddButtonCommand");
                // Spacing 0 keeps the child rows flush. FillAndExpand lets the stack take the
                // header's full width.
                StackLayout children = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };
                // The Children path resolves against whatever binding context the stack ends up
                // with once it is placed into the header through ChildViewProperty.
                children.SetBinding(BindableLayout.ItemsSourceProperty, "Children");
                BindableLayout.SetItemTemplate(children, new DataTemplate(CreateHeaderChildView));
                header.SetValue(AddCustomer.HeaderWithAddButtonItemView.ChildViewProperty, children);
                return header;
            });
            #endregion
            #region MobileNoEditor
            // The phone-number templates below build the same padded entry as the address template
            // but set no bindings in the template itself.
            MobileNoEditor.ItemTemplate = new DataTemplate(() =>
            {
                Kv.AddKv.InputEntryItemView entry = new Kv.AddKv.InputEntryItemView()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            #endregion
            #region homeNoEditor
            homeNoEditor.ItemTemplate = new DataTemplate(() =>
            {
                Kv.AddKv.InputEntryItemView entry = new Kv.AddKv.InputEntryItemView()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            #endregion
            #region officeNoEditor
            officeNoEditor.ItemTemplate = new DataTemplate(() =>
            {
                Kv.AddKv.InputEntryItemView entry = new Kv.AddKv.InputEntryItemView()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            #endregion
            #region titleComboBoxEditor
            titleComboBoxEditor.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.AddCustomerSelectLayout entry = new AddCustomer.AddCustomerSelectLayout()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            #endregion
            #region dividerForContactInfo
            dividerForContactInfo.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.DividerLayout entry = new AddCustomer.DividerLayout()
                {

                };
                return entry;
            });
            #endregion
            //staffReferId
            #region lbStaffRefer
            lbStaffRefer.ItemTemplate = new DataTemplate(() =>
            {
                AddCustomer.AddCustomerSelectLayout entry = new AddCustomer.AddCustomerSelectLayout()
                {
                    Padding = new Thickness(0, 8)
                };
                return entry;
            });
            #endregion
            #region autoCompleteLayout
            // The customer-type selector allows up to 1000 characters, and its title comes from
            // the localized ViewText resources at the moment each item view is built.
            autoCompleteLayout.ItemTemplate = new DataTemplate(() =>
            {
                Kv.AddKv.SelectCustomerTypeKvView entry = new Kv.AddKv.SelectCustomerTypeKvView()
                {
                    MaxLength = 1000,
                    Padding = new Thickness(0, 8),
                    Title = ViewText.Label_CustomerType
                };
                return entry;
            });
            #endregion

            // The submit area is a full-width stack holding a single rounded button with the
            // localized submit text.
            btnSubmit.ItemTemplate = new DataTemplate(() =>
            {
                StackLayout stack = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { 
                    new Button(){
                        // A radius of 30 together with zero padding gives the button its pill
                        // shape at its default height.
                        CornerRadius = 30,
                        HorizontalContentAlignment = TextAlignment.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        FontSize = 16,
                        TextColor = Color.FromHex("#FFFFFF"),
                        Padding = new Thickness(0),
                        Text = ViewText.Common_Button_Submit,
                        BackgroundColor=Color.FromHex("#D96527"),
                        Command = BtnSubmitCommand
                    }
                    }
                };
                return stack;
            });
        }
        #endregion

    }

}
