// Stands in for the Octane video player (a renderer-backed view) and does only what the app calls.
using System;
using Octane.Xamarin.Forms.VideoPlayer.Constants;

namespace Octane.Xamarin.Forms.VideoPlayer.Events
{
    /// <summary>
    /// Tells the state a player has moved to, and the clip's length (zero until prepared).
    /// </summary>
    public class VideoPlayerStateChangedEventArgs : EventArgs
    {
        public PlayerState CurrentState { get; }

        public TimeSpan Duration { get; }

        public VideoPlayerStateChangedEventArgs(PlayerState currentState, TimeSpan duration)
        {
            CurrentState = currentState;
            Duration = duration;
        }
    }
}
