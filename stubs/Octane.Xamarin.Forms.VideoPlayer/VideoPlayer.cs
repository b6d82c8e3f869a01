// Stands in for the Octane video player (a renderer-backed view) and does only what the app calls.
using System;
using System.Diagnostics;
using Octane.Xamarin.Forms.VideoPlayer.Constants;
using Octane.Xamarin.Forms.VideoPlayer.Events;
using Xamarin.Forms;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    /// <summary>
    /// A view that plays a clip. Nothing is drawn: it keeps the player's state and clock, and
    /// reports state changes as a renderer would.
    /// </summary>
    public class VideoPlayer : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer), default(VideoSource), propertyChanged: (b, o, n) => ((VideoPlayer)b).Load(n as FileVideoSource));
        public static readonly BindableProperty FillModeProperty = BindableProperty.Create(nameof(FillMode), typeof(FillMode), typeof(VideoPlayer), FillMode.ResizeAspect);
        public static readonly BindableProperty DisplayControlsProperty = BindableProperty.Create(nameof(DisplayControls), typeof(bool), typeof(VideoPlayer), true);

        // The position is the one at the last play, pause or seek plus the clock's time since.
        private readonly object _lock = new object();
        private readonly Stopwatch _clock = new Stopwatch();
        private TimeSpan _position;
        private int _loadCount;
        private bool _isTicking;

        public event EventHandler<VideoPlayerStateChangedEventArgs> PlayerStateChanged;

        public VideoSource Source { get => (VideoSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        public FillMode FillMode { get => (FillMode)GetValue(FillModeProperty); set => SetValue(FillModeProperty, value); }

        public bool DisplayControls { get => (bool)GetValue(DisplayControlsProperty); set => SetValue(DisplayControlsProperty, value); }

        public PlayerState State { get; private set; }

        /// <summary>
        /// Gets the clip's length; zero until it is prepared.
        /// </summary>
        public TimeSpan Duration { get; private set; }

        public TimeSpan CurrentTime
        {
            get
            {
                lock (_lock)
                {
                    var time = _position + _clock.Elapsed;
                    return time < Duration ? time : Duration;
                }
            }
        }

        public void Play()
        {
            if (State != PlayerState.Prepared && State != PlayerState.Paused && State != PlayerState.Completed)
                return;

            MoveTo(CurrentTime, true);

            if (!_isTicking)
                Device.StartTimer(TimeSpan.FromMilliseconds(100), OnTick);

            _isTicking = true;
            SetState(PlayerState.Playing);
        }

        /// <summary>
        /// Stops the clock where it is; after the end, the position stays at the end.
        /// </summary>
        public void Pause()
        {
            if (State != PlayerState.Prepared && State != PlayerState.Playing && State != PlayerState.Completed)
                return;

            MoveTo(CurrentTime, false);
            SetState(PlayerState.Paused);
        }

        /// <summary>
        /// Moves the position by the given seconds, within the clip, and keeps the state.
        /// </summary>
        public void Seek(int seconds)
        {
            if (State >= PlayerState.Prepared && State != PlayerState.Error)
                MoveTo(CurrentTime + TimeSpan.FromSeconds(seconds), State == PlayerState.Playing);
        }

        private void MoveTo(TimeSpan time, bool isRunning)
        {
            lock (_lock)
            {
                _position = time < TimeSpan.Zero ? TimeSpan.Zero : time > Duration ? Duration : time;

                if (isRunning)
                    _clock.Restart();
                else
                    _clock.Reset();
            }
        }

        /// <summary>
        /// Reports Initialized at once, reads the clip's length, then reports Prepared (or Error)
        /// later on the main thread. A result for a source since replaced is dropped.
        /// </summary>
        private void Load(FileVideoSource source)
        {
            var load = ++_loadCount;
            State = PlayerState.Idle;
            Duration = TimeSpan.Zero;
            MoveTo(TimeSpan.Zero, false);

            if (source is null)
                return;

            SetState(PlayerState.Initialized);

            TimeSpan? duration;

            try
            {
                duration = Mp4Header.ReadDuration(source.File);
            }
            catch (Exception)
            {
                duration = null;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                if (load != _loadCount)
                    return;

                Duration = duration ?? TimeSpan.Zero;
                SetState(duration.HasValue ? PlayerState.Prepared : PlayerState.Error);
            });
        }

        /// <summary>
        /// Runs while playing and completes the clip once its end is reached.
        /// </summary>
        private bool OnTick()
        {
            if (State == PlayerState.Playing && CurrentTime < Duration)
                return true;

            _isTicking = false;

            if (State == PlayerState.Playing)
            {
                MoveTo(Duration, false);
                SetState(PlayerState.Completed);
            }

            return false;
        }

        private void SetState(PlayerState state)
        {
            State = state;
            PlayerStateChanged?.Invoke(this, new VideoPlayerStateChangedEventArgs(state, Duration));
        }
    }
}
