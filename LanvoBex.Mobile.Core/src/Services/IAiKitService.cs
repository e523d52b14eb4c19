using LanvoBex.Mobile.Data.ImageAi;

namespace LanvoBex.Mobile.Core.Services;

/// <summary>
/// AI检测返回值
/// </summary>
public delegate void AiApiRespHandler(ImageAiResultDto resp);
    
/// <summary>
/// Results arrive through the callback instead of a return value, so the method returns before
/// detection finishes.
/// </summary>
public interface IAiKitService
{
    /// <summary>
    /// 开始拍照和检测
    /// </summary>
    /// <param name="resultHandler">回调</param>
    void startCameraStitching(ImageAiParams reqParams, AiApiRespHandler resultHandler);
}
