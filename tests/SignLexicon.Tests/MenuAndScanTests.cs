/*
 * Covers the menu and the pages it opens, the camera scanner, and the book-code page, each time
 * checking where the back button returns. The scanner asks for the camera before ScanPage opens.
 * phone.Alerts keeps every alert shown, so its length counts the requests. Denial is simulated
 * with an environment variable that the test clears again.
 */
using System;
using System.Linq;
using Prism.Navigation;
using SignLexicon.ViewModels;
using Xunit;

namespace SignLexicon.Tests
{
    public class MenuAndScanTests
    {
        [Fact]
        public void Menu_OpensTheProject_AndBackReturns()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("menu");
            Assert.StartsWith("MenuPage", phone.Screen);

            phone.Tap("The project");
            // The page lists a background, a back button, its title and three sections.
            Assert.Contains("TheProjectPage\n  (background)\n  (back)\n  The project\n  Sign Lexicon\n  The book\n  Contacts\n", phone.Screen);

            phone.Tap("back");
            // The first back returns to MenuPage and the second to the filter page, so the menu
            // was pushed on top of it.
            phone.Tap("back");
            Assert.StartsWith("FilterPage", phone.Screen);
        }

        [Fact]
        public void Scan_AsksForTheCameraOnce_AndAKnownCodeOpensItsVideo()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("scan");
            // An alert is written as "! title: message [button]".
            Assert.Equal(new[] { "! Camera: The camera is needed to scan the codes printed in the book. [OK]" }, phone.Alerts);
            Assert.StartsWith("ScanPage\n  camera\n  Frame a code from the book\n", phone.Screen);

            // A code that matches no video leaves the scanner open.
            phone.Scan("unknown");
            Assert.StartsWith("ScanPage", phone.Screen);

            phone.Scan("v03");
            Assert.StartsWith("VideosPage", phone.Screen);
            Assert.Contains("Dog - LIS", phone.Screen);

            phone.Tap("scan");
            Assert.StartsWith("ScanPage", phone.Screen);
            // The second scan adds no alert, so the camera is requested only once per install.
            Assert.Single(phone.Alerts);
        }

        [Fact]
        public void Scan_WithTheCameraDenied_StaysOnThePage()
        {
            Environment.SetEnvironmentVariable("SIGNLEXICON_DENY_PERMISSIONS", "Camera");
            try
            {
                var phone = StubServer.StartPhone();
                phone.Tap("START");
                phone.Tap("scan");
                // A denied camera still shows the one alert, but ScanPage is never opened.
                Assert.Single(phone.Alerts);
                Assert.StartsWith("FilterPage", phone.Screen);
            }
            finally
            {
                // Clearing the variable in finally keeps the denial from leaking into later tests,
                // which run one at a time.
                Environment.SetEnvironmentVariable("SIGNLEXICON_DENY_PERMISSIONS", null);
            }
        }

        [Fact]
        public void BookCode_TakesACode_AndItsScanOpensTheScanner()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            // NavigateAsync is not awaited, so WaitUntilIdle is what lets the push finish before
            // the screen is read.
            new PageNavigationService(phone.App, phone.CurrentPage).NavigateAsync("BookCodePage");
            phone.WaitUntilIdle();
            Assert.Contains("BookCodePage\n  (background)\n  (back)\n  Enter the alphanumeric code of your book\n  <Insert code>\n", phone.Screen);

            phone.Type("AB12");
            // The typed text reaches the view model's BookCode through its binding.
            Assert.Equal("AB12", ((BookCodePageViewModel)phone.CurrentPage.BindingContext).BookCode);

            phone.Tap("SCAN");
            Assert.StartsWith("ScanPage", phone.Screen);

            phone.Tap("back");
            phone.Tap("back");
            // Two backs lead to FilterPage, so BookCodePage sat directly above it.
            Assert.StartsWith("FilterPage", phone.Screen);
        }
    }
}
