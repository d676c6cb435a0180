/*
 * Checks the sign-in form: a good sign-in shows the browse panel and stores a token, while a
 * missing field, unaccepted terms or a wrong password each show their own error.
 */
using System.Windows.Forms;
using Xunit;

namespace GarvoVik.Tests
{
    public class PaneTests
    {
        [Fact]
        public void SignInShowsBrowseAndKeepsTheToken()
        {
            using (AddInHost host = new AddInHost())
            {
                Assert.True(host.Get<GroupBox>("pnlLogIn").Visible);
                host.SignIn("demo@example.com", "demo1234");
                Assert.True(host.Get<Panel>("pnlMain").Visible);
                Assert.True(host.Get<Panel>("tab_box_main_Search").Visible);
                // A token longer than five characters counts here as one that was really stored.
                Assert.True(GarvoVikSettings.AccessToken_Sharefaith.Length > 5);
            }
        }

        [Fact]
        public void MissingInputAndAWrongPasswordShowTheirMessage()
        {
            using (AddInHost host = new AddInHost())
            {
                Label error = host.Get<Label>("lblLogInError");
                // With false as the third argument, even valid credentials stop at the terms, so
                // false leaves the terms unaccepted.
                host.SignIn("", "", false);
                Assert.Equal("Missing UserName", error.Text);
                host.SignIn("demo@example.com", "", false);
                Assert.Equal("Missing Password", error.Text);
                host.SignIn("demo@example.com", "demo1234", false);
                Assert.Equal("Please accept the terms", error.Text);
                host.SignIn("demo@example.com", "wrong");
                Assert.Equal("We could not authenticate your Sharefaith.com account.  Please try again", error.Text);
                // A failed sign-in leaves the stored token empty.
                Assert.Equal("", GarvoVikSettings.AccessToken_Sharefaith);
            }
        }
    }
}
