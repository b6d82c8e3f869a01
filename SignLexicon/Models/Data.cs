namespace SignLexicon.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a data transfer object.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Gets the videos.
        /// </summary>
        /// <value>
        /// The collection of videos.
        /// </value>
        public List<Video> Videos { get; }

        /// <summary>
        /// Gets the didactic units.
        /// </summary>
        /// <value>
        /// The collection of didactic units.
        /// </value>
        public List<VideoGroup> DidacticUnits { get; }

        /// <summary>
        /// Gets the dialogues.
        /// </summary>
        /// <value>
        /// The collection of dialogues.
        /// </value>
        public List<VideoGroup> Dialogues { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Data"/> class.
        /// </summary>
        /// <param name="videos">The videos.</param>
        /// <param name="didacticUnits">The didactic units.</param>
        /// <param name="dialogues">The dialogues.</param>
        public Data(List<Video> videos, List<VideoGroup> didacticUnits, List<VideoGroup> dialogues)
        {
            // The lists are stored as given, with no copy and no null check, so the caller still
            // shares them.
            Videos = videos;
            DidacticUnits = didacticUnits;
            Dialogues = dialogues;
        }
    }
}
