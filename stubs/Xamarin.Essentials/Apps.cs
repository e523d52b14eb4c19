// Stand-in for Xamarin.Essentials (PhoneDialer, Share, Clipboard): prints what the device would open;
// the clipboard is kept in memory.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number)) throw new ArgumentNullException(nameof(number));
            Console.WriteLine("[dialer] " + number);
        }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath ?? throw new ArgumentNullException(nameof(fullPath));
        }

        public ShareFile(string fullPath, string contentType) : this(fullPath)
        {
            ContentType = contentType;
        }

        public string FullPath { get; }
        public string ContentType { get; set; }
        public string FileName => Path.GetFileName(FullPath);
    }

    public class ShareFileRequest
    {
        public ShareFileRequest()
        {
        }

        public ShareFileRequest(ShareFile file)
        {
            File = file;
        }

        public ShareFileRequest(string title, ShareFile file)
        {
            Title = title;
            File = file;
        }

        public string Title { get; set; }
        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            if (request?.File == null) throw new ArgumentException("A file to share is required", nameof(request));
            Console.WriteLine($"[share] {request.Title} {request.File.FullPath} {request.File.ContentType}".Replace("  ", " "));
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        static string _text;

        public static bool HasText => !string.IsNullOrEmpty(_text);

        public static Task SetTextAsync(string text)
        {
            _text = text;
            Console.WriteLine("[clipboard] " + text);
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(_text);
    }
}
