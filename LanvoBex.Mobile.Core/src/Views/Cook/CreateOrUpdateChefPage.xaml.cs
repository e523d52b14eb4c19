/*
 * Code-behind for a page that creates or edits a chef: the constructor hands the optional detail
 * to the view model, and button handlers and commands open pickers whose callbacks write the
 * choices back into the view model. The cuisine, product-line and brand buttons push a
 * multi-select page seeded with the codes already chosen, while position and grade open a
 * single-select popup seeded with the current code. When the view model commits, its callback
 * notifies the caller and then pops this page.
 */
using System;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.Cook;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Cook;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.ViewModels.Org;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Cook
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateOrUpdateChefPage : ToolbarPage
    {
        public CreateOrUpdateChefPage(ChefDetailDto detail = null, Action commitCompleteCallback = null)
        {
            InitializeComponent();

            viewModel.InitAsync(detail);
            // The caller's callback runs before the pop, so the caller reacts while this page is
            // still on the navigation stack; a null callback is skipped.
            viewModel.CommitCallback = async () =>
            {
                commitCompleteCallback?.Invoke();

                await NavigationHelper.PopPageAsync();
            };
        }

        private async void CusinionAddButtonLayout_AddButtonClicked(System.Object sender, System.EventArgs e)
        {
            // The chosen codes mark the preselection, and the options are passed as a delegate
            // reading viewModel.CuisineTypes when called. The result callback clears the
            // collection before adding, so the picker's result replaces the selection rather than
            // appending to it.
            await NavigationHelper.PushPageAsync(new MultiSelectPage(new MultiPickLovTypeViewModel(viewModel.CuisinesSource?.Select(item => item.OriginalData.Code).ToList(), () => viewModel.CuisineTypes, result =>
            {
                viewModel.CuisinesSource.Clear();
                // Each picked item is wrapped with its Name as the grid button label.
                viewModel.CuisinesSource.AddRange(result.Select(item => new GridButtonItem<LovTypeDto>(item, item.Name)));
            })
            {
                Title = "选择菜系",
                PlaceHolder = "搜索擅长菜系"
            }));
        }

        /// <summary>
        /// The getter builds a new Command on each read; the picker starts from the current OrgId
        /// and passes the chosen org's Id and Name to SetOrg.
        /// </summary>
        public ICommand PickOrgCommand => new Command(async () =>
        {
            await NavigationHelper.PushPageAsync(
            new MultiSelectPage(new ViewModels.Org.PickOrgViewModel(viewModel.OrgId, orgDto =>
            {
                viewModel.SetOrg(orgDto.Id, orgDto.Name);
            }))
            );
        });


        private async void ProductLineAddButtonLayout_AddButtonClicked(System.Object sender, System.EventArgs e)
        {
            // This is the same replace-on-result flow as cuisines, using the product-line
            // collection and options.
            await NavigationHelper.PushPageAsync(new MultiSelectPage(new MultiPickLovTypeViewModel(viewModel.ProductLinesSource?.Select(item => item.OriginalData.Code).ToList(), () => viewModel.ProductLineTypes, result =>
            {
                viewModel.ProductLinesSource.Clear();
                viewModel.ProductLinesSource.AddRange(result.Select(item => new GridButtonItem<LovTypeDto>(item, item.Name)));
            })
            {
                Title = "选择产线",
                PlaceHolder = "搜索产线"
            }));
        }

        private async void ProductBrandAddButtonLayout_AddButtonClicked(System.Object sender, System.EventArgs e)
        {
            // This is the same replace-on-result flow, using the brand collection and options.
            await NavigationHelper.PushPageAsync(new MultiSelectPage(new MultiPickLovTypeViewModel(viewModel.ProductBrandsSource?.Select(item => item.OriginalData.Code).ToList(), () => viewModel.ProductBrandTypes, result =>
            {
                viewModel.ProductBrandsSource.Clear();
                viewModel.ProductBrandsSource.AddRange(result.Select(item => new GridButtonItem<LovTypeDto>(item, item.Name)));
            })
            {
                Title = "选择品牌",
                PlaceHolder = "搜索品牌"
            }));
        }

        public ICommand PickPositionCommand => new Command(async () =>
        {
            // The popup starts from the current PositionCode, and the picked item goes to
            // SetPosition.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectLovTypeViewModel(viewModel.PositionTypes, viewModel.PositionCode)
            {
                SelectTitle = "选择职业",
                SelectCallback = result =>
                {
                    viewModel.SetPosition(result);
                }
            }, false));
        });

        public ICommand PickGradeCommand => new Command(async () =>
        {
            // The popup starts from the current GradeCode, and the picked item goes to SetGrade.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectLovTypeViewModel(viewModel.GradeTypes, viewModel.GradeCode)
            {
                SelectTitle = "选择等级",
                SelectCallback = result =>
                {
                    viewModel.SetGrade(result);
                }
            }, false));
        });
    }
}
