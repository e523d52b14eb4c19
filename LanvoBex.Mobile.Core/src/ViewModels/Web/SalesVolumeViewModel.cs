/*
 * Backs a web page titled 业务员产线销量查询 with a query-enabled flag that the page's script can change.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Web
{
    public class SalesVolumeViewModel : WebContentViewModel
    {
        public SalesVolumeViewModel()
        {
            PageTitle = "业务员产线销量查询";
        }


        bool _isQueryEnabled = true;
        public bool IsQueryEnabled
        {
            get => _isQueryEnabled;
            set => SetProperty(ref _isQueryEnabled, value);
        }

        /// <summary>
        /// Changes the flag only when "IsEnabled" is present and holds a bool. Otherwise the
        /// current value stays.
        /// </summary>
        public void ChangeQueryEnabled(Dictionary<string, object> visible)
        {
            if (visible.TryGetValue("IsEnabled", out var value))
                if (value is bool enabled)
                {
                    IsQueryEnabled = enabled;
                }
        }



    }
}
