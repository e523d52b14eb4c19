/*
 * Result codes for a search request; zero means success and Unknown covers everything else.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public enum SearchErrorCode
    {
        Success = 0,
        NetworkError = 1,
        Unknown = 2,
    }
}
