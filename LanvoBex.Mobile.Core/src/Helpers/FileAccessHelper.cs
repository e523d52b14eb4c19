/*
 * Builds a path for a file name inside the app's private data directory from Xamarin.Essentials.
 */
using Xamarin.Essentials;
using System.IO;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class FileAccessHelper
    {
        public static string GetLocalFilePath(string filename)
        {
            return Path.Combine(FileSystem.AppDataDirectory, filename);
               
        }
    }
}
