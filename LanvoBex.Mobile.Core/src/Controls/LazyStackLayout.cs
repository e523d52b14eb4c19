/*
 * A stack layout that reacts to each change reported by its bound items collection. It detaches
 * itself from its parent and suspends child layout, then on a later main-thread pass resumes
 * layout, invalidates it and reinserts itself at its remembered position. The parent and index are
 * captured when the parent is set, and the collection subscription follows the bindable-layout
 * items source.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Controls
{
    public class LazyStackLayout : StackLayout
    {
        public LazyStackLayout() : base()
        {
        }

        private IEnumerable LastItemSource { get; set; }
        private Layout _lastParent;
        private int _selfIndex;

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (this.Parent is Layout layout)
            {
                // IndexOf gives -1 if the layout is not among the children, and in that case it is
                // never reinserted.
                _selfIndex = layout.Children.IndexOf(this);
                _lastParent = layout;
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == BindableLayout.ItemsSourceProperty.PropertyName)
            {
                // Detaching from the previous source before attaching to the new one keeps only
                // one handler active per collection.
                if (LastItemSource is INotifyCollectionChanged oldValue)
                    oldValue.CollectionChanged -= OnCollectionChanged;

                var newValue = BindableLayout.GetItemsSource(this);
                if (newValue is INotifyCollectionChanged collection)
                    collection.CollectionChanged += OnCollectionChanged;

                LastItemSource = newValue;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FrezzeLayout();
        }

        private bool _freezeLayout;
        private SemaphoreSlim _layoutSlim = new SemaphoreSlim(1, 1);
        private void FrezzeLayout()
        {
            if (_lastParent?.Children is System.Collections.Generic.ICollection<Xamarin.Forms.Element> children)
                children.Remove(this);

            // Layout is skipped only until the queued main-thread callback runs, which clears the
            // flag first.
            _freezeLayout = true;

            Device.BeginInvokeOnMainThread(DelayLayout);
        }

        private async void DelayLayout()
        {
            _freezeLayout = false;
            // The semaphore lets only one caller through the invalidation at a time when queued
            // callbacks overlap.
            await _layoutSlim.WaitAsync();
            this.InvalidateLayout();
            _layoutSlim.Release();
            // Re-adds the layout at its saved index in the parent's children, if not already there.
            if (_lastParent?.Children is System.Collections.Generic.IList<Xamarin.Forms.Element> children && _selfIndex >= 0 && !children.Contains(this))
                children.Insert(Math.Min(_selfIndex, children.Count), this);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            // While frozen, arranging the children is skipped entirely and they keep their
            // previous bounds.
            if (_freezeLayout)
                return;
            base.LayoutChildren(x, y, width, height);
        }
    }
}
