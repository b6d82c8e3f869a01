namespace SignLexicon.Models.Wrappers
{
    /// <summary>
    /// Represents a wrapper for a video object.
    /// </summary>
    public class VideoWrapper
    {
        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>
        /// The video path.
        /// </value>
        public string Video { get; }

        /// <summary>
        /// Gets the root.
        /// </summary>
        /// <value>
        /// The word root.
        /// </value>
        public string Root { get; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The video title.
        /// </value>
        public string Title { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoWrapper"/> class.
        /// </summary>
        /// <param name="video">The video path.</param>
        /// <param name="root">The word root.</param>
        /// <param name="title">The video title.</param>
        public VideoWrapper(string video, string root, string title)
        {
            // All three values are stored as given and never change afterwards, so a wrapper can
            // be passed between pages as a navigation parameter.
            Video = video;
            Root = root;
            Title = title;
        }
    }
}
