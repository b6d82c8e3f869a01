/*
 * Checks the initialization page: a failed endpoints fetch shows its error as a button, and
 * tapping it retries.
 */
using Xunit;

namespace SignLexicon.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void ServerDown_ShowsRetry_ThatReachesWelcomeOnceTheServerIsUp()
        {
            // Nothing is listening on a freshly freed port, so the first fetch fails.
            int port = StubServer.FreePort();
            var phone = StubServer.StartPhone($"http://127.0.0.1:{port}/endpoints.json");
            Assert.Equal("InitializationPage\n  [Check your internet connection.]\n", phone.Screen);

            using (new StubServer(port))
            {
                phone.Tap("Check your internet connection.");
                Assert.StartsWith("WelcomePage", phone.Screen);
            }
        }

        [Theory]
        [InlineData("", "Something went wrong.")]
        [InlineData("missing.json", "The server could not answer.")]
        public void EndpointsThatFail_ShowTheirError(string document, string error)
        {
            // An empty string leaves the endpoints setting unset. A missing file on the shared
            // server gets a not-found reply, which shows a different error.
            var phone = StubServer.StartPhone(document == string.Empty ? document : StubServer.Shared.Replace("endpoints.json", document));
            Assert.Equal($"InitializationPage\n  [{error}]\n", phone.Screen);
        }
    }
}
