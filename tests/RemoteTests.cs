/*
 * Drives the remote, the power menu, the main screen's restore and volume strip, and the settings
 * screen. What each press sends is checked by reading the server's log of the keys it received.
 * Press and Answer wrap a handler call in server.Logged and return what was logged; Answer also
 * answers the message box the handler raises. The tests share static connection values in
 * clsGeneral and clsMessage, some of which are set directly before a screen is made. The settings
 * test rewrites AppSetting.xml beside the client assembly and puts the earlier text back in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelteVia.Class;
using Xunit;
using ZenviNex;
using ZenviNex.Classes;
using static Tests.ServerTests;

namespace Tests
{
    /// <summary>The client's remote, power menu, main screen strip and settings, to the server.</summary>
    [Collection("server")]
    public class RemoteTests
    {
        readonly ServerFixture server;
        public RemoteTests(ServerFixture fixture) { server = fixture; }

        /// <summary>Presses a screen's button and gives the keys that reached Media Center.</summary>
        string Press(Form screen, string button, int keys)
        {
            // The log is read until it holds twice as many key entries as the keys expected, six
            // for a three-key press, and Pressed turns it into codes such as "17 16 77".
            return ServerFixture.Pressed(server.Logged(() => server.Ui(() => Call(screen, button, null, EventArgs.Empty)),
                lines => ServerFixture.Keys(lines).Length >= keys * 2));
        }

        string[] Answer(Form screen, string button, DialogResult answer, Func<string[], bool> until)
        {
            // The handler must raise a message box, which is answered with the given result; the
            // logged lines are returned for the caller to check.
            return server.Logged(() => Assert.NotNull(server.MessageShownBy(() => Call(screen, button, null, EventArgs.Empty), answer)), until);
        }

        /// <summary>
        /// Presses a device key as the message loop hands it on: to the control with the focus,
        /// which may take it for moving the focus before its own KeyDown.
        /// </summary>
        static void PressKey(Form screen, Keys key)
        {
            Control focused = screen;
            // Follows ActiveControl down through nested containers to the innermost control that
            // has the focus.
            while (focused is ContainerControl container && container.ActiveControl != null)
            {
                focused = container.ActiveControl;
            }
            // 0x100 is the Win32 WM_KEYDOWN message, with the key as its wParam.
            Message message = Message.Create(focused.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage gets the key first and may use it to move the focus; only when it
            // does not take the key does the control's WndProc see it.
            if (!focused.PreProcessMessage(ref message))
            {
                // WndProc is protected, so it is found on Control by reflection; the call still
                // runs the control's own override.
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(focused, new object[] { message });
            }
        }

        ZenviNexForm OpenRemote()
        {
            ZenviNexForm remote = null;
            server.Ui(() => { remote = new ZenviNexForm(); remote.Show(); });
            // The remote makes its single-screen page 2 s after it opens, through the window.
            Thread.Sleep(2500);
            return remote;
        }

        [Fact]
        public void Remote_EachKeyButtonSendsItsKey()
        {
            ZenviNexForm remote = OpenRemote();
            // Each pair is a handler and the codes it must send, in order; some buttons send one
            // code, others two or three.
            var buttons = new[]
            {
                ("UPButton_Click", "38"), ("DownButton_Click", "40"), ("LeftButton_Click", "37"), ("RightButton_Click", "39"),
                ("OKButton_Click", "13"), ("EnterButton_Click", "13"), ("BackButton_Click", "8"), ("ClearButton_Click", "8"),
                ("Button_0_Click", "48"), ("Button_1_Click", "49"), ("Button_2_Click", "50"), ("Button_3_Click", "51"), ("Button_4_Click", "52"),
                ("Button_5_Click", "53"), ("Button_6_Click", "54"), ("Button_7_Click", "55"), ("Button_8_Click", "56"), ("Button_9_Click", "57"),
                ("GuideButton_Click", "17 71"), ("LiveTVButton_Click", "17 84"), ("DVDMenuButton_Click", "17 16 77"), ("RecTVButton_Click", "17 79"),
                ("RecordButton_Click", "17 82"), ("FullScreenButton_Click", "18 13"), ("StopButton_Click", "17 16 83"), ("RewindButton_Click", "17 16 66"),
                ("PlayButton_Click", "17 16 80"), ("ForwardButton_Click", "17 16 70"), ("PreviousButton_Click", "17 66"), ("PauseButton_Click", "17 80"),
                ("NextButton_Click", "17 70"), ("VolumeUPButton_Click", "121"), ("VolumeDownButton_Click", "120"), ("MuteButton_Click", "119"),
                ("ChannelUPButton_Click", "33"), ("ChannelDownButton_Click", "34"), ("MoreInfoButton_Click", "17 68"), ("MyMusicButton_Click", "17 77"),
                ("MyPicturesButton_Click", "17 73"), ("MyVideoButton_Click", "17 69"), ("WindowButton_Click", "91 18 13"),
            };
            foreach (var (button, keys) in buttons)
            {
                // The button's name is put on both sides so that a failure names the button; the
                // key count sets how long Press waits.
                Assert.Equal(button + ": " + keys, button + ": " + Press(remote, button, keys.Split(' ').Length));
            }
            // Home closes the remote, and the closed remote is disposed.
            server.Ui(() => Call(remote, "HomeButton_Click", null, EventArgs.Empty));
            Assert.True(remote.IsDisposed);

            // Closed at once, the remote is not reached by the building of its pages, 2 s on.
            server.Ui(() => { remote = new ZenviNexForm(); remote.Show(); Call(remote, "HomeButton_Click", null, EventArgs.Empty); });
            Assert.Throws<ObjectDisposedException>(() => Field<System.Threading.Timer>(remote, "objTimerThread").Change(-1, -1));
        }

        [Fact]
        public void Remote_HardwareArrowsAndEnter_AbcToggle_AndPower()
        {
            ZenviNexForm remote = OpenRemote();
            Keys[] keys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Enter };
            // The arrows and Enter, pressed as from the device, must send the same codes as the
            // on-screen arrow and OK buttons: 38 40 37 39 13.
            string pressed = ServerFixture.Pressed(server.Logged(() => server.Ui(() =>
            {
                foreach (Keys key in keys) PressKey(remote, key);
            })));
            Assert.Equal("38 40 37 39 13", pressed);

            // The numeric toggle switches button 2 from 50 to 65, and a second toggle switches it
            // back.
            server.Ui(() => Call(remote, "NumericButton_Click", null, EventArgs.Empty));
            Assert.Equal("65", Press(remote, "Button_2_Click", 1));
            server.Ui(() => Call(remote, "NumericButton_Click", null, EventArgs.Empty));
            Assert.Equal("50", Press(remote, "Button_2_Click", 1));

            // Power opens the power menu, which is then left by its Back, and the remote is closed
            // with Home.
            server.Ui(() => Call(remote, "PowerButton_Click", null, EventArgs.Empty));
            BranonorLogOff power = ServerFixture.Open<BranonorLogOff>();
            Assert.True(power.Visible);
            server.Ui(() => { Call(power, "imgBack_Click", null, EventArgs.Empty); Call(remote, "HomeButton_Click", null, EventArgs.Empty); });
        }

        [Fact]
        public void MainScreen_RestoreAndTheSpeakerStrip()
        {
            BranonorMainForm main = null;
            // The flag is cleared first, so the wait shows that this new screen set it.
            clsMessage.msg_boolConnectionStatus = false;
            server.Ui(() => { main = new BranonorMainForm(); main.Show(); });
            // The screen checks its connection as soon as it runs.
            Eventually(() => clsMessage.msg_boolConnectionStatus);
            Assert.True(clsMessage.msg_boolConnectionStatus);
            // Restore sends two codes, each volume button one, and Home three.
            Assert.Equal("18 13", Press(main, "imgRestore_Click", 2));
            Assert.Equal("121", Press(main, "imgVolUp_Click", 1));
            Assert.Equal("120", Press(main, "imgVolDown_Click", 1));
            Assert.Equal("91 18 13", Press(main, "imgHome_Click", 3));
            server.Ui(main.Close);
        }

        [Fact]
        public void PowerMenu_ClosesMediaCenter_AndAsksBeforeEachPowerAction()
        {
            BranonorLogOff power = null;
            server.Ui(() => { power = new BranonorLogOff(); power.Show(); });
            // Close sends two codes before any power action is tried.
            Assert.Equal("18 115", Press(power, "imgClose_Click", 2));

            // Each button is paired with the call the server logs when that action runs.
            var actions = new[] { ("imgLogoff_Click", "ExitWindowsEx 4 0"), ("imgRestart_Click", "ExitWindowsEx 6 0"),
                ("imgShutdown_Click", "ExitWindowsEx 5 0"), ("imgStandby_Click", "SetSuspendState 0 0 0") };
            foreach (var (button, action) in actions)
            {
                // No must leave the action out of the log; Yes must bring it in, and the log is
                // read until it does.
                Assert.DoesNotContain(action, Answer(power, button, DialogResult.No, null));
                Assert.Contains(action, Answer(power, button, DialogResult.Yes, lines => lines.Contains(action)));
            }
            server.Ui(() => Call(power, "imgBack_Click", null, EventArgs.Empty));
        }

        [Fact]
        public void Settings_DiscoversTheRoom_TestsIt_AndActivatesIt()
        {
            // Discovery must return exactly these room, address and port values, so they are set
            // first.
            clsGeneral.m_strServerRoom = "Test Room";
            clsGeneral.m_strServerIpAddress = "127.0.0.1";
            clsGeneral.m_iPortNumber = ServerFixture.Port;
            BranonorSettings settings = null;
            server.Ui(() => { settings = new BranonorSettings(); settings.Show(); Call(settings, "DiscoverButton_Click", null, EventArgs.Empty); });
            ComboBox rooms = Field<ComboBox>(settings, "cmbRoom");
            Assert.Equal(new[] { "Test Room" }, rooms.Items.Cast<string>());
            Assert.Equal("127.0.0.1", Field<string>(settings, "m_strServerIp"));
            Assert.Equal(ServerFixture.Port.ToString(), Field<string>(settings, "m_strPort"));

            // A test against the server must succeed and enable Activate.
            server.Ui(() => Call(settings, "TestButton_Click", null, EventArgs.Empty));
            Assert.Equal("Connection Success", Field<ImageLabelButton>(settings, "imgResultLabel").Text.Trim());
            Assert.True(Field<ImageButton>(settings, "imgActivate").Enabled);

            string file = Path.Combine(Path.GetDirectoryName(typeof(BranonorMainForm).Assembly.Location), "AppSetting.xml");
            // The file's text is kept so that the finally block can put it back whatever the
            // outcome.
            string before = File.ReadAllText(file);
            try
            {
                server.Ui(() => Call(settings, "ActivateButton_Click", null, EventArgs.Empty));
                Assert.Equal("Activated", Field<ImageLabelButton>(settings, "imgResultLabel").Text.Trim());
                // The room is added after the rooms saved before.
                Assert.Equal(2, new System.Xml.XmlDocument { InnerXml = File.ReadAllText(file) }.GetElementsByTagName("serverSetting").Count);
                // The address is cleared, so a new clsConnection has to set it again for the check
                // below to pass.
                clsMessage.msg_strServerIpAddress = "";
                new clsConnection();
                Assert.Equal(new[] { "Test Room", "127.0.0.1", ServerFixture.Port.ToString() },
                    new[] { clsMessage.msg_strServerRoom, clsMessage.msg_strServerIpAddress, clsMessage.msg_strServerPort });

                // Reset sends the same two codes as the power menu's Close.
                Assert.Equal("18 115", Press(settings, "ResetButton_Click", 2));
            }
            finally
            {
                // The saved settings are put back first, then the screen is left by its Back.
                File.WriteAllText(file, before);
                server.Ui(() => Call(settings, "BackButton_Click", null, EventArgs.Empty));
            }
        }
    }
}
