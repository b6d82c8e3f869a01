namespace SignLexicon.Utilities
{
    using System.Globalization;

    /// <summary>
    /// Represents a class useful to handle the current culture of the application.
    /// </summary>
    public static class CultureHelper
    {
        /// <summary>
        /// Gets or sets the current status of the culture.
        /// </summary>
        /// <value>
        /// A string with the two-letter ISO implementation of the current
        /// status of the culture.
        /// </value>
        public static string CurrentLanguage
        {
            // Prefers the app-wide default UI culture when one has been set; otherwise falls back
            // to the current thread's UI culture. Example: "it-IT" yields "it".
            get => CultureInfo.DefaultThreadCurrentUICulture != null
                    ? CultureInfo.DefaultThreadCurrentUICulture.TwoLetterISOLanguageName
                    : CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            set
            {
                // The false argument ignores user overrides of culture settings; an unknown
                // culture name throws CultureNotFoundException.
                var culture = new CultureInfo(value, false);
                // Setting both the default and the current culture makes threads created later
                // pick up the same language too.
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                CultureInfo.CurrentUICulture = culture;
            }
        }
    }
}
