namespace SignLexicon.Models.Utilities
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the data utility transfer object that encapsulates a video's tags.
    /// </summary>
    public class Tags
    {
        /// <summary>
        /// Gets or sets the italian version.
        /// </summary>
        /// <value>
        /// The italian version list.
        /// </value>
        [JsonProperty("it")]
        public List<string> It { get; set; }

        /// <summary>
        /// Gets or sets the english version.
        /// </summary>
        /// <value>
        /// The english version list.
        /// </value>
        [JsonProperty("en")]
        public List<string> En { get; set; }
    }
}
