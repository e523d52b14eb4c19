/*
 * Ends an observable sequence once the view model's LifeObservable emits, so subscriptions stop
 * with the view model's life.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using LanvoBex.Mobile.Core.Rx;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class ObservableExtension
    {
        public static IObservable<R> BindLifeWithViewModel<R>(this IObservable<R> observable,
            ViewModelBase viewModel)
        {
            return observable.TakeUntil(viewModel.LifeObservable);
        }
    }
}
