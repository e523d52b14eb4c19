namespace LanvoBex.Mobile.Core.Views.Potential
{
    /// <summary>
    /// Row kinds of the potential customer form; each maps to one cell template.
    /// </summary>
    public enum CreateOrUpdatPotItemType
    {
        /// <summary>
        /// 填写头部基础信息
        /// </summary>
        Header = 0,

        /// <summary>
        /// 小输入框
        /// </summary>
        InputEntry = 1,

        /// <summary>
        /// 多行输入框
        /// </summary>
        InputEditor = 2,

        /// <summary>
        /// 照片视图
        /// </summary>
        AddPhoto = 3,

        /// <summary>
        /// 选择框
        /// </summary>
        Select= 4,

        /// <summary>
        /// 文本描述
        /// </summary>
        AddPhotoDescription = 5,

        /// <summary>
        /// Visual separator with no input.
        /// </summary>
        Divider = 6,

        /// <summary>
        /// Yes/no pair of options.
        /// </summary>
        DoubleCheckOption=7,

        /// <summary>
        /// 拜访活动
        /// </summary>
        InputVisit=8,
    }

    /// <summary>
    /// Row of the potential customer form that names its template.
    /// </summary>
    public interface ICOUPotItem
    {
        CreateOrUpdatPotItemType ItemType { get; }
    }
}
