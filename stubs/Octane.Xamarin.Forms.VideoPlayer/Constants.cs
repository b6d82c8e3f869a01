// Stands in for the Octane video player (a renderer-backed view) and does only what the app calls.
namespace Octane.Xamarin.Forms.VideoPlayer.Constants
{
    /// <summary>
    /// The states a player goes through.
    /// </summary>
    public enum PlayerState { Idle, Initialized, Prepared, Playing, Paused, Completed, Error }

    /// <summary>
    /// How the picture fills the view.
    /// </summary>
    public enum FillMode { Resize, ResizeAspect, ResizeAspectFill }
}
