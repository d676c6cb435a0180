/*
 * Each test drives SFActivationConnnector through its licence server calls inside
 * Ui.AnswerMessageBoxes, which collects the text of each message box shown, then checks the reply
 * strings and the boxes together. A connector is made only after a new ThisAddIn has been built
 * with the chosen IsDebugMode. That flag decides whether a failure box shows the friendly text or
 * the raw error type and advice.
 */
using System.Collections.Generic;
using Xunit;

namespace GarvoVik.Tests
{
    public class ActivationTests
    {
        private const string NotFound = "That requested item was not found or may not be available to this account.";

        /// <summary>
        /// The ThisAddIn instance is not kept. Building it and setting IsDebugMode is what counts,
        /// because the connector's error boxes read that flag from the add-in.
        /// </summary>
        private static SFActivationConnnector Connector(bool debugMode = false)
        {
            new ThisAddIn(new Microsoft.Office.Interop.PowerPoint.Application(), new Microsoft.Office.Tools.CustomTaskPaneCollection()).IsDebugMode = debugMode;
            return new SFActivationConnnector();
        }

        [Fact]
        public void TheLicenceServerAnswersAndRefusesTheAccount()
        {
            SFActivationConnnector connector = Connector();
            var answers = new List<string>();
            // An empty list back from AnswerMessageBoxes means none of the four calls showed a
            // box.
            List<string> boxes = Ui.AnswerMessageBoxes(() =>
            {
                answers.Add(connector.HelloWordTest());
                // A member the server knows but refuses: Activate and UpgradeCheck both answer
                // "false", while GetUserInfo still returns the member's details as XML.
                answers.Add(connector.Activate("demo@example.com", "PC~1", "Windows~10", GarvoVikSettings.VERSION));
                answers.Add(connector.UpgradeCheck("demo@example.com"));
                answers.Add(connector.GetUserInfo("demo@example.com"));
            });
            Assert.Empty(boxes);
            Assert.Equal("<hello_world><message>Hello World</message></hello_world>", answers[0]);
            Assert.Equal("false", answers[1]);
            Assert.Equal("false", answers[2]);
            Assert.Equal("<presenter_service><member><email>demo@example.com</email><name>Demo Member</name><plan>Annual</plan>"
                + "<member_since>2023-09-01</member_since><church>Example Community Church</church></member></presenter_service>", answers[3]);
        }

        [Fact]
        public void AnUnknownMemberIsQuietForActivateButShownForUpgrade()
        {
            SFActivationConnnector connector = Connector();
            string activate = null, upgrade = null;
            // For an unknown member, Activate answers "not found" with no box. UpgradeCheck on the
            // same member shows the friendly NotFound text and answers "false".
            Assert.Empty(Ui.AnswerMessageBoxes(() => activate = connector.Activate("nobody@example.com", "PC", "Windows", "3.1.0")));
            Assert.Equal("not found", activate);
            Assert.Equal(new[] { NotFound }, Ui.AnswerMessageBoxes(() => upgrade = connector.UpgradeCheck("nobody@example.com")));
            Assert.Equal("false", upgrade);

            // Debug mode shows the raw error instead of the friendly text.
            connector = Connector(true);
            // In debug mode the single box begins with the error type AssetNotFound and the advice
            // NOT_FOUND from the client reply, each after a label and a newline. The answer stays
            // "false".
            List<string> boxes = Ui.AnswerMessageBoxes(() => upgrade = connector.UpgradeCheck("nobody@example.com"));
            Assert.StartsWith("Item Not Found: ErrorType: \nAssetNotFound\n\nErrorAdvice: \nNOT_FOUND", Assert.Single(boxes));
            Assert.Equal("false", upgrade);
        }
    }
}
