// Stands in for the Android device's platform under Xamarin.Forms: one main thread that runs
// what is queued for it, its timers, and the sizes a renderer would measure. Nothing is drawn.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SignLexicon.Host
{
    /// <summary>
    /// The main thread's queue; await continuations come back to it, as on the device.
    /// </summary>
    public sealed class MainThread : SynchronizationContext
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        private readonly AutoResetEvent _queued = new AutoResetEvent(false);

        public Thread Thread { get; } = Thread.CurrentThread;

        public void Enqueue(Action action)
        {
            _queue.Enqueue(action);
            _queued.Set();
        }

        public override void Post(SendOrPostCallback callback, object state) => Enqueue(() => callback(state));

        public override void Send(SendOrPostCallback callback, object state) => throw new NotSupportedException();

        /// <summary>
        /// Runs what is queued, then waits a little for more.
        /// </summary>
        public void RunPending(int waitMilliseconds)
        {
            while (_queue.TryDequeue(out Action action))
            {
                action();
            }

            _queued.WaitOne(waitMilliseconds);
        }
    }

    public sealed class DevicePlatform : IPlatformServices
    {
        private static DevicePlatform _instance;

        public static MainThread MainThread { get; private set; }

        /// <summary>
        /// Makes the calling thread the main thread, and sets up Xamarin.Forms once per process.
        /// </summary>
        public static void Start()
        {
            MainThread = new MainThread();
            SynchronizationContext.SetSynchronizationContext(MainThread);

            if (_instance is null)
            {
                Device.PlatformServices = _instance = new DevicePlatform();
                Device.Info = new PhoneInfo();
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            }
        }

        public bool IsInvokeRequired => Thread.CurrentThread != MainThread.Thread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always light here, while the Android platform reports the theme the system is set to.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainThread.Enqueue(action);

        public Ticker CreateTicker() => new PhoneTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) =>
            string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

        /// <summary>
        /// Fixed sizes here, unlike Android, where named sizes follow the device's text size
        /// setting.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size == NamedSize.Large ? 22 : size == NamedSize.Small || size == NamedSize.Micro ? 12 : 14;

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// Throws here, while the Android platform fetches the stream over the network.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Does nothing here, while Android opens the address in another app.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
        }

        public void QuitApplication()
        {
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            MainThread mainThread = MainThread;
            Timer timer = null;
            timer = new Timer(_ => mainThread.Enqueue(() =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }), null, interval, interval);
        }

        /// <summary>
        /// What a renderer would measure: a line of text, or the size the view asks for.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? (view as Entry)?.Placeholder;
            // A guess in place of native measuring: text is 8 wide per character plus 10, and 24
            // high, so a Button reading Scan gets 42 by 24 unless it requests a size.
            double width = view.WidthRequest >= 0 ? view.WidthRequest : text is null ? 40 : 8 * text.Length + 10;
            double height = view.HeightRequest >= 0 ? view.HeightRequest : text is null ? 40 : 24;
            return new SizeRequest(new Size(Math.Min(width, widthConstraint), Math.Min(height, heightConstraint)));
        }

        private sealed class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => Phone.ScreenSize;

            public override Size ScaledScreenSize => Phone.ScreenSize;

            /// <summary>
            /// No density scaling here, unlike a device, so scaled and pixel screen sizes are the
            /// same.
            /// </summary>
            public override double ScalingFactor => 1;
        }

        private sealed class PhoneTicker : Ticker
        {
            private Timer _timer;

            protected override void EnableTimer()
            {
                MainThread mainThread = MainThread;
                _timer = new Timer(_ => mainThread.Enqueue(() => SendSignals(-1)), null, 16, 16);
            }

            protected override void DisableTimer() => _timer?.Dispose();
        }

        private sealed class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
