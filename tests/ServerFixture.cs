using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelteVia;
using BelteVia.Class;
using Xunit;
using ZenviNex.BranonorWebReference;

namespace Tests
{
    /// <summary>
    /// The server as its start joins it, in this process: the media library file the player reads,
    /// the Win32 stand-in's log, the registry's "Path", the channel that clsRemoting registers on
    /// 127.0.0.1 and a frmBelteVia whose MediaCenterStatustimer serves the now-playing requests.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const int Port = 19877, DiscoveryPort = 19883;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "branonor-tests-" + Guid.NewGuid().ToString("N"));
        public string Win32Log { get { return Path.Combine(Folder, "win32.log"); } }
        frmBelteVia main;
        Form client;
        Thread ui, status;
        volatile bool closing;

        public ServerFixture()
        {
            Directory.CreateDirectory(Folder);
            string library = Path.Combine(Folder, "library.txt");
            File.WriteAllLines(library, new[]
            {
                "audio|Song One|Artist A|Album X|Rock|120|" + Path.Combine(Folder, "x", "one.mp3"),
                "audio|Song Two|Artist A|Album X|Rock|90|" + Path.Combine(Folder, "x", "two.mp3"),
                "audio|Other Song|Artist B|Album Y|Jazz|200|" + Path.Combine(Folder, "y", "other.mp3"),
                "radio|Station One|||Radio|0|http://127.0.0.1:1/one",
                "playlist|Mix|" + Path.Combine(Folder, "y", "other.mp3") + ";" + Path.Combine(Folder, "x", "one.mp3"),
            }.Concat(Enumerable.Range(1, 8).Select(i => "audio|Track " + i + "|Artist C|Long Album|Pop|60|" + Path.Combine(Folder, "long", "track" + i + ".mp3")))
             .Concat(Enumerable.Range(2, 6).Select(i => "radio|Station " + i + "|||Radio|0|http://127.0.0.1:1/" + i)));
            // Album X's folder holds its picture.
            Directory.CreateDirectory(Path.Combine(Folder, "x"));
            File.Copy(typeof(ServerFixture).Assembly.Location.Replace("Tests.dll", "Folder.jpg"), Path.Combine(Folder, "x", "Folder.jpg"));
            Environment.SetEnvironmentVariable("WMP_LIBRARY_FILE", library);
            Environment.SetEnvironmentVariable("WIN32_STUB_LOG", Win32Log);
            new ModifyRegistry().Write("Path", Folder);
            // Discovery on this machine: the server's Sender answers on 127.0.0.1.
            Environment.SetEnvironmentVariable("BRANONOR_DISCOVERY_GROUP", "127.0.0.1");
            Environment.SetEnvironmentVariable("BRANONOR_DISCOVERY_PORT", DiscoveryPort.ToString());
            object sender = Activator.CreateInstance(typeof(frmBelteVia).Assembly.GetType("BelteVia.Class.Sender"));
            new Thread(() => sender.GetType().GetMethod("Receiveme").Invoke(sender, null)) { IsBackground = true }.Start();
            // The client reads its server from AppSetting.xml beside its exe: this machine's.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(ZenviNex.BranonorMainForm).Assembly.Location), "AppSetting.xml"),
                "<configuration><serverSetting Room='Test Room'><ServerIP>127.0.0.1</ServerIP><Port>" + Port + "</Port></serverSetting></configuration>");
            Register();
            // The server's requests and the client's timers share this process's thread pool.
            // Client threads that wait for the forms' thread, while that thread waits for the
            // server, must leave the server threads enough to answer, as two processes would.
            ThreadPool.SetMinThreads(64, 64);
            // The proxy's idle connections are kept without a timer: each request would otherwise
            // leave a 100 s timer behind, still firing when the tests' domain is unloaded (see Dispose).
            System.Net.ServicePointManager.MaxServicePointIdleTime = Timeout.Infinite;
            // Every form lives on one thread (Mono's WinForms and Xlib fail when two threads
            // draw at once). The server's MediaCenterStatustimerTick runs on a thread of its own
            // instead of its form's timer, as in a process of its own: the client's forms wait
            // for the server's answers on their thread. That thread has no WinForms
            // synchronization context: with Mono's, a call that a screen begins and ends there
            // (Begin... then End...) waits for its whole timeout, now and then, for an answer the
            // server sent at once, and the screen takes it for an empty queue.
            ManualResetEvent ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                client = new Form();
                client.Handle.ToString();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            Ui(() =>
            {
                main = new frmBelteVia();
                ServerTests.Field<System.Windows.Forms.Timer>(main, "MediaCenterStatustimer").Enabled = false;
            });
            MethodInfo tick = typeof(frmBelteVia).GetMethod("MediaCenterStatustimerTick", BindingFlags.Instance | BindingFlags.NonPublic);
            status = new Thread(() =>
            {
                while (!closing)
                {
                    Thread.Sleep(300);
                    tick.Invoke(main, new object[] { null, EventArgs.Empty });
                }
            }) { IsBackground = true };
            status.Start();
        }

        /// <summary>Runs the action on the client's forms' thread.</summary>
        public void Ui(Action action)
        {
            client.Invoke(action);
        }

        /// <summary>Registers the fixture's channel again, as tests that stop it need.</summary>
        public void Register()
        {
            Assert.True(new clsRemoting().RegisterChannel(Port));
        }

        /// <summary>
        /// Runs the action on the forms' thread and gives the text of the message box it shows,
        /// closing that box, or null when it shows none.
        /// </summary>
        public string MessageShownBy(Action action, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            Ui(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        text = ServerTests.Field<string>(box, "msgbox_text");
                        timer.Stop();
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                try { action(); } finally { timer.Dispose(); }
            });
            return text;
        }

        /// <summary>The open form of this type, or null.</summary>
        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static BranonorServiceService Proxy(int port = Port)
        {
            return new BranonorServiceService("http://127.0.0.1:" + port + "/Branonor.soap");
        }

        /// <summary>
        /// The stand-in's log lines written after the action ran; with until, once they meet it
        /// (the remote's calls that do not wait for their answer), or after 5 seconds.
        /// </summary>
        public string[] Logged(Action action, Func<string[], bool> until = null)
        {
            int before = File.Exists(Win32Log) ? File.ReadAllLines(Win32Log).Length : 0;
            action();
            string[] lines = new string[0];
            for (int wait = 0; wait < 50; wait++)
            {
                lines = File.Exists(Win32Log) ? File.ReadAllLines(Win32Log).Skip(before).ToArray() : new string[0];
                if (until == null || until(lines))
                {
                    break;
                }
                Thread.Sleep(100);
            }
            return lines;
        }

        /// <summary>The keys pressed, "vk scan flags extra" each, going down and up.</summary>
        public static string[] Keys(string[] logged)
        {
            return logged.Where(l => l.StartsWith("keybd_event ")).Select(l => l.Substring(12)).ToArray();
        }

        /// <summary>The virtual keys pressed down, in order.</summary>
        public static string Pressed(string[] logged)
        {
            return string.Join(" ", Keys(logged).Where(k => k.EndsWith(" 0 0 0")).Select(k => k.Split(' ')[0]));
        }

        /// <summary>
        /// Ends the status thread, closes every form and ends the forms' thread before the tests'
        /// domain is unloaded: Mono aborts the threads still running there and finalizes what
        /// they hold, and with the forms' thread still in its message loop the unload was seen
        /// to crash (SIGSEGV) or to wait for ever. Disposing the forms also ends their timers:
        /// Mono's timer thread sorts its timers each time one fires, and an abort that lands in
        /// that sort comes out as an unhandled InvalidOperationException, which xunit answers
        /// with Environment.Exit, and that exit and the unload then wait for each other.
        /// </summary>
        public void Dispose()
        {
            closing = true;
            status.Join();
            Ui(() =>
            {
                try
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Concat(new Form[] { main, client }).ToArray())
                    {
                        form.Dispose();
                    }
                }
                finally
                {
                    Application.ExitThread();
                }
            });
            ui.Join();
            new clsRemoting().UnRegisterChannel();
            try { Directory.Delete(Folder, true); } catch { }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
