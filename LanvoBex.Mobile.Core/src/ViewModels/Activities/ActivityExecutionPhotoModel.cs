/*
 * Plain data holder for one activity photo: check id, image URL, position and a flag for showing
 * AI status.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
  public class ActivityExecutionPhotoModel
  {
    public long CheckId { get; set; }

    public string Url { get; set; }

    public bool IsShowAiStatus { get; set; }

    public int Position { get; set; }
  }
}
