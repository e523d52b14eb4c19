namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// 二维码生成器
    /// </summary>
    public interface IQrCodeGenerator
    {
        /// <summary>
        /// 生成二维码
        /// </summary>
        byte[] Generate(string content, int width, int height);
    }
}
