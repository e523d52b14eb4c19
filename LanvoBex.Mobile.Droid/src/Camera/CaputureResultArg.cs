/*
 * Event data carrying a captured photo's file path and an optional album path, which defaults to
 * null.
 */
namespace LanvoBex.Mobile.Droid.Camera
{
    using System;

    public class CaputureResultArg : EventArgs
    {
        public CaputureResultArg(string path, string albumPath = null)
        {
            Path = path;
            AlbumPath = albumPath;
        }

        public string Path { get; }

        public string AlbumPath { get; }
    }
}
