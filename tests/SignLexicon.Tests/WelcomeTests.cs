/*
 * Checks that each tap on the language button switches the welcome texts between English and
 * Italian, along with the button labels.
 */
using Xunit;

namespace SignLexicon.Tests
{
    public class WelcomeTests
    {
        [Fact]
        public void Language_SwitchesTheTexts()
        {
            var phone = StubServer.StartPhone();
            Assert.Contains("Welcome to the lexicon of signs in LIS and ASL\n  [START]\n  [LANGUAGE]", phone.Screen);

            phone.Tap("LANGUAGE");
            Assert.Contains("Benvenuto nel lessico dei segni in LIS e ASL\n  [INIZIA]\n  [LINGUA]", phone.Screen);

            phone.Tap("LINGUA");
            Assert.Contains("[START]\n  [LANGUAGE]", phone.Screen);
        }
    }
}
