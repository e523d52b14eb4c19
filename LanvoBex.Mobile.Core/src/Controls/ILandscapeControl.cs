/*
 * The landscape detail page is a Xamarin.Forms Page that callers can both read and replace.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// 横屏时，弹出选择控件，需要设置选择页面在ios上显示位置
    /// 该接口用于查询所有设置的控件
    /// </summary>
    public interface ILandscapeControl
    {
        Page LandScapePageDetail { get; set; }
    }
}
