/*
 * Wraps delegate calls and membership tests. In checks a value against a list. The TryInvoke forms
 * run a delegate and turn an exception into a default result, a callback or a tracked report. The
 * Then forms run a delegate and pass its result to a second step. A null delegate is skipped in
 * every form, and the forms that return a value return default.
 */
using System;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class ObjectExtensions
    {
        public static bool In<T>(this T value, params T[] list)
        {
            if (list == null || list.Length == 0)
            {
                return false;
            }

            // The Xamarin.Forms internal IndexOf helper does the search, so a match anywhere in
            // the list gives true.
            return Xamarin.Forms.Internals.EnumerableExtensions.IndexOf(list, value) >= 0;
        }

        public static TResult TryInvoke<TResult>(this Func<TResult> func)
        {
            if (func == null)
            {
                return default;
            }

            try
            {
                return func();
            }
            catch (Exception e)
            {
                // The exception is dropped, so a caller cannot tell a failure from a delegate that
                // returned default.
                return default;
            }
        }

        public static TResult TryInvoke<TArgument, TResult>(this Func<TArgument, TResult> func, TArgument argument)
        {
            if (func == null)
            {
                return default;
            }

            try
            {
                return func(argument);
            }
            catch (Exception e)
            {
                return default;
            }
        }

        public static void TryInvoke<TResult>(this Func<TResult> func, Action<TResult> successAction,
            Action<Exception> failureAction)
        {
            if (func == null)
            {
                return;
            }

            try
            {
                var result = func();
                // An exception thrown by successAction is also caught and goes to failureAction.
                successAction?.Invoke(result);
            }
            catch (Exception e)
            {
                failureAction?.Invoke(e);
            }
        }
        
        public static void TryInvoke(this Action action)
        {
            if (action == null) return;

            try
            { 
                action();
            }
            catch (Exception e)
            {
                // Here the exception is reported through Track rather than dropped.
                e.Track();
            }
        }
        
        public static void Then(this Action action, Action nextAction)
        {
            if (action == null) return;

            action();
            // nextAction runs only when action returns without throwing; an exception from action
            // reaches the caller.
            nextAction?.Invoke();
        }
        
        public static TResult Then<TResult>(this Func<TResult> func, Action<TResult> nextFunc)
        {
            if (func == null) return default;
            
            var result = func();
            nextFunc?.Invoke(result);
            return result;
        }
        
        public static TResult Then<TResult>(this Func<TResult> func, Func<TResult, TResult> nextFunc)
        {
            if (func == null) return default;

            var result = func();
            if (nextFunc != null)
            {
                result = nextFunc(result);
            }

            return result;
        }
    }
}
