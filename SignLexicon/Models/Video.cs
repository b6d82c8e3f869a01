namespace SignLexicon.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using SignLexicon.Models.Utilities;
    using SignLexicon.Utilities;

    /// <summary>
    /// Represents a video.
    /// </summary>
    public class Video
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
        /// Gets or sets the LIS system video path.
        /// </summary>
        /// <value>
        /// The LIS system video path.
        /// </value>
        [JsonProperty("LISPath")]
        public string LISPath { get; set; }

        /// <summary>
        /// Gets or sets the ASL system video path.
        /// </summary>
        /// <value>
        /// The ASL system video path.
        /// </value>
        [JsonProperty("ASLPath")]
        public string ASLPath { get; set; }

        /// <summary>
        /// Gets or sets the tags.
        /// </summary>
        /// <value>
        /// The tags.
        /// </value>
        [JsonProperty("Tags")]
        public Tags Tags { get; set; }

        /// <summary>
        /// Gets or sets the related videos.
        /// </summary>
        /// <value>
        /// The related videos.
        /// </value>
        [JsonProperty("RelatedVideos")]
        public List<string> RelatedVideos { get; set; }

        /// <summary>
        /// Gets the current name depending on the current culture of the application.
        /// </summary>
        /// <value>
        /// The name of the video based on the current culture of the application.
        /// </value>
        public string CurrentName => Name == null ? null : (CultureHelper.CurrentLanguage == "it" ? Name.It : Name.En);

        /// <summary>
        /// Gets the current tags depending on the current culture of the application.
        /// </summary>
        /// <value>
        /// The tags of the video based on the current culture of the application.
        /// </value>
        public List<string> CurrentTags => Tags == null ? null : (CultureHelper.CurrentLanguage == "it" ? Tags.It : Tags.En);
    }
}
