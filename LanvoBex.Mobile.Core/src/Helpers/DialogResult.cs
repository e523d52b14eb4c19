namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// Numeric values are explicit, so callers can compare them as integers.
    /// </summary>
    public enum DialogResult
    {
        /// <summary>
        /// 确定纠正
        /// </summary>
        Ok = 0,   

        /// <summary>
        /// 删除
        /// </summary>
        Deny = 1,

        /// <summary>
        /// 取消,不处理
        /// </summary>
        Cancel = 2 
    }
  
}
