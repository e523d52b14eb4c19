/*
 * Shows a rating as a row of items, one per unit of TotalRating, each holding a fill fraction from
 * 0 to 1. Setting TotalRating rebuilds the item collection; setting Rating recomputes each item's
 * fill through the OnPropertyChanged override. The constructor builds the items from the default
 * TotalRating of 5, so a Rating set later has items to fill.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingLayout : ContentView
    {
        /// <summary>
        /// Read-only collection that the markup can bind to; its contents are replaced in place
        /// rather than swapping the instance.
        /// </summary>
        public ObservableRangeCollection<RatingItem> RatingSources { get; } = new ObservableRangeCollection<RatingItem>();
        public RatingLayout()
        {
            InitializeComponent();
            UpdateRatingSource();
        }

        public int TotalRating
        {
            get { return (int)GetValue(TotalRatingProperty); }
            set { SetValue(TotalRatingProperty, value); }
        }
        public static readonly BindableProperty TotalRatingProperty =
          BindableProperty.Create(nameof(TotalRating), typeof(int), typeof(RatingLayout), 5, BindingMode.TwoWay);

        public double Rating
        {
            get { return (double)GetValue(RatingProperty); }
            set { SetValue(RatingProperty, value); }
        }
        public static readonly BindableProperty RatingProperty =
            BindableProperty.Create(nameof(Rating), typeof(double), typeof(RatingLayout), null, BindingMode.TwoWay);

        /// <summary>
        /// Both bindable properties raise this with their own name, so this override routes each
        /// change to its update.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (string.Equals(propertyName, nameof(TotalRating)))
            {
                UpdateRatingSource();
            }
            if (string.Equals(propertyName, nameof(Rating)))
            {
                UpdateRating();
            }
        }
        private void UpdateRatingSource()
        {
            // A zero or negative TotalRating leaves the existing items untouched.
            if(TotalRating > 0)
            {
                var items = new List<RatingItem>();
                for (int i = 0; i < TotalRating; i++)
                {
                    items.Add(new RatingItem());
                }
                RatingSources.Clear();
                RatingSources.AddRange(items, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            }
        }

        private void UpdateRating()
        {
            // Every item is cleared first, so lowering Rating empties stars filled before.
            foreach (var item in RatingSources)
            {
                item.RatingProgresss = 0;
            }
            if (Rating > 0)
            {
                var ratingIndex = 0;
                // Each pass fills one item and takes one unit off the rating; the count check caps
                // a Rating above TotalRating. Example: Rating 3.5 with 5 items gives 1, 1, 1, 0.5,
                // 0.
                for (double i = Rating; i > 0 && ratingIndex < RatingSources.Count; i--)
                {
                    // A remainder of exactly 1 falls to the else branch and still yields a full
                    // item.
                    if(i > 1)
                    {
                        RatingSources[ratingIndex].RatingProgresss = 1;
                    }
                    else
                    {
                        RatingSources[ratingIndex].RatingProgresss = (float)i;
                    }
                    ratingIndex++;
                }
            }
        }
    }

    public class RatingItem: NotificationObject
    {
        private float _ratingProgress;
        public float RatingProgresss
        {
            get { return _ratingProgress; }
            set { SetProperty(ref _ratingProgress, value); }
        }
    }
}
