/*
 * Shows a customer's detail page and connects the page's lifecycle to its view model. The view
 * model is built in the constructor, and the visit section switches between an empty layout and a
 * populated layout whenever the view model raises a change for VisitInfo. Each time the page gets
 * a parent, it hooks that parent's child-added and child-removed events. This lets the view model
 * hear when this page is added, and lets it cancel its activities when the page is removed. Loaded
 * and Unloaded subscribe and unsubscribe the view model's events, and the first OnAppearing sets
 * the initial layout and initializes the view model.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    [EventTrack("FbCustomerDetailPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerDetailPage : BasePage
    {
        private readonly CustomerDetailViewModel _viewmodel;

        /// <summary>
        /// Set on the first OnAppearing so that later appearances neither rebuild the layout nor
        /// call Initialize again.
        /// </summary>
        private bool Initialized { get; set; }
        private long CustomerId { get; }
        private int UnreadCount { get; }
        private bool IsDownloaded { get; }
        private BusinessCustomerType CustomerType { get; }
        /// <summary>
        /// Holds the same action that is hooked to DetailPagePoped, so it runs on unload and also
        /// when the view model reports the pop.
        /// </summary>
        private Action UnloadedCallback { get; }
        /// <summary>
        /// Remembers the element whose events were hooked, so the handlers can be removed from it
        /// after Parent has changed.
        /// </summary>
        private Xamarin.Forms.Element EventParent { get; set; }

        public CustomerDetailPage(long id, bool isDetailDownloaded, int unreadCount = 0, Action backCallback = null, BusinessCustomerType customerType = BusinessCustomerType.NONE)
        {
            var sw = Stopwatch.StartNew();

            CustomerId = id;
            UnreadCount = unreadCount;
            UnloadedCallback = backCallback;
            IsDownloaded = isDetailDownloaded;
            CustomerType = customerType;

            InitializeComponent();

            _viewmodel = new CustomerDetailViewModel(id, isDetailDownloaded, unreadCount, customerType);
            // The handler is attached before BindingContext is set, so VisitInfo changes raised
            // from then on reach ChangeLayoutVisit.
            _viewmodel.PropertyChanged += HandlePropertyChanged;

            BindingContext = _viewmodel;

            if (backCallback != null)
            {
                _viewmodel.DetailPagePoped += (_, _) =>
                {
                    backCallback.Invoke();
                };
            }

            sw.Stop();
        }

        public Action ClearUnreadCallback
        {
            set => _viewmodel.ClearUreadCallback = value;
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to VisitInfo changes the layout; the view model's other properties are
            // left to the bindings.
            if (string.Equals(e.PropertyName, nameof(_viewmodel.VisitInfo)))
            {
                ChangeLayoutVisit();
            }
        }

        private void ChangeLayoutVisit()
        {
            var visitInfo = _viewmodel.VisitInfo;
            var isEmptyAll = visitInfo == null;
            // Example: Item1 has 0 entries and Item2 has 2, so isEmptyVisit is true and
            // isEmptyOrder is false; the info layout is shown with the visit record hidden and the
            // order record visible.
            var isEmptyVisit = isEmptyAll || visitInfo.Item1 == null || visitInfo.Item1.Count <= 0;
            var isEmptyOrder = isEmptyAll || visitInfo.Item2 == null || visitInfo.Item2.Count <= 0;


            if (isEmptyAll || (isEmptyVisit && isEmptyOrder))
            {
                // The content is compared first so the same view is not assigned again when
                // VisitInfo is raised repeatedly.
                if (Layout_Visit.Content != VisitEmptyLayout)
                {
                    Layout_Visit.Content = VisitEmptyLayout;
                }
            }
            else
            {
                if (Layout_Visit.Content != VisitInfoLayout)
                {
                    Layout_Visit.Content = VisitInfoLayout;
                }

                if (isEmptyVisit)
                {
                    LayoutVisitRecord.IsVisible = false;
                }
                else
                {
                    LayoutVisitRecord.IsVisible = true;
                }

                if (isEmptyOrder)
                {
                    LayoutOrderRecord.IsVisible = false;
                }
                else
                {
                    LayoutOrderRecord.IsVisible = true;
                }
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            RegisterPageAddAndRemove();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        private void RegisterPageAddAndRemove()
        {
            // When the parent is cleared, nothing is hooked here; the earlier parent's handlers
            // come off in HandleParentChildRemoved.
            if (Parent == null)
            {
                return;
            }

            // Handlers on a previous parent are removed before the current parent gets them, and
            // they are removed again when this page leaves the parent.
            UnregisterPageAddAndRemove();
            EventParent = Parent;
            EventParent.ChildAdded += HandleParentChildAdded;
            EventParent.ChildRemoved += HandleParentChildRemoved;
        }

        private void UnregisterPageAddAndRemove()
        {
            if (EventParent == null)
            {
                return;
            }

            EventParent.ChildAdded -= HandleParentChildAdded;
            EventParent.ChildRemoved -= HandleParentChildRemoved;
            EventParent = null;
        }

        private void HandleParentChildAdded(object sender, Xamarin.Forms.ElementEventArgs arg)
        {
            // The parent raises these events for every child it has, so only events for this page
            // are passed on.
            if (arg.Element == this)
            {
                _viewmodel.PageAdded();
            }
        }

        private void HandleParentChildRemoved(object sender, Xamarin.Forms.ElementEventArgs arg)
        {
            if (arg.Element == this)
            {
                // Removal cancels the view model's work and unhooks the parent, so later child
                // changes no longer reach this page.
                _viewmodel?.CancelActivities();
                UnregisterPageAddAndRemove();
            }
        }

        void OnLoaded(object sender, EventArgs e)
        {
            _viewmodel.SubscribeEvent();
        }

        void OnUnloaded(object sender, EventArgs e)
        {
            _viewmodel.UnsubscribeEvent();
            UnloadedCallback?.Invoke();
        }

        protected override void OnAppearing()
        {
            if (Initialized)
                return;

            Initialized = true;
            // The layout is set from the current VisitInfo before Initialize runs; later data
            // changes it through HandlePropertyChanged.
            ChangeLayoutVisit();

            _viewmodel.Initialize(CustomerId, IsDownloaded, UnreadCount, CustomerType);
        }
    }
}
