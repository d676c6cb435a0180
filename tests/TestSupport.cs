/*
 * Test plumbing for driving the add-in's pane without a person at the keyboard. AddInHost resets
 * settings, can sign in, opens a presentation with one slide and starts the add-in. It then finds
 * pane controls by name and clicks buttons or calls private handlers by reflection, pumping the
 * message loop after each so queued UI work runs before the test asserts. Ui waits on conditions
 * by pumping the loop and answers message boxes from a timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Xunit;

// WinForms under Mono wants one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarvoVik.Tests
{
    /// <summary>
    /// Does PowerPoint's part for a test, as the example does: a presentation, then the add-in
    /// started with its pane shown.
    /// </summary>
    internal sealed class AddInHost : IDisposable
    {
        public Microsoft.Office.Interop.PowerPoint.Application App = new Microsoft.Office.Interop.PowerPoint.Application();
        public ThisAddIn AddIn;

        public AddInHost(bool signedIn = false, bool fresh = true)
        {
            if (fresh)
                ResetSettings();
            // Trades fixed demo credentials for a token and stores its value and secret before the
            // add-in is started below.
            if (signedIn)
            {
                var token = Utility.GetOAuthClient_Sharefaith().ExchangeCredentialsForXAuthAccessToken("demo@example.com", "demo1234").Data;
                GarvoVikSettings.AccessToken_Sharefaith = token.TokenValue;
                GarvoVikSettings.AccessTokenSecret_Sharefaith = token.TokenSecret;
            }
            var presentation = App.Presentations.Add();
            // Interop collections count from 1, so this adds the first slide using the master's
            // first custom layout.
            presentation.Slides.AddSlide(1, presentation.SlideMaster.CustomLayouts[1]);
            AddIn = new ThisAddIn(App, new CustomTaskPaneCollection());
            // Startup is called by hand with the same application, then queued messages run before
            // the test touches the pane.
            AddIn.ThisAddIn_Startup(App, EventArgs.Empty);
            Application.DoEvents();
        }

        public SharefaithUI Pane { get { return (SharefaithUI)AddIn.myMusicTaskPane.Control; } }

        public T Get<T>(string name) where T : Control
        {
            // Searches all nested children; Single throws unless exactly one control has the name.
            return (T)Pane.Controls.Find(name, true).Single();
        }

        /// <summary>Calls one of the pane's own event handlers, as a click or key press does.</summary>
        public void Raise(string handler, object sender, EventArgs e)
        {
            // The handler must be a private instance method of the pane that takes a sender and
            // event args.
            typeof(SharefaithUI).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Pane, new[] { sender, e });
            Application.DoEvents();
        }

        public void Click(string buttonName)
        {
            Get<Button>(buttonName).PerformClick();
            Application.DoEvents();
        }

        public void SignIn(string user, string password, bool agree = true)
        {
            Get<TextBox>("txtUserName").Text = user;
            Get<TextBox>("txtPassword").Text = password;
            Get<CheckBox>("ckLogInAgree").Checked = agree;
            Click("btnLogInConnect");
        }

        public List<MinoLin.FentaroImageControl> Tiles(string panel)
        {
            return Get<FlowLayoutPanel>(panel).Controls.Cast<MinoLin.FentaroImageControl>().ToList();
        }

        public static void ResetSettings()
        {
            GarvoVikSettings.AccessToken_Sharefaith = "";
            GarvoVikSettings.AccessTokenSecret_Sharefaith = "";
            GarvoVikSettings.Cache_Favorites = "";
            GarvoVikSettings.Cache_Downloads = "";
            GarvoVikSettings.IsActivated = false;
        }

        public void Dispose()
        {
            // Copied to a list first, since removing from the collection while enumerating it
            // would break the loop.
            foreach (CustomTaskPane pane in AddIn.CustomTaskPanes.ToList())
                AddIn.CustomTaskPanes.Remove(pane);
            Application.DoEvents();
        }
    }

    internal static class Ui
    {
        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before each pump, so one that already holds returns at
            // once. Otherwise it polls every 10 ms up to the limit, 10 s by default, and then
            // reports false.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs the action and answers each message box it shows; returns the boxes' texts.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // A forms timer ticks on the UI thread, even inside a message box's modal loop, so it
            // can close a box the action is waiting on.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Reads the box's private text field by name; setting DialogResult then closes
                    // the modal box with the given answer.
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                // Stopped in finally so a failing action does not leave the timer closing later
                // boxes.
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
