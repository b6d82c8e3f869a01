namespace SignLexicon.Models
{
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a data transfer object that encapsulates
    /// the retrieved endpoints for the JSON resources.
    /// </summary>
    public class DataEndpoints
    {
        /// <summary>
        /// Gets the videos endpoint.
        /// </summary>
        /// <value>
        /// The videos endpoint.
        /// </value>
        public string VideosEndpoint { get; }

        /// <summary>
        /// Gets the dialogues endpoint.
        /// </summary>
        /// <value>
        /// The dialogues endpoint.
        /// </value>
        public string DialoguesEndpoint { get; }

        /// <summary>
        /// Gets the didactic units endpoint.
        /// </summary>
        /// <value>
        /// The didactic units endpoint.
        /// </value>
        public string DidacticUnitsEndpoint { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataEndpoints"/> class.
        /// </summary>
        /// <param name="videos">The videos endpoint.</param>
        /// <param name="dialogues">The dialogues endpoint.</param>
        /// <param name="didacticUnits">The didactic units endpoint.</param>
        [JsonConstructor]
        public DataEndpoints(string videos, string dialogues, string didacticUnits)
        {
            // Newtonsoft.Json matches the constructor parameter names videos, dialogues and
            // didacticUnits to the JSON keys; renaming them breaks deserialization.
            VideosEndpoint = videos;
            DialoguesEndpoint = dialogues;
            DidacticUnitsEndpoint = didacticUnits;
        }
    }
}
