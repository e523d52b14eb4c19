/*
 * Runs callbacks inside try/catch wrappers so failures are reported through Track and handled by
 * optional fallbacks instead of propagating. Each wrapper runs the action; on an exception it
 * tracks it and calls the fallback, and it runs the completion callback in finally, after any
 * fallback. The GuardAsync forms let AuthenticationException pass silently: no tracking, no
 * fallback, just a completed task or the default or supplied fallback result.
 * CaltaRo1TermException adds a user key and a list of privacy agreements to the base exception.
 */
using Refit;
using System.Security.Authentication;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Account;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core
{
    public class Invoker
    {
        public static void Guard(Action action, Action<Exception>? fallbackAction = null, System.Action? completedAction = null)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception exc)        
            {
                exc.Track();
                fallbackAction?.Invoke(exc);
            }
            finally 
            {
                completedAction?.Invoke();
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; it returns to the caller at its first
        /// incomplete await and the rest runs later.
        /// </summary>
        public static async void Guard(Func<Task> action, Func<Exception, Task>? fallbackAction = null, Func<Task>? completedAction = null)
        {
            try
            {
                await action.Invoke();
            }
            catch (Exception exc)
            {
                exc.Track();
                if (fallbackAction != null)
                    await fallbackAction.Invoke(exc);
            }
            finally
            {
                if(completedAction!=null)
                    await completedAction.Invoke();
            }
        }

        public static async Task GuardAsync(Func<Task> action, Func<Exception, Task> fallbackAction = null,
            Func<Task> completedAction = null)
        {
            try
            {
                await action.Invoke();
            }
            catch (AuthenticationException)
            {
            }
            catch (Exception exc)
            {
                exc.Track();
                if (fallbackAction != null)
                    await fallbackAction.Invoke(exc);
            }
            finally
            {
                if (completedAction != null)
                    await completedAction.Invoke();
            }
        }

        /// <summary>
        /// The fallback's own result is returned when one is given; otherwise the caller gets
        /// default(TResult), for example 0 for int or null for a reference type.
        /// </summary>
        public static async Task<TResult> GuardAsync<TResult>(Func<Task<TResult>> action,
            Func<Exception, Task<TResult>> fallbackAction = null,
            Func<Task> completedAction = null)
        {
            try
            {
                var result = await action.Invoke();
                return result;
            }
#pragma warning disable 168
            catch(AuthenticationException)
            {
                return default(TResult);
            }
#pragma warning restore 168
            catch (Exception exc)
            {
                exc.Track();
                if (fallbackAction != null)
                    return await fallbackAction.Invoke(exc);
                return default(TResult);
            }
            finally
            {
                // Runs in finally, so it completes before the awaiting caller receives the result
                // or fallback value.
                if (completedAction != null)
                    await completedAction.Invoke();
            }
        }

        /// <summary>
        /// Unlike the overload above, the fallback only reacts to the exception and does not supply
        /// a value; both catch branches, including AuthenticationException, return fallbackResult.
        /// </summary>
        public static async Task<TResult> GuardAsync<TResult>(Func<Task<TResult>> action,
            Func<Exception, Task> fallbackAction = null,
            Func<Task> completedAction = null,
            TResult fallbackResult = default)
        {
            try
            {
                var result = await action.Invoke();
                return result;
            }
            catch(AuthenticationException)
            {
                return fallbackResult;
            }
            catch (Exception exc)
            {
                exc.Track();
                if (fallbackAction != null)
                    await fallbackAction.Invoke(exc);
                return fallbackResult;
            }
            finally
            {
                if (completedAction != null)
                    await completedAction.Invoke();
            }
        }
    }

    /// <summary>
    /// Exception type that carries a user key and agreement list alongside the message; both
    /// properties are settable after construction and start null.
    /// </summary>
    public class CaltaRo1TermException : CaltaRo1Exception
    {
        public CaltaRo1TermException(string message) : base(message)
        {
        }

        public CaltaRo1TermException(string message, Exception innerException) : base(message, innerException)
        {
        }
        public String UserKey { get; set; }
        public List<PrivacyAgreementDto> Terms { get; set; }
    }
}
