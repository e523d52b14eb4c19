/*
 * Hosts a feature-set view; a successful commit passes the chosen functions to the caller's
 * callback, then pops the page.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Main;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Main
{
    public partial class FeatureSetPage: ToolbarPage
    {
        public FeatureSetPage(Func<List<WMFuction>, Task> JsAction)
        {
            InitializeComponent();

            viewModel.CommitSucceed = async (functions) =>
            {
                // A null callback, or a null task from it, is skipped, so the page still closes.
                var jsTask = JsAction?.Invoke(functions);
                if (jsTask != null)
                {
                    await jsTask;
                }

                // Pops only after the callback's task finishes.
                await Helpers.NavigationHelper.PopPageAsync();
            };
        }
    }
}
