/*
 * Builds the item template for the price audit list. Each item is a three-column, two-row grid:
 * the top row holds captions and the bottom row holds values bound by property name to the item's
 * binding context. The context must therefore expose ApplyTypeName, Name, PolicyPrice, ApplyPrice
 * and GrossRate.
 */
using System;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Service.Apis;
using FFImageLoading.Transformations;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Service;
using Microsoft.AspNetCore.WebUtilities;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// 价格审核列表
    /// </summary>
    public partial class PriceAuditListPage : ContentPage
    {
        public DataTemplate LoadDataTemplate()
        {
            // The factory overload runs this lambda for each item it realizes, so every item gets
            // its own grid and labels. A single view can only have one parent, so these controls
            // cannot be shared between items.
            return new DataTemplate(() =>
            {
                // The three Star columns split the width into equal thirds, and the Auto rows size
                // to their labels' height.
                var grid = new Grid()
                {
                    RowSpacing=1f,
                    ColumnDefinitions = { new ColumnDefinition() {Width=GridLength.Star},
                                new ColumnDefinition() {Width=GridLength.Star},
                                new ColumnDefinition() {Width=GridLength.Star}
                            },
                    RowDefinitions={new RowDefinition { Height=GridLength.Auto},
                            new RowDefinition { Height=GridLength.Auto}
                    }
                };
                // Two spans share one cell. Name is wrapped as "({0})", so type "X" and name "A"
                // show as "X(A)", with no space between them.
                var applyTypeSpan = new Span();
                applyTypeSpan.SetBinding(Span.TextProperty, "ApplyTypeName");
                var nameSpan = new Span();
                nameSpan.SetBinding(Span.TextProperty, "Name", stringFormat: "({0})");
                // The two numbers after the view are column then row, so this caption goes in
                // column 0, row 0.
                grid.Children.Add(new Label
                {
                    TextColor = Color.FromHex("999"),
                    FontSize=12.0.ToDouble(),
                    FormattedText = new FormattedString()
                        {
                            Spans = { applyTypeSpan,
                                      nameSpan
                            }
                        }
                  
                }, 0, 0);
                grid.Children.Add(new Label
                {
                    TextColor = Color.FromHex("999"),
                    FontSize= 12.0.ToDouble(),
                    Text = "申请销售价"
                }, 1, 0);
                grid.Children.Add(new Label
                {
                    TextColor = Color.FromHex("999"),
                    FontSize= 12.0.ToDouble(),
                    Text = "毛利率"
                }, 2, 0);
                var policyPriceLabel = new Label
                {
                    FontAttributes=FontAttributes.Bold,
                    FontSize= 12.0.ToDouble(),
                    TextColor= Color.FromHex("333")
                };
                // For a numeric value, "C2" uses the current culture's currency symbol with two
                // decimals, so 12.5 shows as "¥12.50" under zh-CN.
                policyPriceLabel.SetBinding(Label.TextProperty, "PolicyPrice", stringFormat: "{0:C2}");
                grid.Children.Add(policyPriceLabel, 0, 1);
                var applyPriceLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize= 12.0.ToDouble(),
                    TextColor = Color.Red
                };
                applyPriceLabel.SetBinding(Label.TextProperty, "ApplyPrice", stringFormat: "{0:C2}");
                // Only the applied price is red, which sets it apart from the policy price and
                // margin beside it.
                grid.Children.Add(applyPriceLabel, 1, 1);
                var grossRateLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize= 12.0.ToDouble(),
                    TextColor = Color.FromHex("333")
                };
                // The percent sign sits outside the placeholder, so it is literal text and the
                // value is not scaled. GrossRate must already be a percentage: 23.456 shows as
                // "23.46%".
                grossRateLabel.SetBinding(Label.TextProperty, "GrossRate", stringFormat: "{0:0.00}%");
                grid.Children.Add(grossRateLabel, 2, 1);
                return grid;
            });
        }
    }
}
