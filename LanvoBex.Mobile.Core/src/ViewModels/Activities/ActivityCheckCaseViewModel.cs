/*
 * Holds the state for a photo sample viewer. The constructor picks a caption from a numeric item
 * type, two sample image files are listed, and the view reports which image is shown through
 * PhotoChangedCommand, which stores its index.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
  public class ActivityCheckCaseViewModel : ViewModelBase
  {
    int _currentImageIndex;
    public int CurrentImageIndex
    {
      get => _currentImageIndex;
      set => SetProperty(ref _currentImageIndex, value);
    }

    string _desc = "拍照样例";
    public string Desc
    {
      get => _desc;
      set => SetProperty(ref _desc, value);
    }

    public List<string> Images { get; set; } = new List<string> { "icon_duitou1.jpg", "icon_duitou2.jpg" };
    public ActivityCheckCaseViewModel(long SpitemType)
    {
      // Only the five listed codes change the caption; any other value keeps the default set on
      // the field.
      switch (SpitemType)
      {
        case 50203:
          Desc = "堆头拍照样例";
          break;
        case 50204:
          Desc = "端架拍照样例";
          break;
        case 50218:
          Desc = "专架拍照样例";
          break;
        case 50205:
          Desc = "包柱拍照样例";
          break;
        case 52400:
          Desc = "割箱拍照样例";
          break;
      }
    }

    public ICommand PhotoChangedCommand => new Command((args) =>
    {
      CurrentImageIndex = (int)args;

    });
  }
}
