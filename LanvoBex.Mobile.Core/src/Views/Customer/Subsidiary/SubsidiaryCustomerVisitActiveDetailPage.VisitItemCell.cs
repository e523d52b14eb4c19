/*
 * Builds, in code, the list cell for one visit record: a header with the bound visit name and a
 * fixed tag, the bound content, and a footer with the formatted date and a reply button, closed by
 * a divider. Colours and sizes come from resource keys looked up first on the page, then on the
 * application. The reply button gets its command from the page's element named viewModel, while
 * its parameter is the cell's own binding context. A tap therefore hands that visit item to the
 * page-level command.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
  public partial class SubsidiaryCustomerVisitActiveDetailPage : BasePage
  {
    private ViewCell CreateVisitItemCell()
    {
      var nameLabel = new NoFontPaddingLabel
      {
        TextColor = Color.Black,
        FontAttributes = FontAttributes.Bold,
        FontSize = GetStaticResource<double>("TextSizeNormal"),
        HorizontalOptions = LayoutOptions.FillAndExpand
      };
      // These string paths resolve against each cell's BindingContext, so one template serves
      // every item.
      nameLabel.SetBinding(Label.TextProperty, "VisitName");

      var tagLabel = new Label
      {
        FontSize = 12d,
        TextColor = GetStaticResource<Color>("TextColorDrak"),
        Text = "拜访"
      };

      var tagFrame = new Frame
      {
        BackgroundColor = Color.FromHex("#F2F2F2"),
        HasShadow = false,
        Padding = new Thickness(4d, 2d),
        HorizontalOptions = LayoutOptions.End,
        VerticalOptions = LayoutOptions.Center,
        CornerRadius = 2f,
        Content = tagLabel
      };

      var headerLayout = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.FillAndExpand
      };
      headerLayout.Children.Add(nameLabel);
      headerLayout.Children.Add(tagFrame);

      var contentLabel = new NoFontPaddingLabel
      {
        TextColor = GetStaticResource<Color>("TextColorDrak"),
        FontSize = GetStaticResource<double>("TextSizeNormal")
      };
      contentLabel.SetBinding(Label.TextProperty, "VisitContent");

      var dateLabel = new NoFontPaddingLabel
      {
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.Center,
        TextColor = GetStaticResource<Color>("TextColorGray"),
        FontSize = GetStaticResource<double>("TextSizeNormal")
      };
      // DateConverter receives "yyyy/MM/dd" as its parameter. If that key is missing,
      // GetStaticResource returns null and the binding runs with no converter.
      dateLabel.SetBinding(Label.TextProperty, new Binding("VisitDate", converter: GetStaticResource<IValueConverter>("DateConverter"), converterParameter: "yyyy/MM/dd"));

      var replyButton = new Button
      {
        HorizontalOptions = LayoutOptions.End,
        HeightRequest = 25d,
        WidthRequest = 50d,
        Padding = new Thickness(2d, 2d),
        BackgroundColor = GetStaticResource<Color>("PrimaryColor"),
        FontSize = GetStaticResource<double>("TextSizeNormal"),
        TextColor = Color.White,
        CornerRadius = 2,
        Text = (string)new LocalizationExtension { Text = "Reply" }.ProvideValue(null)
      };
      // The source is pinned to the page's viewModel element, so the command is looked up there
      // rather than on the item.
      replyButton.SetBinding(Button.CommandProperty, new Binding("OpenReplyToVisitCommand", source: this.FindByName<object>("viewModel")));
      // The "." path binds the whole item, so the command receives the visit object whose button
      // was tapped.
      replyButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

      var footerLayout = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.FillAndExpand
      };
      footerLayout.Children.Add(dateLabel);
      footerLayout.Children.Add(replyButton);

      var rootLayout = new StackLayout
      {
        Margin = new Thickness(0d, 12d, 0d, 0d),
        Padding = new Thickness(12d, 12d),
        Spacing = 12d,
        Orientation = StackOrientation.Vertical
      };
      rootLayout.Children.Add(headerLayout);
      rootLayout.Children.Add(contentLabel);
      rootLayout.Children.Add(footerLayout);
      rootLayout.Children.Add(new DividerLayout());

      return new ViewCell { View = rootLayout };
    }

    /// <summary>
    /// Page resources are searched before application resources, so page keys override global ones.
    /// A missing key yields default(T), for example 0 for a font size. A value of another type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    private T GetStaticResource<T>(string key)
    {
      if (Resources != null && Resources.TryGetValue(key, out var value))
      {
        return (T)value;
      }

      if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
      {
        return (T)value;
      }

      return default;
    }
  }
}
