namespace SignLexicon.Models.Wrappers
{
    /// <summary>
    /// Represents a wrapper for the loaded videos LIS and ASL from a Video model object.
    /// </summary>
    public class VideosWrapper
    {
        /// <summary>
        /// Gets the LIS wrapper.
        /// </summary>
        /// <value>
        /// The LIS wrapper.
        /// </value>
        public VideoWrapper LISWrapper { get; }

        /// <summary>
        /// Gets the ASL wrapper.
        /// </summary>
        /// <value>
        /// The ASL wrapper.
        /// </value>
        public VideoWrapper ASLWrapper { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VideosWrapper"/> class.
        /// </summary>
        /// <param name="lisWrapper">The LIS wrapper.</param>
        /// <param name="aslWrapper">The ASL wrapper.</param>
        public VideosWrapper(VideoWrapper lisWrapper, VideoWrapper aslWrapper)
        {
            // Either wrapper may be null; the constructor stores what it is given.
            LISWrapper = lisWrapper;
            ASLWrapper = aslWrapper;
        }
    }
}
