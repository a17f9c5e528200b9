/*
 * Runs the real client as a separate mono process to check how the registry's EntryForm value
 * picks the first screen, then builds the registration and main screens inside the test process on
 * the fixture's UI thread. The registration tests share one registry subkey. Each writes EntryForm
 * and EntryPoint before it makes a screen, because the screen's Load reads them. Handlers are
 * called by name with a null sender, and a screen is found among the open forms after a click.
 * Each test closes what it opened before the next test in the "server" collection runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviNex;
using static Tests.ServerTests;

namespace Tests
{
    /// <summary>The client's start, its registration screen and its main screen.</summary>
    [Collection("server")]
    public class ClientTests
    {
        /// <summary>
        /// The subkey in the form MyRegistry takes it; the direct registry call in the start test
        /// names the same subkey without the leading backslash.
        /// </summary>
        const string Key = "\\SOFTWARE\\BranonorMedia";
        readonly ServerFixture server;
        public ClientTests(ServerFixture fixture) { server = fixture; }

        static string Read(string value)
        {
            // Starts empty and is filled through ref, so the caller gets whatever GetStringValue
            // leaves in it.
            string data = "";
            MyRegistry.GetStringValue(Key, value, ref data);
            return data;
        }

        [Fact]
        public void Start_ShowsTheRegistrationScreen_OnlyWhenEntryFormIsZero()
        {
            string exe = typeof(BranonorMainForm).Assembly.Location;
            // With EntryForm removed (no error if it is already gone), the client must end by
            // itself within 30 s, or WaitForExit fails the test.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\BranonorMedia")) key.DeleteValue("EntryForm", false);
            // The path is quoted so that a folder name with spaces stays one argument to mono.
            Process nothing = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            Assert.True(nothing.WaitForExit(30000));

            MyRegistry.CreateValueString(Key, "EntryForm", "0");
            // First1 is the marker the client replaces on its first start; the loop below polls at
            // most 60 × 0.5 s = 30 s for that change.
            MyRegistry.CreateValueString(Key, "EntryPoint", "First1");
            Process client = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            try
            {
                // The registration screen's Load starts the trial: the marker becomes today's date.
                for (int wait = 0; wait < 60 && Read("EntryPoint") == "First1"; wait++)
                {
                    System.Threading.Thread.Sleep(500);
                }
                // The stored marker is encrypted; decrypted, it must be today's date in this
                // machine's short date format, the format that Started also writes.
                Assert.Equal(DateTime.Today.ToShortDateString(), new MyRegistry().Decrypt(Read("EntryPoint")));
            }
            finally
            {
                // The registration screen stays open, so the process is killed even when an
                // assertion above fails.
                client.Kill();
            }
        }

        /// <summary>Opens the registration screen on a trial that started on this day.</summary>
        BranonorRegistrationForm Registration(string entryPoint)
        {
            // Both values are written before the form is made, because its Load reads them; the
            // form is made and shown on the UI thread and handed back to the test thread.
            MyRegistry.CreateValueString(Key, "EntryForm", "0");
            MyRegistry.CreateValueString(Key, "EntryPoint", entryPoint);
            BranonorRegistrationForm form = null;
            server.Ui(() => { form = new BranonorRegistrationForm(); form.Show(); });
            return form;
        }

        static string Started(int daysAgo)
        {
            // Encrypts a start date that lies daysAgo days back, in the short date format the
            // client stores; Started(3) is today's date less three days, encrypted.
            return new MyRegistry().Encrypt(DateTime.Today.AddDays(-daysAgo).ToShortDateString());
        }

        [Fact]
        public void Registration_CountsTheTrialsDays()
        {
            BranonorRegistrationForm first = Registration("First1");
            // Trim leaves this label's padding unchecked; the labels below are compared with their
            // leading spaces.
            Assert.Equal("10 Days Left", Field<ImageLabelButton>(first, "imgDaysLeft").Text.Trim());
            // Three days into a ten-day trial leaves 10 − 3 = 7; a start ten days back is the last
            // day, and eleven days back is past it.
            BranonorRegistrationForm later = Registration(Started(3));
            Assert.Equal("       7 Days Left", Field<ImageLabelButton>(later, "imgDaysLeft").Text);
            BranonorRegistrationForm last = Registration(Started(10));
            Assert.Equal("       Last Day to Expire!!!", Field<ImageLabelButton>(last, "imgDaysLeft").Text);
            BranonorRegistrationForm expired = Registration(Started(11));
            Assert.Equal("10 Day Trial Expired", Field<ImageLabelButton>(expired, "imgDaysLeft").Text);
            // Once the trial has expired, the Verify and Try Later buttons are both disabled.
            Assert.False(Field<ImageButton>(expired, "imgVerify").Enabled);
            Assert.False(Field<ImageButton>(expired, "imgTryLater").Enabled);
            server.Ui(() => { first.Close(); later.Close(); last.Close(); expired.Close(); });
        }

        [Fact]
        public void Registration_RefusesAWrongKey_AndIgnoresAnEmptyOne()
        {
            BranonorRegistrationForm form = Registration(Started(1));
            TextBox code = Field<TextBox>(form, "txtRegCode");
            server.Ui(() => code.Text = "");
            // An empty key must raise no message at all, which the null result shows.
            Assert.Null(server.MessageShownBy(() => Call(form, "imgVerify_Click", null, EventArgs.Empty)));
            server.Ui(() => code.Text = "1234567");
            Assert.Equal("Enter Valid Key", server.MessageShownBy(() => Call(form, "imgVerify_Click", null, EventArgs.Empty)));
            // A refused key leaves EntryForm at "0" and the registration screen still showing.
            Assert.Equal("0", Read("EntryForm"));
            Assert.True(form.Visible);
            server.Ui(form.Close);
        }

        [Fact]
        public void Registration_TryLater_OpensTheMainScreenWithinTheTrial()
        {
            BranonorRegistrationForm form = Registration(Started(2));
            server.Ui(() => Call(form, "imgTryLater_Click", null, EventArgs.Empty));
            // Try Later hides the registration screen without closing it, so it is closed below
            // together with the main screen.
            BranonorMainForm main = ServerFixture.Open<BranonorMainForm>();
            Assert.NotNull(main);
            Assert.True(main.Visible);
            Assert.False(form.Visible);
            server.Ui(() => { main.Close(); form.Close(); });
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            // Depth first: each child comes right before its own descendants, so a panel holding a
            // button yields the panel, then the button. Nothing is walked until the result is
            // enumerated.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Each row names the main screen's handler, the type of screen it must open, and that
        /// screen's own closing handler, which differs from screen to screen.
        /// </summary>
        [Theory]
        [InlineData("imgPower_Click", typeof(BranonorLogOff), "imgBack_Click")]
        [InlineData("imgNowPlaying_Click", typeof(BranonorQueue), "imgBack_Click")]
        [InlineData("imgRemote_Click", typeof(ZenviNexForm), "HomeButton_Click")]
        [InlineData("imgMusic_Click", typeof(BranonorMusic), "imgBack_Click")]
        [InlineData("imgRadio_Click", typeof(BranonorRadio), "imgBack_Click")]
        [InlineData("imgSettings_Click", typeof(BranonorSettings), "BackButton_Click")]
        public void MainScreen_EachButtonOpensItsScreen(string button, Type screen, string close)
        {
            BranonorMainForm main = null;
            Form opened = null;
            server.Ui(() =>
            {
                main = new BranonorMainForm();
                main.Show();
                Call(main, button, null, EventArgs.Empty);
                // The match is on the exact type, so only a form of the expected screen type is
                // picked.
                opened = Array.Find(Application.OpenForms.Cast<Form>().ToArray(), f => f.GetType() == screen);
            });
            Assert.NotNull(opened);
            Assert.True(opened.Visible);
            // Its pictures loaded: a missing one stops the screen before its buttons are made.
            Assert.Contains(Descendants(opened), c => c is ImageButton && ((ImageButton)c).ImageButtonUp != null);
            // The remote makes its single-screen page 2 s after it opens, through the window.
            System.Threading.Thread.Sleep(screen == typeof(ZenviNexForm) ? 3000 : 0);
            server.Ui(() => { Call(opened, close, null, EventArgs.Empty); main.Close(); });
            // Some screens close and others only hide, so either outcome passes.
            Assert.True(opened.IsDisposed || !opened.Visible);
        }
    }
}
