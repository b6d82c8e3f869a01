/*
 * Each test starts a freshly installed app set to English through StubServer.StartPhone, taps
 * START to leave the welcome page, and then drives the filter page only by tapping labels and
 * typing. Every check reads phone.Screen, a text dump where each element sits on its own line
 * indented by two spaces, so the asserted substrings also fix the order in which items appear. The
 * tests cover the glossary initials, text and tag search, didactic units, dialogues, related
 * videos and the language buttons.
 */
using Xunit;

namespace SignLexicon.Tests
{
    public class FilterPageTests
    {
        [Fact]
        public void Glossary_ListsTheInitials_AndTheVideosOfTheTappedOne()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("Glossary");
            // The English glossary lists one entry per initial, in this order.
            Assert.Contains("  B\n  C\n  D\n  H\n  S\n  T\n  W\n", phone.Screen);

            phone.Tap("H");
            // The tapped initial's videos follow the last initial, W, and come before the Glossary
            // label.
            Assert.Contains("  W\n  House\n  Hello\n  Glossary", phone.Screen);

            // Tapping another initial replaces the list: only Dog remains, and House and Hello are
            // gone.
            phone.Tap("D");
            Assert.Contains("  W\n  Dog\n  Glossary", phone.Screen);
        }

        [Fact]
        public void Search_NarrowsByTextAndTags_AndOpensTheTappedVideo()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("Search");
            phone.Type("O");
            // A capital O also matches words with a lowercase o, so the text match ignores case.
            // The tag politeness is listed above the matching videos.
            Assert.Contains("  politeness\n  House\n  Hello\n  Dog\n  School\n  Book\n  Glossary", phone.Screen);

            phone.Tap("places");
            // The places tag keeps only the videos that carry it, so Hello, Dog and Book drop out.
            Assert.Contains("  politeness\n  House\n  School\n  Glossary", phone.Screen);

            phone.Tap("School");
            Assert.Contains("School - LIS", phone.Screen);
        }

        [Fact]
        public void DidacticUnit_ListsItsVideos()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("Didactic units");
            phone.Tap("Animals");
            Assert.Contains("  Drinks\n  Dog\n  Cat\n  Glossary", phone.Screen);

            phone.Tap("Cat");
            Assert.Contains("Cat - ASL", phone.Screen);
        }

        [Fact]
        public void Dialogue_ListsItsVideos()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("Dialogues");
            phone.Tap("Greetings");
            Assert.Contains("  At school\n  Hello\n  Thanks\n  Glossary", phone.Screen);

            phone.Tap("Thanks");
            Assert.Contains("Thanks - LIS", phone.Screen);
        }

        /// <summary>
        /// Also the navigation: an absolute URI, a push with a parameter, and a go-back that
        /// hands one to the page it uncovers.
        /// </summary>
        [Fact]
        public void RelatedVideos_OfTheCurrentVideo_OpenTheTappedOne()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("Search");
            phone.Type("School");
            phone.Tap("School");
            phone.Tap("arrow");
            // The arrow opens the related videos of School, the video currently shown.
            Assert.Contains("Related videos\n  House\n  Book\n", phone.Screen);

            phone.Tap("Book");
            // The related video is shown on VideosPage itself, not on another page.
            Assert.StartsWith("VideosPage", phone.Screen);
            Assert.Contains("Book - LIS", phone.Screen);
        }

        [Fact]
        public void LanguageButtons_RebuildThePagesInThatLanguage()
        {
            var phone = StubServer.StartPhone();
            phone.Tap("START");
            phone.Tap("IT");
            Assert.Contains("Glossario\n  Cerca\n  Unità didattiche\n  Dialoghi\n  Video correlati", phone.Screen);

            phone.Tap("Glossario");
            // The Italian glossary takes its initials from the Italian names, so the list changes
            // entirely.
            Assert.Contains("  A\n  C\n  G\n  L\n  S\n", phone.Screen);

            phone.Tap("EN");
            Assert.Contains("Glossary\n  Search\n  Didactic units\n  Dialogues\n  Related videos", phone.Screen);
        }
    }
}
