namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// 扫描结果返回值
    /// </summary>
    public delegate void ScanCodeRespHandler(string resp);
    
    /// <summary>
    /// The scanned text is delivered through the callback; the call itself returns nothing.
    /// </summary>
    public interface IScanCodeService
    {
        /// <summary>
        /// 开始扫码
        /// </summary>
        /// <param name="resultHandler">回调</param>
        void startScaning(ScanCodeRespHandler resultHandler);
    }
}
