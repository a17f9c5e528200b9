/*
 * Checks the server's start-up, its settings form and its About and Exit menus: one test runs a
 * separate mono process, and the rest use the shared fixture in this process. Call and Field use
 * reflection to reach private handlers and form fields. Each test that builds a form hands its
 * body to the fixture's Ui, so the body runs on the forms' thread. Tests that stop a channel
 * register the fixture's port again in finally, because the rest of the "server" collection shares
 * that port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BelteVia;
using BelteVia.Class;
using Xunit;

namespace Tests
{
    [Collection("server")]
    public class ServerTests
    {
        readonly ServerFixture server;
        public ServerTests(ServerFixture fixture) { server = fixture; }

        /// <summary>
        /// Searches non-public as well as public instance methods, since the forms' click handlers
        /// are private.
        /// </summary>
        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Waits up to 10 seconds for done.</summary>
        internal static void Eventually(Func<bool> done)
        {
            // Polls every 100 ms, so 100 rounds make the 10 seconds. It returns either way and
            // leaves the verdict to the caller's own assertion.
            for (int wait = 0; wait < 100 && !done(); wait++)
            {
                Thread.Sleep(100);
            }
        }

        internal static T Field<T>(object target, string name)
        {
            // Walks up the base types, because GetField on a derived type does not return private
            // fields declared in its bases.
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
        }

        /// <summary>Sends a request as the remote's discovery does and gives the first answer.</summary>
        internal static string Discover(int port)
        {
            using (UdpClient request = new UdpClient())
            using (Socket answers = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                byte[] hi = Encoding.ASCII.GetBytes("HI_BRANONOR");
                request.Send(hi, hi.Length, new IPEndPoint(IPAddress.Loopback, port));
                // Bound after the request went out, so the request reaches the server's socket.
                answers.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // ReuseAddress lets this socket share the discovery port with the server's socket.
                // The answer comes back to that same port, where this socket waits at most 5
                // seconds.
                answers.Bind(new IPEndPoint(IPAddress.Any, port));
                answers.ReceiveTimeout = 5000;
                byte[] buffer = new byte[1024];
                int length = answers.Receive(buffer);
                // The answer is UTF-16 text, though the request was ASCII.
                return Encoding.Unicode.GetString(buffer, 0, length);
            }
        }

        static Process StartServer(int discoveryPort)
        {
            // Runs the server's assembly under mono as a process of its own. Only the discovery
            // variables are passed here; the port and room are the ones the test writes to the
            // registry first.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(frmBelteVia).Assembly.Location + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["BRANONOR_DISCOVERY_GROUP"] = "127.0.0.1";
            start.EnvironmentVariables["BRANONOR_DISCOVERY_PORT"] = discoveryPort.ToString();
            return Process.Start(start);
        }

        [Fact]
        public void Start_RegistersTheSavedPort_AndAnswersDiscovery()
        {
            new ModifyRegistry().Write("Port", "19878");
            new ModifyRegistry().Write("Room", "Den");
            Process first = StartServer(19879);
            try
            {
                bool up = false;
                // Polls every 500 ms, for up to 30 seconds, until the new process answers on the
                // saved port 19878.
                for (int wait = 0; wait < 60 && !up; wait++)
                {
                    Thread.Sleep(500);
                    up = ServerFixture.Proxy(19878).ConnectionCheck();
                }
                Assert.True(up);

                string[] answer = Discover(19879).Split('&');
                // Four '&'-separated parts: a marker, the saved room, this host's first address
                // and the saved port.
                Assert.Equal(new[] { "BRANONOR", "Den", Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString(), "19878" }, answer);
            }
            finally
            {
                first.Kill();
                first.WaitForExit();
            }
        }

        [Fact]
        public void Settings_StartsAndStopsTheServer_AndSavesPortAndRoom()
        {
            server.Ui(SettingsStartsAndStops);
        }

        /// <summary>
        /// Drives the handlers directly and checks each branch by the status label: an empty port,
        /// a port a listener holds, then a free port, which also saves the port and room.
        /// </summary>
        void SettingsStartsAndStops()
        {
            BelteViaSettings settings = new BelteViaSettings();
            TextBox port = Field<TextBox>(settings, "txtPortNumber");
            Label status = Field<Label>(settings, "lblServerStatus");
            try
            {
                port.Text = "";
                Call(settings, "btnStartServer_Click", null, EventArgs.Empty);
                Assert.Equal("Port Number cannot be Empty", status.Text);

                TcpListener busy = new TcpListener(IPAddress.Any, 19881);
                busy.Start();
                port.Text = "19881";
                Call(settings, "btnStartServer_Click", null, EventArgs.Empty);
                // The listener stops only after the click, so the start attempt finds 19881 taken.
                busy.Stop();
                Assert.Equal("Port already in use", status.Text);

                port.Text = "19882";
                Field<TextBox>(settings, "txtServerName").Text = "Kitchen";
                Call(settings, "btnStartServer_Click", null, EventArgs.Empty);
                Assert.Equal("Server Running", status.Text);
                Assert.True(ServerFixture.Proxy(19882).ConnectionCheck());
                Assert.Equal("19882", new ModifyRegistry().Read("Port"));
                Assert.Equal("Kitchen", new ModifyRegistry().Read("Room"));

                Call(settings, "btnStopServer_Click", null, EventArgs.Empty);
                Assert.Equal("Server Stopped", status.Text);
                // Stopping also clears the shared connection flag.
                Assert.False(clsGeneral.m_boolConnectionStatus);
                Assert.False(ServerFixture.Proxy(19882).ConnectionCheck());
            }
            finally
            {
                settings.Dispose();
                server.Register();
            }
        }

        [Fact]
        public void About_OpensOnceFromTheMenu_AndItsButtonClosesIt()
        {
            server.Ui(AboutOpensAndCloses);
        }

        void AboutOpensAndCloses()
        {
            // Disposed, as the fixture's own form is, so that its timers end before the unload.
            using (frmBelteVia main = new frmBelteVia())
            {
                Call(main, "mnuAbout_Click", null, EventArgs.Empty);
                BranonorAbout about = Field<BranonorAbout>(main, "frmBranonorAbout");
                Assert.True(about.Visible);
                Assert.True(clsGeneral.isAboutRunning);
                // A second click while About is open keeps the same instance.
                Call(main, "mnuAbout_Click", null, EventArgs.Empty);
                Assert.Same(about, Field<BranonorAbout>(main, "frmBranonorAbout"));

                Call(about, "pbAboutClose_Click", null, EventArgs.Empty);
                Assert.True(about.IsDisposed);
                Assert.False(clsGeneral.isAboutRunning);
            }
        }

        [Fact]
        public void Exit_UnregistersTheChannel()
        {
            // A second server form whose Exit handler takes down the channel on the default port,
            // so the proxy there stops answering.
            frmBelteVia main = null;
            server.Ui(() => main = new frmBelteVia());
            Assert.True(ServerFixture.Proxy().ConnectionCheck());
            try
            {
                server.Ui(() => Call(main, "mnuExit_Click", null, EventArgs.Empty));
                Assert.False(ServerFixture.Proxy().ConnectionCheck());
            }
            finally
            {
                server.Ui(main.Dispose);
                // Dispose runs on the forms' thread that owns the form, and Register brings back
                // the fixture's channel.
                server.Register();
            }
        }
    }
}
