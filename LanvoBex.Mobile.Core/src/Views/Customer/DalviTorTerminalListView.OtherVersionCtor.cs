/*
 * Shows a horizontal carousel of small tagged labels, each tile's border and text colour set by
 * the item's ProdlineLable value. The constructor loads the markup, builds the carousel and its
 * item template in code, and attaches it to the SubLayoutMenu layout when that layout is found.
 * When another carousel reports a new position, this one scrolls to the same index, so the two
 * stay aligned by item index.
 */
using System;
using System.Diagnostics;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DalviTorTerminalListView : ContentView
    {
        /// <summary>
        /// Created once in the constructor and read by the position handler, so the handler depends
        /// on the constructor having run.
        /// </summary>
        private CarouselView TerminalList { get; }

        private DateTime LastTimeExecute { get; set; }

        public DalviTorTerminalListView()
        {
            InitializeComponent();

            LastTimeExecute = DateTime.Now;

            TerminalList = new CarouselView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    // The fixed height of 16 keeps each tile a narrow tag, and the right and top
                    // margins leave a gap between tiles. The border colour set here is the default
                    // used when neither trigger matches.
                    Frame containerFrame = new Frame
                    {
                        HeightRequest = 16,
                        Margin = new Thickness(0, 4, 4, 0),
                        Padding = new Thickness(3, 1),
                        HasShadow = false,
                        CornerRadius = 2,
                        BorderColor = Color.FromHex("#A0E2D6"),
                        Triggers =
                        {
                            new DataTrigger(typeof(Frame)){
                                // The triggers compare ProdlineLable with the strings "2" and "3";
                                // any other value, null included, keeps the default border.
                                Binding = new Binding("ProdlineLable"),
                                Value = "2",
                                Setters = {
                                    new Setter {
                                        Property = Frame.BorderColorProperty,
                                        Value = Color.FromHex("#FFDBA2")
                                    }
                                }
                            },
                            new DataTrigger(typeof(Frame)){
                                Binding = new Binding("ProdlineLable"),
                                Value = "3",
                                Setters = {
                                    new Setter {
                                        Property = Frame.BorderColorProperty,
                                        Value = Color.FromHex("#CCCCCC")
                                    }
                                }
                            }
                        }
                    };

                    // These text colour triggers use the same values as the frame triggers, so the
                    // text and border colours of a tile change together.
                    Label title = new Label()
                    {
                        FontSize = 10.AutoSize(),
                        TextColor = Color.FromHex("#00A688"),
                        Triggers =
                        {
                            new DataTrigger(typeof(Label)){
                                Binding = new Binding("ProdlineLable"),
                                Value = "2",
                                Setters = {
                                          new Setter {
                                              Property = Label.TextColorProperty,
                                              Value = Color.FromHex("#EF8C00")
                                          }
                                      }
                            },
                            new DataTrigger(typeof(Label)){
                                Binding = new Binding("ProdlineLable"),
                                Value = "3",
                                Setters = {
                                    new Setter {
                                        Property = Label.TextColorProperty,
                                        Value = Color.FromHex("#999999")
                                    }
                                }
                            }
                        }
                    };

                    // The tag text comes from ExtProdlineName, while ProdlineLable only picks the
                    // colours.
                    title.SetBinding(Label.TextProperty, new Binding("ExtProdlineName"));

                    containerFrame.Content = title;

                    return containerFrame;
                })
            };
            // The carousel is built in code, so it is added to the layout named SubLayoutMenu;
            // the code-built layout of InitializeComponent has no element of that name, so the
            // lookup gives null there and the carousel is then not added.
            StackLayout SubLayoutMenu = (StackLayout)this.FindByName("SubLayoutMenu");
            SubLayoutMenu?.Children.Add(TerminalList);

        }

        private void TerminalList_ScrollToRequested(object sender, System.EventArgs e)
        {
            Debug.WriteLine("TerminalList_ScrollToRequested invoke !!!");
        }

        private void CVTerminal_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // Group index -1 means the list is ungrouped. Centering without animation makes this
            // carousel jump straight to the sender's current index; an index beyond this
            // carousel's item count would have no matching item.
            TerminalList.ScrollTo(e.CurrentPosition, -1, ScrollToPosition.Center, false);
        }
    }
}
