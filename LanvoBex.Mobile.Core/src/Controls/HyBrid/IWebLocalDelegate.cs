/*
 * Contract for a web control that loads content from a local path.
 */
namespace LanvoBex.Mobile.Core.Controls.HyBrid
{
    public interface IWebLocalDelegate
    {
        void LoadLocalPath(string path);
    }
}
