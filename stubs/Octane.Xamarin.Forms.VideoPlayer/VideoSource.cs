// Stands in for the Octane video player (a renderer-backed view) and does only what the app calls.
namespace Octane.Xamarin.Forms.VideoPlayer
{
    /// <summary>
    /// Where a player takes its clip from.
    /// </summary>
    public abstract class VideoSource
    {
        /// <summary>
        /// Gets a source for a local file; null when no path is given.
        /// </summary>
        public static VideoSource FromFile(string file) =>
            string.IsNullOrEmpty(file) ? null : new FileVideoSource { File = file };
    }

    /// <summary>
    /// A clip stored in a local file.
    /// </summary>
    public sealed class FileVideoSource : VideoSource
    {
        public string File { get; internal set; }
    }
}
