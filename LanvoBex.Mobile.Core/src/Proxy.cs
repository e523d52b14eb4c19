/*
 * Runs a delegate in a try block, passes any failure to the exception's Track extension and then
 * to an optional fallback, and runs an optional completion delegate in finally. The two Guard
 * overloads handle every exception that way. The awaitable GuardAsync overloads return a fallback
 * result on failure and catch AuthenticationException separately.
 */
using System;
using System.Threading.Tasks;
using Polly;
using System.Security.Authentication;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace LanvoBex.Mobile.Core
{
  public class Proxy
  {
    public static void Guard(Action action, Action<Exception> fallbackAction = null, Action completedAction = null)
    {
      try
      {
        action.Invoke();
      }
      catch (Exception ex)
      {
        ex.Track();
        fallbackAction?.Invoke(ex);
      }
      finally
      {
        // Runs even when the fallback throws.
        completedAction?.Invoke();
      }
    }

    /// <summary>
    /// async void returns to the caller at its first await, so the caller cannot wait for the
    /// fallback or the completion, and anything they throw is not caught here.
    /// </summary>
    public static async void Guard(Func<Task> action, Func<Exception, Task> fallbackAction = null, Func<Task> completedAction = null)
    {
      try
      {
        await action.Invoke();
      }
      catch (Exception ex)
      {
        ex.Track();
        if (fallbackAction != null)
          await fallbackAction.Invoke(ex);
      }
      finally
      {
        if (completedAction != null)
          await completedAction.Invoke();
      }
    }

    public static async Task GuardAsync(Func<Task> action, Func<Exception, Task> fallbackAction = null, Func<Task> completedAction = null)
    {
      try
      {
        await action.Invoke();
      }
      catch (AuthenticationException) { }
      catch (Exception ex)
      {
        ex.Track();
        if (fallbackAction != null)
          await fallbackAction.Invoke(ex);
      }
      finally
      {
        if (completedAction != null)
          await completedAction.Invoke();
      }
    }

    /// <summary>
    /// On failure the fallback's own result is returned; with no fallback the result is default,
    /// such as null or 0.
    /// </summary>
    public static async Task<TResult> GuardAsync<TResult>(Func<Task<TResult>> action, Func<Exception, Task<TResult>> fallbackAction = null, Func<Task> completedAction = null)
    {
      try
      {
        return await action.Invoke();
      }
      catch (AuthenticationException)
      {
        return default(TResult);
      }
      catch (Exception ex)
      {
        ex.Track();
        if (fallbackAction != null)
          return await fallbackAction.Invoke(ex);
        else
          return default(TResult);
      }
      finally
      {
        if (completedAction != null)
          await completedAction.Invoke();
      }
    }

    /// <summary>
    /// Here the fallback only reacts, and fallbackResult is returned for authentication failures
    /// and for all other failures.
    /// </summary>
    public static async Task<TResult> GuardAsync<TResult>(Func<Task<TResult>> action, Func<Exception, Task> fallbackAction = null, Func<Task> completedAction = null, TResult fallbackResult = default(TResult))
    {
      try
      {
        return await action.Invoke();
      }
      catch (AuthenticationException)
      {
        return fallbackResult;
      }
      catch (Exception ex)
      {
        ex.Track();
        if (fallbackAction != null)
          await fallbackAction.Invoke(ex);

        return fallbackResult;
      }
      finally
      {
        if (completedAction != null)
          await completedAction.Invoke();
      }
    }
  }
}
