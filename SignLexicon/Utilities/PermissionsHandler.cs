namespace SignLexicon.Utilities
{
    using System.Threading.Tasks;
    using Prism.Services;
    using SignLexicon.Resources.Localizations;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    /// <summary>
    /// A facilitator permissions handler that simplifies the checks
    /// and requests, as well as permissions rationale in iOS and Android devices.
    /// </summary>
    public static class PermissionsHandler
    {
        /// <summary>
        /// Returns true only on the first call for a given permission type; the marker stored in
        /// SecureStorage makes every later call return false.
        /// </summary>
        private static async Task<bool> ShouldShowRationaleAsync<T>()
        {
            string isFirstRequest = "perm_" + typeof(T).Name;

            if (string.IsNullOrWhiteSpace(await SecureStorage.GetAsync(isFirstRequest)))
            {
                // The marker is written before the request runs, so the explanation is shown only
                // once even if the user later denies the permission.
                await SecureStorage.SetAsync(isFirstRequest, "requested");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks and, if necessary, request a given permission.
        /// </summary>
        /// <typeparam name="T">The desired type of the permission.</typeparam>
        /// <returns>The status of the permission.</returns>
        public static async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>()
            where T : Permissions.BasePermission, new()
        {
            PermissionStatus status = await Permissions.CheckStatusAsync<T>();

            if (status != PermissionStatus.Granted)
            {
                // The explanation is shown only on Android; on other platforms the system request
                // runs directly.
                bool rationale = Device.RuntimePlatform == Device.Android;

                if (rationale)
                {
                    rationale = await ShouldShowRationaleAsync<T>();
                }

                if (rationale)
                {
                    // The dialog service is resolved from the Prism container because this static
                    // class has no constructor injection.
                    IPageDialogService dialog = (IPageDialogService)Prism.PrismApplicationBase.Current.Container.Resolve(typeof(IPageDialogService));

                    // Only the camera permission has an explanation text; other permission types
                    // get the system request without an alert.
                    if (dialog != null && typeof(T) == typeof(Permissions.Camera))
                    {
                        await dialog.DisplayAlertAsync("Camera", Localization.CAMERA_PERMISSIONS_ERROR, "OK");
                    }
                }

                // The request runs after any explanation alert has been closed, because that alert
                // is awaited.
                status = await Permissions.RequestAsync<T>();
            }

            return status;
        }
    }
}
