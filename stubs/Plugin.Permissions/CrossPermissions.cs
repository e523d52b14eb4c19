// Stand-in for Plugin.Permissions: the permission names and states, and the rationale check the app calls.
// The stand-in device grants every permission and keeps no earlier refusal, so there is no rationale to show.
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Camera,
        Storage,
        Microphone
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }

    public interface IPermissions
    {
        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        private static readonly Lazy<IPermissions> _current = new Lazy<IPermissions>(() => new PermissionsImplementation());

        public static IPermissions Current => _current.Value;
    }

    internal class PermissionsImplementation : IPermissions
    {
        /// <summary>False: the device never refused a request, so nothing needs explaining first.</summary>
        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) => Task.FromResult(false);
    }
}
