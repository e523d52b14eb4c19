/*
 * Event data that carries a progress value and a file name, both fixed at construction and
 * read-only afterwards.
 */
using System;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class StoreEventArgs : EventArgs
    {
        public StoreEventArgs(float progress, string fileName)
        {
            Progress = progress;
            FileName = fileName;
        }

        public float Progress { get; }

        public string FileName { get; }
    }
}
