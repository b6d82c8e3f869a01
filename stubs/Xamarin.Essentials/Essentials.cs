// Stands in for the device part of Xamarin.Essentials: only the members the app calls. The app's
// data, its secure storage and the permissions it was given live in one folder for this run, so
// emptying that folder is a fresh install.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory { get; } =
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SignLexicon-" + Guid.NewGuid().ToString("N"))).FullName;

        internal static string Read(string name)
        {
            string path = Path.Combine(AppDataDirectory, name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        internal static void Write(string name, string value) => File.WriteAllText(Path.Combine(AppDataDirectory, name), value);
    }

    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) => Task.FromResult(FileSystem.Read(".secure-" + key));

        public static Task SetAsync(string key, string value)
        {
            FileSystem.Write(".secure-" + key, value);
            return Task.CompletedTask;
        }
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        /// <summary>
        /// A permission the user is asked for once; the answer is kept.
        /// </summary>
        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(Enum.TryParse(FileSystem.Read(".permission-" + GetType().Name), out PermissionStatus status) ? status : PermissionStatus.Unknown);

            /// <summary>
            /// The user grants it, unless the setting SIGNLEXICON_DENY_PERMISSIONS names it.
            /// </summary>
            public virtual Task<PermissionStatus> RequestAsync()
            {
                string denied = Environment.GetEnvironmentVariable("SIGNLEXICON_DENY_PERMISSIONS") ?? string.Empty;
                PermissionStatus status = denied.Contains(GetType().Name) ? PermissionStatus.Denied : PermissionStatus.Granted;
                FileSystem.Write(".permission-" + GetType().Name, status.ToString());
                return Task.FromResult(status);
            }
        }

        public class Camera : BasePermission
        {
        }
    }
}
