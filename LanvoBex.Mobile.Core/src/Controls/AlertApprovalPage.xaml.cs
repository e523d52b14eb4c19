/*
 * Approval dialog that extends the alert-message page with a text box for a comment. The
 * constructor sets the title, approval type, default text and message, and only then calls Init.
 * CreateContent lays out a bold message line and a framed editor with a live character counter.
 * The editor is two-way bound to EditContent, so EditContent holds the typed text when the commit
 * callback runs.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls
{
    public class AlertApprovalPage :AlertMessagePage
    {
        public static readonly BindableProperty EditContentProperty = BindableProperty.Create("Content", typeof(string), typeof(AlertApprovalPage));

        /// <summary>
        /// Editor character limit, which is also the denominator of the counter's initial text.
        /// </summary>
        static int _maxlenth=100;
        public ApprovalAlertType ApprovalType;
        public string EditContent
        {
            get { return (string)GetValue(EditContentProperty); }
            set
            {
                SetValue(EditContentProperty, value);
               
            }
        }
        public AlertApprovalPage(string title,string message, ApprovalAlertType approvalType) : base(true)
        {
            DialogTitle = title;
            ApprovalType = approvalType;
            // A refusal starts empty so the user types a reason, and every other type is prefilled
            // with a fixed approval text. Either way EditContent is non-null, which the counter's
            // Length call below relies on.
            EditContent = ApprovalType == ApprovalAlertType.Refused ? "" : "同意";
            Message = message;
            Init();
        }

        protected override void OnCommit()
        {
            // Only the callback is invoked, and the entered text stays readable through
            // EditContent.
            CommitCallback?.Invoke();
        }

        protected override View CreateContent()
        {
            // The editor spans both columns, and the counter sits in the auto-width column at row
            // 0. The counter therefore overlays the editor's right edge instead of taking its own
            // row.
            var grid = new Grid()
            {
                Margin = new Thickness(16, 0),
                Padding = 10,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    }
                }
            };

        
            var editText = new Editor()
            {
                Text = EditContent,
                FontSize = 18,
                Placeholder = ApprovalType == ApprovalAlertType.Refused ?"请输入拒绝原因": "请输入",
                BackgroundColor = Color.FromHex("#F6F6F8"),
                MaxLength=_maxlenth
            };
            editText.Effects.Add(new RemoveBorderEffect());

            grid.Children.Add(editText, 0, 0);
            Grid.SetColumnSpan(editText, 2);

            // The path names the CLR property on this page, so every edit is written back to
            // EditContent.
            editText.SetBinding(Editor.TextProperty, new Binding("EditContent", BindingMode.TwoWay,source:this));

            // The initial text is computed directly: an empty refusal gives "0/100" and the
            // two-character approval default gives "2/100". The converter binding below then
            // supplies the text whenever the editor's Text changes.
            var countBinding = new Label()
            {
                Text = EditContent.Length.ToString()+"/"+_maxlenth.ToString(),
                HorizontalTextAlignment = TextAlignment.End,
                FontSize = 14,
                TextColor = Color.FromHex("#cccccc"),
                VerticalTextAlignment = TextAlignment.End
            };
            Binding binding = new Binding
            {
                Source = editText,
                Path = "Text",
                Converter = new Converter.FormattedTextLabelCountIn100Converter(),
            };

            countBinding.SetBinding(Label.TextProperty, binding);
            grid.Children.Add(countBinding, 1, 0);

            StackLayout stack = new StackLayout() { VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0};
            StackLayout mainContent = new StackLayout() { Spacing =4, Orientation = StackOrientation.Horizontal};
            Label messageLabel = new Label()
            {
                Text = Message,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex("#000000"),

            };
            messageLabel.Margin = new Thickness(0, 20, 0, 0);
            mainContent.Children.Add(messageLabel);
            // The red asterisk marks the comment as required and is visible only for Refused.
            Label warnLabel = new Label()
            {
                Text = "*",
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 16,
                
                TextColor = Color.Red,
                IsVisible= ApprovalType == ApprovalAlertType.Refused

            };
            warnLabel.Margin = new Thickness(0, 20, 0, 0);
            mainContent.Children.Add(warnLabel);
            stack.Children.Add(mainContent);
            // A fixed 140-high rounded box in the editor's grey makes the editor and counter look
            // like one field.
            Frame frame = new Frame()
            {
                Margin = new Thickness(0, 12, 0, 20),
                Padding = 0,
                HeightRequest = 140,
                CornerRadius = 5,
                HasShadow = false,
                BackgroundColor = Color.FromHex("#F6F6F8"),
                Content = grid
            };

            stack.Children.Add(frame);
            return stack;
        }
    }
}
