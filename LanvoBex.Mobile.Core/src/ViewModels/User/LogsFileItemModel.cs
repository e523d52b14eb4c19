/*
 * One log entry: local or remote source, display name, file path or storage key, and last modified
 * time.
 */
using System;
using LanvoBex.Mobile;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class LogsFileItemModel : NotificationObject
    {
        public string Source { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public DateTime LastModify { get; set; }
    }
}
