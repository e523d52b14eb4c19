/*
 * Shows a list of photo strings and lets the user close the page or open one photo in a full
 * carousel. Both commands call the CloseActon callback, which the hosting page must assign first.
 * Previewing closes this page before pushing a CarouselImagePage that starts at the tapped photo.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Common;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class BrawserPhotoViewModel : ViewModelBase
    {
        public List<string> Photos { get; } = new List<string>() { };

        public Action CloseActon { get; set; }

        public BrawserPhotoViewModel(List<string> images)
        {
            Photos.AddRange(images);
        }

        public ICommand ClosePageCommand
        {
            get
            {
                return new Command(() =>
                {
                    CloseActon.Invoke();
                });
            }

        }
        public ICommand PreviewPhotoCommand
        {
            get
            {
                return new Command(async (args) =>
                {
                    // A command parameter that is not a string is ignored, and the page stays
                    // open.
                    if (!(args is string item)) return;

                    CloseActon.Invoke();

                    // IndexOf returns the first match, so if the same string appears twice, the
                    // carousel opens at its first position.
                    var index = Photos.IndexOf(item);

                    await NavigationHelper.PushPageAsync(() => new CarouselImagePage(Photos, index));
                });
            }
        }
    }


}
