/*
 * Wraps a video player in a frame with a play button, a slider and a box whose width tracks
 * playback, and can mirror play, pause and seek onto a paired container. Player state changes
 * decide whether input is accepted and set the slider's range. Once the player is prepared, a
 * half-second timer pushes its time into PlayerPosition, and the change handler for that property
 * seeks only when the bound value and the player differ by a whole second or more. Play, Pause and
 * Seek do nothing while the player is Initialized or in Error.
 */
using System;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Octane.Xamarin.Forms.VideoPlayer.Constants;
using Octane.Xamarin.Forms.VideoPlayer.Events;
using SignLexicon.Models.Wrappers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Timer = System.Timers.Timer;

namespace SignLexicon.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoContainer : Frame
    {
        public static readonly BindableProperty IsPlayingProperty = BindableProperty.Create(nameof(IsPlaying), typeof(bool), typeof(VideoContainer), default(bool), BindingMode.TwoWay);
        public static readonly BindableProperty VideoWrapperProperty = BindableProperty.Create(nameof(VideoWrapper), typeof(VideoWrapper), typeof(VideoContainer), default(VideoWrapper), BindingMode.TwoWay);
        /// <summary>
        /// Its change handler turns a new value into a relative seek, so a view model or a paired
        /// container can move this player by setting the property.
        /// </summary>
        public static readonly BindableProperty PlayerPositionProperty = BindableProperty.Create(nameof(PlayerPosition), typeof(TimeSpan), typeof(VideoContainer), default(TimeSpan), BindingMode.TwoWay, propertyChanged: OnPlayerPositionPropertyChanged);
        public static readonly BindableProperty IsSyncroProperty = BindableProperty.Create(nameof(IsSyncro), typeof(bool), typeof(VideoContainer), default(bool), BindingMode.TwoWay, propertyChanged: OnIsSyncroPropertyChanged);
        public static readonly BindableProperty SyncroVideoProperty = BindableProperty.Create(nameof(SyncroVideo), typeof(VideoContainer), typeof(VideoContainer), default(VideoContainer), BindingMode.TwoWay);
        public static readonly BindableProperty FullScreenCommandProperty = BindableProperty.Create(nameof(FullScreenCommand), typeof(ICommand), typeof(VideoContainer), default(ICommand), BindingMode.TwoWay);

        private readonly Timer _timer;
        /// <summary>
        /// Zero until the first width change, which makes the first layout skip the rescale and
        /// avoids dividing by zero.
        /// </summary>
        private double _oldWidth;
        /// <summary>
        /// Stays null until FollowPage finds an enclosing page; once set, later Prepared events do
        /// not hook the page events a second time.
        /// </summary>
        private Page _page;

        public bool AutoPlay { get; set; }

        public bool IsPlaying
        {
            get => (bool)GetValue(IsPlayingProperty);
            private set => SetValue(IsPlayingProperty, value);
        }

        public VideoWrapper VideoWrapper
        {
            get => (VideoWrapper)GetValue(VideoWrapperProperty);
            set => SetValue(VideoWrapperProperty, value);
        }

        public TimeSpan PlayerPosition
        {
            get => (TimeSpan)GetValue(PlayerPositionProperty);
            set => SetValue(PlayerPositionProperty, value);
        }

        static void OnPlayerPositionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VideoContainer videoContainer && newValue is TimeSpan newTime)
            {
                // The gap is truncated toward zero, so only whole seconds move the player: a new
                // value of 12.0 s with the player at 10.4 s gives 1 and a seek one second forward,
                // while 10.9 s gives 0 and no seek.
                var seconds = (int)(newTime.TotalSeconds - videoContainer.videoPlayer.CurrentTime.TotalSeconds);

                if (seconds != 0)
                {
                    videoContainer.Seek(seconds);

                    // The partner copies the offset only when both are paused, so scrubbing while
                    // stopped keeps them aligned; during playback the play button sets the
                    // partner's position instead.
                    if (videoContainer.IsSyncro && videoContainer.SyncroVideo is not null && !videoContainer.IsPlaying && !videoContainer.SyncroVideo.IsPlaying)
                        videoContainer.SyncroVideo.Seek(seconds);
                }
            }
        }

        public bool IsSyncro
        {
            get => (bool)GetValue(IsSyncroProperty);
            set => SetValue(IsSyncroProperty, value);
        }

        static void OnIsSyncroPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VideoContainer videoContainer)
            {
                videoContainer.Pause();
                // Rewinds by seeking back by the slider maximum, which holds the duration in
                // seconds once the player is prepared.
                videoContainer.Seek((int)-videoContainer.slider.Maximum);
            }
        }

        public VideoContainer SyncroVideo
        {
            get => (VideoContainer)GetValue(SyncroVideoProperty);
            set => SetValue(SyncroVideoProperty, value);
        }

        public ICommand FullScreenCommand
        {
            get => (ICommand)GetValue(FullScreenCommandProperty);
            set => SetValue(FullScreenCommandProperty, value);
        }

        public VideoContainer()
        {
            InitializeComponent();

            SetBinding(FullScreenCommandProperty, new Binding("FullScreenCommand", BindingMode.TwoWay, source: BindingContext));
            SetBinding(IsSyncroProperty, new Binding("IsSyncroMode", BindingMode.TwoWay, source: BindingContext));

            // Not started here; it starts when the player is prepared and again whenever the page
            // reappears.
            _timer = new Timer()
            {
                Interval = 500,
            };

            _timer.Elapsed += (s, e) =>
            {
                // This timer raises its event every 500 ms on a thread-pool thread, so the
                // player's current time is pushed on the main thread. It drives the slider binding
                // and the progress bar. The gap computed in the change handler is then usually 0.
                Device.BeginInvokeOnMainThread(() => PlayerPosition = videoPlayer.CurrentTime);
            };
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case "Width":
                    // Scales the progress box with the frame so it keeps the same fraction: a box
                    // of 60 at width 300 becomes 60 × 400 / 300 = 80 when the width grows to 400.
                    if (_oldWidth > 0)
                        boxView.WidthRequest = boxView.WidthRequest * Width / _oldWidth;

                    _oldWidth = Width;
                    break;
            }
        }

        public void Play()
        {
            // Calls made before the player is prepared or after an error are dropped silently.
            if (!CanExecuteAction())
                return;

            IsPlaying = true;
            videoPlayer.Play();
        }

        public void Pause()
        {
            if (!CanExecuteAction())
                return;

            IsPlaying = false;
            videoPlayer.Pause();
        }

        public void Seek(int seconds)
        {
            if (!CanExecuteAction())
                return;

            // The flag is read first because Pause clears it; playback resumes after the seek only
            // if it was running before.
            var isPlaying = IsPlaying;

            if (isPlaying)
                Pause();

            videoPlayer.Seek(seconds);

            if (isPlaying)
                Play();
        }

        /// <summary>
        /// The timer stops while the page holding the panel is covered or closed, and starts again
        /// when the page shows, so a closed page lets the panel and its player go.
        /// </summary>
        private void FollowPage()
        {
            if (_page is not null)
                return;

            Element element = Parent;
            // Walks up the parents to the nearest Page; if the control is not yet attached to one,
            // _page stays null and the next Prepared event tries again.
            while (element is not null and not Page)
                element = element.Parent;

            if (element is Page page)
            {
                _page = page;
                page.Disappearing += (s, e) => _timer.Stop();
                page.Appearing += (s, e) => _timer.Start();
            }
        }

        private bool CanExecuteAction() => videoPlayer.State != PlayerState.Initialized &&
            videoPlayer.State != PlayerState.Error;

        void VideoPlayer_PlayerStateChanged(object sender, VideoPlayerStateChangedEventArgs e)
        {
            switch (e.CurrentState)
            {
                case PlayerState.Prepared:
                    // Taps are accepted again, and the slider range becomes the clip length in
                    // seconds.
                    root.InputTransparent = false;
                    slider.Maximum = e.Duration.TotalSeconds;

                    _timer.Start();
                    FollowPage();

                    if (AutoPlay)
                        Play();
                    else
                    {
                        // Without autoplay the player is started and paused straight away, leaving
                        // it prepared and paused with IsPlaying false.
                        Play();
                        Pause();
                    }

                    break;

                case PlayerState.Completed:
                    // At the end the slider and progress box are cleared, and the player is paused
                    // and sent back to the start.
                    slider.Value = 0;
                    boxView.WidthRequest = 0;
                    Pause();
                    Seek((int)-slider.Maximum);
                    break;

                case PlayerState.Initialized:
                    slider.Value = 0;
                    // A maximum of 1 rather than 0 keeps the division in Slider_ValueChanged from
                    // dividing by zero.
                    slider.Maximum = 1;

                    break;

                case PlayerState.Error:
                    // Makes the root ignore input, so the controls cannot be tapped while the
                    // player is in error.
                    root.InputTransparent = true;
                    break;
            }
        }

        private void PlayButton_Tapped(object sender, EventArgs e)
        {
            if (!IsPlaying)
            {
                // A finished clip is rewound first so that the play button restarts it from the
                // beginning.
                if (videoPlayer.State == PlayerState.Completed)
                    Seek((int)-slider.Maximum);

                Play();

                if (IsSyncro && SyncroVideo is not null)
                {
                    // Setting the partner's position runs its change handler, which seeks it by
                    // the gap to this player's time before it starts.
                    SyncroVideo.PlayerPosition = videoPlayer.CurrentTime;
                    SyncroVideo.Play();
                }
            }
            else
            {
                Pause();

                if (IsSyncro)
                    SyncroVideo?.Pause();
            }
        }

        private void FullScreenButton_Tapped(object sender, EventArgs e)
        {
            // Both players are paused before the command runs; the partner is paused even when
            // sync mode is off.
            if (IsPlaying)
            {
                Pause();
                SyncroVideo?.Pause();
            }

            FullScreenCommand?.Execute(VideoWrapper);
        }

        private void Slider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The box width is the played fraction of the frame: a value of 15 with a maximum of
            // 60 at width 400 gives 100.
            boxView.WidthRequest = e.NewValue / slider.Maximum * Width;
        }
    }
}
