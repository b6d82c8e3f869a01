namespace SignLexicon.Models.Utilities
{
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the data utility transfer object that encapsulates a video or group name.
    /// </summary>
    public class Name
    {
        /// <summary>
        /// Gets or sets the italian version.
        /// </summary>
        /// <value>
        /// The italian version.
        /// </value>
        [JsonProperty("it")]
        public string It { get; set; }

        /// <summary>
        /// Gets or sets the english version.
        /// </summary>
        /// <value>
        /// The english version.
        /// </value>
        [JsonProperty("en")]
        public string En { get; set; }
    }
}
