/*
 * Holds one title and text pair for an activity detail row, set either through the two-argument
 * constructor or afterwards.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    public class ActivityDetailItemModel
    { 
        public ActivityDetailItemModel()
        {            
        }
        public ActivityDetailItemModel(string title,string text)
        {
            this.Title = title;
            this.Text = text;
        }
        public string Title { get; set; }
        public string Text { get; set; }
    }
}
