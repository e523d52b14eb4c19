namespace LanvoBex.Mobile.Stores
{
    /*
     * 实体属性：
     * UploadStateEnum  UploadState
     * EntityState      State
     */

    /// <summary>
    /// 上传状态
    /// </summary>
    public enum UploadedState
    {
        /// <summary>
        /// 未上传
        /// </summary>
        NotUpload = 0,

        /// <summary>
        /// 已上传
        /// </summary>
        Uploaded = 1,

        /// <summary>
        /// 已上传但未完成(IsComplete字段为0）
        /// </summary>
        NotComplete = 2,

        /// <summary>
        /// 上传失败（需用户介入的复传操作）
        /// </summary>
        UploadFailed = 3,

        /// <summary>
        /// 签到已上传（签退未上传）
        /// </summary>
        SignInSuccessed = 4,

        /// <summary>
        /// 签退已上传（签到未上传）
        /// </summary>
        SignOutSuccessed = 5
    }

    /// <summary>
    /// 实体状态类型
    /// </summary>
    public enum EntityState
    {
        /// <summary>
        /// 取自服务器或逻辑上已经保存，无需进行任何形式的操作
        /// </summary>
        Unchanged = 0,

        /// <summary>
        /// 在上下文中进行创建，但还未保存到服务器
        /// </summary>
        Added = 1,

        /// <summary>
        /// 发生更改， 有新的属性值
        /// </summary>
        Modified = 2,

        /// <summary>
        /// 已进行删除操作
        /// </summary>
        Deleted = 3,
        Edit = Modified,
        Default = Unchanged,
        // Names the Core code uses.
        Update = Modified,
        // Names the bill screens use.
        Created = Unchanged,
    }
}
