/*
 * Operation outcome codes. Failed is 0, so an unset ErrorCode reads as Failed.
 */
namespace LanvoBex.Mobile.Core.Services;

public enum ErrorCode
{
    Canceled = -1,
    Success = 1,
    Failed = 0,
}
