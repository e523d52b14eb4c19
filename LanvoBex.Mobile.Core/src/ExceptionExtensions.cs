/*
 * Exception helpers for logging and crash reporting. Track writes the error to the local logger
 * and sends it to App Center Crashes, adding caller info and messages as properties. The builder
 * and GetPromptMessage both end in Track; GetMessage and GetDetailMessage only extract text. A
 * private routine turns an exception and its properties into error rows in the local store, using
 * the lazily resolved ILocalDataService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Keys whose content SaveToLocal already places on ErrorEntity itself, so they are not
        /// written again as extra property rows.
        /// </summary>
        private static readonly string[] _localIgnoreProperties = new[]
        {
            "CallerMemberName", "CallerFilePath", "ExceptionMessage", "InnerExceptionMessage", "StackTrace"
        };

        /// <summary>
        /// Resolved on first access only, so the registration must exist before the first local
        /// save.
        /// </summary>
        private static readonly Lazy<ILocalDataService> _service =
            new Lazy<ILocalDataService>(() => DependencyService.Resolve<ILocalDataService>());


        public static void Track(this Exception exception, string propertyName, string propertyValue,
            [CallerMemberName] string method = null, [CallerFilePath] string file = null)
        {
            // Track later adds its five standard keys to this dictionary, so propertyName must not
            // be one of them.
            var properties = new Dictionary<string, string>
            {
                [propertyName] = propertyValue
            };

            Track(exception, properties, method, file);
        }

        public static void Track(this Exception exception, IDictionary<string, string> properties = null,
            [CallerMemberName] string method = null, [CallerFilePath] string file = null)
        {
            if (exception == null) return;

            Logger.Error(exception, "{File}\r\n{Method}\r\n{Message}\r\n{StackTrack}", file, method, exception.Message,
                exception.StackTrace);

            if (properties == null) properties = new Dictionary<string, string>();

            // These use Add, so a caller dictionary that already holds any of the five keys makes
            // Track throw ArgumentException after logging. The caller's dictionary is also changed
            // in place, so passing it to a second Track call fails the same way.
            properties.Add("CallerMemberName", method);
            properties.Add("CallerFilePath", file);
            properties.Add("ExceptionMessage", exception.Message);
            // GetMessage returns the innermost message: an Outer("a") wrapping Inner("b") stores
            // "b".
            properties.Add("InnerExceptionMessage", exception.GetMessage());
            properties.Add("StackTrace", exception.StackTrace);

            // A reporting failure is only logged as a warning, so no exception escapes Track from
            // this step.
            try
            {
                Crashes.TrackError(exception, properties);
            }
            catch (Exception error)
            {
                Logger.Warn("日志上传失败：{Message}", error.Message);
            }
        }

        private static async void SaveToLocal(Exception exception, IDictionary<string, string> properties, string file,
            string method)
        {
            var entity = new ErrorEntity
            {
                Id = Snowflake.GetInstance().Next(),
                ExceptionType = exception.GetType().Name,
                StackTrack = exception.StackTrace,
                CallerFilePath = file,
                CallerMemberName = method,
                UserId = PreferenceService.UserId,
                UserName = PreferenceService.UserName,
                RealName = PreferenceService.Name,
                CompanyId = PreferenceService.CompanyId,
                CompanyName = PreferenceService.CompanyName,
                Version = $"{AppInfo.VersionString}-{AppInfo.BuildString}",
                CreateTime = DateTime.Now,
                Source = exception.Source
            };
            // GetBaseException returns the innermost exception, or this one when there is none,
            // and its message is appended below a dashed separator line.
            var innerExceptionMessage = exception.GetBaseException().Message;
            if (string.IsNullOrEmpty(innerExceptionMessage))
                entity.ExceptionMessage = exception.Message;
            else
                entity.ExceptionMessage = $"{exception.Message}\r\n--------\r\n{innerExceptionMessage}";

            var extends = new List<ErrorPropertyEntity>();

            foreach (var (name, value) in properties
                .Where(item => !_localIgnoreProperties.Contains(item.Key)))
            {
                extends.Add(new ErrorPropertyEntity
                {
                    Id = Snowflake.GetInstance().Next(),
                    ErrorId = entity.Id,
                    Name = name,
                    Value = value
                });
            }

            // Both inserts run inside one RunTruncationAsync callback; the property insert is
            // skipped when the list is empty.
            await _service.Value.RunTruncationAsync(context =>
            {
                context.Insert(entity);
                if (extends.Count > 0) context.InsertAll(extends);
            }); //写入本地
        }

        public static ExceptionTrackingBuilder Build(this Exception exception)
        {
            return new ExceptionTrackingBuilder(exception);
        }

        public static string GetMessage(this Exception exception)
        {
            if (exception == null)
                return string.Empty;

            // Recurses down InnerException until it reaches the innermost exception; a null
            // exception yields an empty string.
            if (exception.InnerException != null) return GetMessage(exception.InnerException);

            return exception.Message;
        }

        public static string GetPromptMessage(this Exception exception)
        {
            if (exception != null) exception.Track();

            return HttpHelper.ConvertMessageForHttpException(exception);
        }

        /// <summary>
        /// Prefers Error.Details when it is non-empty, then Error.Message; without an Error it
        /// falls back to the exception's own Message.
        /// </summary>
        public static string GetDetailMessage(this RequestFailedException exception)
        {
            if (exception.Error == null) return exception.Message;
            if (!string.IsNullOrEmpty(exception.Error.Details)) return exception.Error.Details;
            return exception.Error.Message;
        }
    }
}
