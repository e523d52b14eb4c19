// Stand-in for Xamarin.Essentials (Permissions): the stand-in device grants every permission.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static partial class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().ShouldShowRationale();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();
            public abstract Task<PermissionStatus> RequestAsync();
            public abstract bool ShouldShowRationale();
            public abstract void EnsureDeclared();
        }

        /// <summary>Granted on the stand-in device; a request prints what it asks for.</summary>
        public class BasePlatformPermission : BasePermission
        {
            public override Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public override Task<PermissionStatus> RequestAsync()
            {
                System.Console.WriteLine("[permission] " + GetType().Name + " granted");
                return Task.FromResult(PermissionStatus.Granted);
            }

            public override bool ShouldShowRationale() => false;

            public override void EnsureDeclared()
            {
            }
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class StorageRead : BasePlatformPermission
        {
        }

        public class StorageWrite : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }

        public class Microphone : BasePlatformPermission
        {
        }
    }
}
