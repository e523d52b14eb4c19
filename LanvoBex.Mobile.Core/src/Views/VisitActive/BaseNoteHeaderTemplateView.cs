using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// A visit row of a customer's visit and activity list: who wrote it, what, when, and a reply
    /// button that runs the page's OpenReplyToVisitCommand with the visit.
    /// </summary>
    public class BaseNoteHeaderTemplateView : ViewCell
    {
        public BaseNoteHeaderTemplateView()
        {
            var name = new NoFontPaddingLabel { TextColor = Color.Black, FontAttributes = FontAttributes.Bold, FontSize = 14 };
            name.SetBinding(Label.TextProperty, "VisitName");
            var content = new NoFontPaddingLabel { FontSize = 14 };
            content.SetBinding(Label.TextProperty, "VisitContent");
            View = CustomerVisitActiveHeaderTemplateView.CreateNote(name, content, null, "VisitDate");
        }
    }
}
