/*
 * Each test opens one video by searching its full name and tapping it, then checks the page that
 * shows its LIS and ASL clips side by side. Players returns them in screen order, LIS first. One
 * test runs its own StubServer, so it can stop and restart it to check downloaded clips and
 * retries. Other tests resize the players with the layout buttons, check playback alone and in
 * sync, and open full screen.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Octane.Xamarin.Forms.VideoPlayer;
using Octane.Xamarin.Forms.VideoPlayer.Constants;
using SignLexicon.Controls;
using SignLexicon.Host;
using Xunit;

namespace SignLexicon.Tests
{
    public class VideosPageTests
    {
        private static Phone OpenVideo(string name, string endpoints = null)
        {
            var phone = StubServer.StartPhone(endpoints);
            phone.Tap("START");
            phone.Tap("Search");
            phone.Type(name);
            phone.Tap(name);
            return phone;
        }

        /// <summary>
        /// Index 0 is the LIS player and 1 is the ASL one.
        /// </summary>
        private static VideoPlayer[] Players(Phone phone) => phone.Visible<VideoPlayer>().ToArray();

        [Fact]
        public void ChosenVideo_ShowsBothClipsFromTheDevice_AndAFailedFetchRetries()
        {
            int port = StubServer.FreePort();
            // This test uses a private server on a known port, so it can stop it and later start
            // it again on the same port.
            var server = new StubServer(port);
            var phone = OpenVideo("Dog", server.Endpoints);
            Assert.Contains("  video cane_lis.mp4 Paused 0.0/5.0s", phone.Screen);
            Assert.Contains("  Dog - LIS\n", phone.Screen);
            Assert.Contains("  video cane_asl.mp4 Paused 0.0/3.0s", phone.Screen);
            Assert.Contains("  Dog - ASL\n", phone.Screen);
            // The sources are files that exist on disk, so both clips were downloaded before they
            // play.
            Assert.All(Players(phone), p => Assert.True(File.Exists(((FileVideoSource)p.Source).File)));

            // With the server gone, the clips already on the device still play; others fail.
            server.Dispose();
            phone.Tap("arrow");
            phone.Tap("Dog");
            Assert.Contains("Dog - ASL", phone.Screen);

            phone.Tap("arrow");
            phone.Tap("Glossary");
            phone.Tap("C");
            phone.Tap("Cat");
            // Cat was never downloaded, so without the server its clip fails and a retry button is
            // shown.
            Assert.Contains("  Check your internet connection.\n  [Try again]\n", phone.Screen);

            using (new StubServer(port))
            {
                // With the server back on the same port, the retry loads the clip and removes the
                // button.
                phone.Tap("Try again");
                Assert.DoesNotContain("Try again", phone.Screen);
                Assert.Contains("  video gatto_lis.mp4 Paused 0.0/4.0s", phone.Screen);
            }
        }

        [Fact]
        public void LayoutButtons_ResizeThePlayers()
        {
            var phone = OpenVideo("House");
            var layout = phone.Visible<VideosLayout>().Single();
            var containers = phone.Visible<VideoContainer>().ToArray();

            // Each button sets the two widths as fractions of the layout. The height is width
            // times 0.5625, which is 9/16. For example, on a 400-wide layout dx makes the left
            // player 116 by 65.25 and the right one 276 wide, ending at 400.
            foreach (var (button, left, right) in new[] { ("cx", 0.49, 0.49), ("dx", 0.29, 0.69), ("sx", 0.69, 0.29) })
            {
                phone.Tap(button);
                Assert.Equal(0, containers[0].X);
                Assert.Equal(left * layout.Width, containers[0].Width, tolerance: 1);
                Assert.Equal(left * 0.5625 * layout.Width, containers[0].Height, tolerance: 1);
                Assert.Equal(layout.Width, containers[1].X + containers[1].Width, tolerance: 1);
                Assert.Equal(right * layout.Width, containers[1].Width, tolerance: 1);
            }
        }

        [Fact]
        public void Player_PlaysPausesSeeksAndRewinds_AloneAndInSync()
        {
            var phone = OpenVideo("Hello");
            var (lis, asl) = (Players(phone)[0], Players(phone)[1]);
            var positionThreads = new ConcurrentBag<Thread>();
            // Records the thread of every position update, to check later where they are raised.
            phone.Visible<VideoContainer>().First().PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(VideoContainer.PlayerPosition)) positionThreads.Add(Thread.CurrentThread);
            };

            phone.Tap("play");
            phone.Wait(TimeSpan.FromSeconds(0.5));
            phone.Tap("pause");
            double paused = lis.CurrentTime.TotalSeconds;
            Assert.InRange(paused, 0.4, 1.0);
            // Play with sync off moves only the LIS clip, and ASL stays paused.
            Assert.Equal(PlayerState.Paused, asl.State);
            Assert.NotEmpty(positionThreads);
            // Every position change is raised on the main thread.
            Assert.All(positionThreads, t => Assert.Same(DevicePlatform.MainThread.Thread, t));

            phone.Wait(TimeSpan.FromSeconds(0.3));
            // The position does not advance while paused.
            Assert.Equal(paused, lis.CurrentTime.TotalSeconds);

            // The slider seeks by whole seconds.
            phone.Slide(paused + 1.2);
            // For example, paused at 0.6 and slid to 1.8, the clip lands at 1.6.
            Assert.Equal(paused + 1, lis.CurrentTime.TotalSeconds, 2);

            // Sync mode rewinds both, then plays and pauses them in step.
            phone.Tap("Play in sync");
            Assert.Equal(TimeSpan.Zero, lis.CurrentTime);
            phone.Tap("play");
            Assert.Equal(PlayerState.Playing, asl.State);
            phone.Tap("pause");
            Assert.Equal(PlayerState.Paused, asl.State);
            // In sync both clips stop at the same time, to within one decimal place.
            Assert.Equal(lis.CurrentTime.TotalSeconds, asl.CurrentTime.TotalSeconds, 1);

            // At the end, each rewinds to the start.
            phone.Tap("play");
            // 2.5 seconds is enough for both clips to reach their end from the start.
            phone.Wait(TimeSpan.FromSeconds(2.5));
            Assert.Equal(TimeSpan.Zero, lis.CurrentTime);
            Assert.Equal(TimeSpan.Zero, asl.CurrentTime);
            // The play button shows play again after the rewind.
            Assert.Contains("(play)\n  (Sign_Lexicon_logo_rgb.png)\n  (sx_pressed)", phone.Screen);
        }

        [Fact]
        public void Expand_OpensTheClipFullScreen_AndGoesBack()
        {
            var phone = OpenVideo("Water");
            // The page is only touched inside a method that is not inlined, so no local here keeps
            // it alive.
            WeakReference fullScreen = ExpandAndGoBack(phone);

            // The closed page, its panel and player are let go.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The second collection frees objects whose finalizers ran after the first one.
            GC.Collect();
            Assert.False(fullScreen.IsAlive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference ExpandAndGoBack(Phone phone)
        {
            phone.Tap("expand");
            Assert.StartsWith("VideoPage", phone.Screen);
            // The full-screen page starts playing the LIS clip straight away.
            Assert.Contains("  video acqua_lis.mp4 Playing", phone.Screen);
            Assert.Contains("  Water - LIS\n", phone.Screen);
            // A weak reference does not keep the page alive, so it can show whether the page was
            // freed.
            var fullScreen = new WeakReference(phone.CurrentPage);

            phone.Tap("expand");
            Assert.StartsWith("VideosPage", phone.Screen);
            return fullScreen;
        }
    }
}
