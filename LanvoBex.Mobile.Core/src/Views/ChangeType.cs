/*
 * Add or edit mode; distinct from ViewModels.Common.ChangeType despite the shared name.
 */
namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// 新增编辑样式
    /// </summary>
    public enum ChangeType
    {
        ADD = 0,
        EDIT = 1,

    }
}
