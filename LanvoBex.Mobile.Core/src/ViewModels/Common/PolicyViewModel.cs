/*
 * Holds the policy page as an HTML string, read once from an embedded resource when the view model
 * is created.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace LanvoBex.Mobile.Core.ViewModels.Common;

public class PolicyViewModel : ViewModelBase
{
    private string _content = ViewModels.Common.PolicyViewModel.ReadHtml();

    public string Content
    {
        get => _content;
        set => SetProperty(ref _content, value);
    }

    /// <summary>
    /// Reads the whole embedded resource as UTF-8 text; returns null when the resource is not
    /// found.
    /// </summary>
    private static string ReadHtml()
    {
        using (Stream? stream =
               Assembly.GetExecutingAssembly().GetManifestResourceStream(
                   "LanvoBex.Mobile.Core.Views.Policy.html"))
        {
            if (stream is null)
            {
                return null;
            }

            var bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
