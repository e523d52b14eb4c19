/*
 * Immutable outcome of a local authentication attempt: a success flag, an error code and a
 * message, all fixed at construction.
 */
namespace LanvoBex.Mobile.Core.LocalAuthentication
{
    public class AuthResult
    {
        public AuthResult(bool succeed, AuthErrorCode errorCode, string message)
        {
            IsSuccess = succeed;
            ErrorCode = errorCode;
            Message = message;
        }

        public bool IsSuccess { get; }

        public string Message { get; }

        public AuthErrorCode ErrorCode { get; }
    }
}
