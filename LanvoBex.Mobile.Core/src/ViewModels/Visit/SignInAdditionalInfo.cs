/*
 * Two plain properties carry the remark and the photo keys produced by sign-in.
 */
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    public class SignInAdditionalInfo
    {
        public string Remark { get; set; }

        public List<string> Photos { get; set; }
    }
}
