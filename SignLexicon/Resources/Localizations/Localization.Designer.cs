namespace SignLexicon.Resources.Localizations
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    internal class Localization
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Localization()
        {
        }

        /// <summary>
        /// Gets the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SignLexicon.Resources.Localizations.Localization", typeof(Localization).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Gets or sets the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static string ALPHANUMERIC_CODE => ResourceManager.GetString("ALPHANUMERIC_CODE", resourceCulture);

        internal static string APP_NAME => ResourceManager.GetString("APP_NAME", resourceCulture);

        internal static string BOOK_CODE => ResourceManager.GetString("BOOK_CODE", resourceCulture);

        internal static string BOOK_POSSESSION => ResourceManager.GetString("BOOK_POSSESSION", resourceCulture);

        internal static string CAMERA_PERMISSIONS_ERROR => ResourceManager.GetString("CAMERA_PERMISSIONS_ERROR", resourceCulture);

        internal static string CONTACS => ResourceManager.GetString("CONTACS", resourceCulture);

        internal static string DIALOGUES => ResourceManager.GetString("DIALOGUES", resourceCulture);

        internal static string DIDACTIC_UNITS => ResourceManager.GetString("DIDACTIC_UNITS", resourceCulture);

        internal static string ERROR => ResourceManager.GetString("ERROR", resourceCulture);

        internal static string GENERIC_ERROR => ResourceManager.GetString("GENERIC_ERROR", resourceCulture);

        internal static string GLOSSARY => ResourceManager.GetString("GLOSSARY", resourceCulture);

        internal static string INSERT_CODE => ResourceManager.GetString("INSERT_CODE", resourceCulture);

        internal static string INTERNET_ERROR => ResourceManager.GetString("INTERNET_ERROR", resourceCulture);

        internal static string LANGUAGE => ResourceManager.GetString("LANGUAGE", resourceCulture);

        internal static string NO => ResourceManager.GetString("NO", resourceCulture);

        internal static string PLAY_SYNCRO => ResourceManager.GetString("PLAY_SYNCRO", resourceCulture);

        internal static string RELATED_VIDEOS => ResourceManager.GetString("RELATED_VIDEOS", resourceCulture);

        internal static string SCAN => ResourceManager.GetString("SCAN", resourceCulture);

        internal static string SCAN_BOTTOM_TEXT => ResourceManager.GetString("SCAN_BOTTOM_TEXT", resourceCulture);

        internal static string SCAN_CODE => ResourceManager.GetString("SCAN_CODE", resourceCulture);

        internal static string SCAN_TOP_TEXT => ResourceManager.GetString("SCAN_TOP_TEXT", resourceCulture);

        internal static string SEARCH => ResourceManager.GetString("SEARCH", resourceCulture);

        internal static string SEARCH_SIGN => ResourceManager.GetString("SEARCH_SIGN", resourceCulture);

        internal static string SERVER_ERROR => ResourceManager.GetString("SERVER_ERROR", resourceCulture);

        internal static string START => ResourceManager.GetString("START", resourceCulture);

        internal static string THE_BOOK => ResourceManager.GetString("THE_BOOK", resourceCulture);

        internal static string THE_PROJECT => ResourceManager.GetString("THE_PROJECT", resourceCulture);

        internal static string TRY_AGAIN => ResourceManager.GetString("TRY_AGAIN", resourceCulture);

        internal static string WELCOME => ResourceManager.GetString("WELCOME", resourceCulture);

        internal static string WELCOME_TEXT => ResourceManager.GetString("WELCOME_TEXT", resourceCulture);

        internal static string YES => ResourceManager.GetString("YES", resourceCulture);
    }
}
