/*
 * Backs a web page titled 经营分析 and adds a query-enabled flag that the page's script can change.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Web
{
    public class BusinessAnalysisViewModel : WebContentViewModel
    {
        public BusinessAnalysisViewModel()
        {
            PageTitle = "经营分析";
        }


        bool _isQueryEnabled = true;
        public bool IsQueryEnabled
        {
            get => _isQueryEnabled;
            set => SetProperty(ref _isQueryEnabled,value);
        }

            /// <summary>
            /// The flag changes only when the dictionary has an "IsEnabled" entry holding a bool. A
            /// missing key or any other value type leaves it as it is.
            /// </summary>
            public void ChangeQueryEnabled(Dictionary<string, object> visible)
        {
            if (visible.TryGetValue("IsEnabled", out var  value))
                if (value is bool enabled)
                {
                    IsQueryEnabled = enabled;
                }
        }
        


    }
}
