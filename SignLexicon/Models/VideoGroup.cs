namespace SignLexicon.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using SignLexicon.Models.Utilities;
    using SignLexicon.Utilities;

    /// <summary>
    /// Represents a video group.
    /// </summary>
    public class VideoGroup
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [JsonProperty("Id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [JsonProperty("Name")]
        public Name Name { get; set; }

        /// <summary>
        /// Gets or sets the LIS videos.
        /// </summary>
        /// <value>
        /// The LIS videos.
        /// </value>
        [JsonProperty("LISVideos")]
        public List<string> LISVideos { get; set; }

        /// <summary>
        /// Gets the current name.
        /// </summary>
        /// <value>
        /// The name of the video group based on the current culture of the application.
        /// </value>
        public string CurrentName => Name == null ? null : (CultureHelper.CurrentLanguage == "it" ? Name.It : Name.En);
    }
}
