namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 完善客户验证结果
    /// </summary>
    public class CustomerCompletionCheckResultDto
    {
        /// <summary>
        /// 结果值
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
    }
}
