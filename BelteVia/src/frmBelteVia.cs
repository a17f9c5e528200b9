/*
 * Runs the server's single tray-resident form. Main lets only one process of this name show a
 * form. The constructor starts the timers. Load reads settings, registers the remoting channel and
 * starts the message receiver thread. BranonorService's remote calls, on remoting threads, leave
 * requests as flags and values in clsGeneral. MediaCenterStatustimerTick, run on the UI thread by
 * both a 3-second form timer and a 1-second thread-pool timer, serves each request through a fresh
 * clsNowPlaying and clears its flag in a finally block, so a service call polling that flag
 * returns. Closing only hides the form unless reallyQuit is set; the exit paths unregister the
 * channel and kill the process.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BelteVia
{
	public class frmBelteVia : System.Windows.Forms.Form
	{
		#region Class Variables

		private System.Windows.Forms.NotifyIcon NiveusnotifyIcon;
		private System.Windows.Forms.ContextMenu NiveuscontextMenu;
		private System.Windows.Forms.MenuItem cmnuClose;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuServer;
		private System.Windows.Forms.MenuItem cmnuSettings;
		/// <summary>
		/// Instance used by the tick to press Media Center keys directly; its key sending and
		/// digit-letter state are static in BranonorService, so they are shared with the instance
		/// the remote calls.
		/// </summary>
		BranonorService objBranonorService;

		//class handle the remoting activities
		BelteVia.Class.clsRemoting objRemoting;

		private System.Windows.Forms.MenuItem cmnuAbout;
		BelteViaSettings frmBelteViaSettings;
		private System.Windows.Forms.Timer Niveustimer;
		BelteVia.Class.Sender objMsgSender = new Class.Sender();
		BranonorAbout frmBranonorAbout;

		//After Trial Timer
		private System.Windows.Forms.Timer BranonorTrialTimer;

		//No of Days for Trial Period
		private int NoofDaysforTrial = 15;
		private System.Windows.Forms.Label label1;
		private ModifyRegistry ModifyReg;
		/// <summary>
		/// Decides what Closing does: false hides the form to the tray, true lets the process end.
		/// It is set by Exit, session end and trial expiry.
		/// </summary>
		private bool reallyQuit;
		private System.Windows.Forms.Timer MediaCenterStatustimer;

		/// <summary>
		/// Callback and timer that, once a second, push the status tick onto the UI thread.
		/// </summary>
		private TimerCallback objNowPlayingCallBack = null;
		private System.Threading.Timer objNowPlayingThread = null;		

		private System.Threading.Timer objGarbageCollectThread = null;

		private Microsoft.MediaPlayer.Interop.WindowsMediaPlayerClass m_objMediaPlayer = null;

		/// <summary>
		/// One-shot timer that opens My Music once Media Center has had intMCETimeDelay
		/// milliseconds to start; each new start replaces the reference.
		/// </summary>
		private System.Threading.Timer objTimerThread = null;

		/// <summary>
		/// Process id found by Main; every exit path kills this process by it.
		/// </summary>
		public static int intProcid;
		/// <summary>
		/// Milliseconds, 7000, between starting Media Center and navigating it, since its window
		/// cannot take keys at once.
		/// </summary>
		int intMCETimeDelay = 7000;

		//To focus the process specific for the Server 
		[System.Runtime.InteropServices.DllImport("User32.dll")] 
		public static extern int ShowWindowAsync(IntPtr hWnd, int swCommand); 


		/// <summary>
		/// BranonorService.ExitWindows ORs EWX_FORCE (4) into the restart option it passes here.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32")]
		public static extern Int32 ExitWindowsEx(Int32 uFlags, Int32 dwReserved);
		public const int EWX_LOGOFF        = 0;
		public const int EWX_SHUTDOWN      = 1;
		public const int EWX_REBOOT        = 2;
		public const int EWX_FORCE         = 4;
		public const int EWX_POWEROFF      = 8;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="frmBelteVia"/> class.
		/// </summary>
		public frmBelteVia()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Hooked so the close box minimizes to the tray instead of stopping the server.
			this.Closing += new System.ComponentModel.CancelEventHandler(frmBelteVia_Closing);
			
			objBranonorService = new BranonorService();

			objRemoting = new BelteVia.Class.clsRemoting();

			ModifyReg = new ModifyRegistry();
			
			m_objMediaPlayer = new Microsoft.MediaPlayer.Interop.WindowsMediaPlayerClass();
			// Forces a collection on a pool thread 2000 ms after start, then every 20000 ms.
			objGarbageCollectThread = new System.Threading.Timer(new TimerCallback(CallGarbageCollection), null, 2000, 20000);
			objNowPlayingCallBack = new TimerCallback(CallMediaCenterStatusTimer);
			// Fires after 1000 ms, then each second, on a pool thread. CallMediaCenterStatusTimer
			// marshals it onto the UI thread, so it never runs alongside the 3-second
			// MediaCenterStatustimer.
			objNowPlayingThread = new System.Threading.Timer(objNowPlayingCallBack, null, 1000, 1000);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components releases the tray icon and form timers; the two thread-pool
			// timers are disposed separately because they are not in components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(objGarbageCollectThread != null)
				{
					objGarbageCollectThread.Dispose();
				}

				if(objNowPlayingThread != null)
				{
					objNowPlayingThread.Dispose();
				}

			}
			base.Dispose( disposing );
			GC.SuppressFinalize(this);
			GC.Collect();
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Designer setup. The tray icon carries Settings, About and Exit. Niveustimer fires after
		/// 1000 ms to dispose the About form shown at load. MediaCenterStatustimer ticks every 3000
		/// ms. BranonorTrialTimer ticks every 86400000 ms, one day. The form starts minimized,
		/// which Resize turns into hiding.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBelteVia));
			this.NiveusnotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.NiveuscontextMenu = new System.Windows.Forms.ContextMenu();
			this.cmnuSettings = new System.Windows.Forms.MenuItem();
			this.cmnuAbout = new System.Windows.Forms.MenuItem();
			this.cmnuClose = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuServer = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.Niveustimer = new System.Windows.Forms.Timer(this.components);
			this.MediaCenterStatustimer = new System.Windows.Forms.Timer(this.components);
			this.BranonorTrialTimer = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// NiveusnotifyIcon
			// 
			this.NiveusnotifyIcon.ContextMenu = this.NiveuscontextMenu;
			this.NiveusnotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NiveusnotifyIcon.Icon")));
			this.NiveusnotifyIcon.Text = "Branonor Pocket Remote Server";
			this.NiveusnotifyIcon.Visible = true;
			this.NiveusnotifyIcon.DoubleClick += new System.EventHandler(this.NiveusnotifyIcon_DoubleClick);
			// 
			// NiveuscontextMenu
			// 
			this.NiveuscontextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.cmnuSettings,
																							  this.cmnuAbout,
																							  this.cmnuClose});
			// 
			// cmnuSettings
			// 
			this.cmnuSettings.Index = 0;
			this.cmnuSettings.Text = "Settings";
			this.cmnuSettings.Click += new System.EventHandler(this.cmnuSettings_Click);
			// 
			// cmnuAbout
			// 
			this.cmnuAbout.Index = 1;
			this.cmnuAbout.Text = "About";
			this.cmnuAbout.Click += new System.EventHandler(this.cmnuAbout_Click);
			// 
			// cmnuClose
			// 
			this.cmnuClose.Index = 2;
			this.cmnuClose.Text = "Exit";
			this.cmnuClose.Click += new System.EventHandler(this.cmnuClose_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuServer});
			// 
			// mnuServer
			// 
			this.mnuServer.Index = 0;
			this.mnuServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuSettings,
																					  this.mnuAbout,
																					  this.mnuExit});
			this.mnuServer.Text = "Server";
			// 
			// mnuSettings
			// 
			this.mnuSettings.Index = 0;
			this.mnuSettings.Text = "&Settings";
			this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 1;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 2;
			this.mnuExit.Text = "&Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// Niveustimer
			// 
			this.Niveustimer.Enabled = true;
			this.Niveustimer.Interval = 1000;
			this.Niveustimer.Tick += new System.EventHandler(this.Niveustimer_Tick);
			// 
			// MediaCenterStatustimer
			// 
			this.MediaCenterStatustimer.Enabled = true;
			this.MediaCenterStatustimer.Interval = 3000;
			this.MediaCenterStatustimer.Tick += new System.EventHandler(this.MediaCenterStatustimerTick);
			// 
			// BranonorTrialTimer
			// 
			this.BranonorTrialTimer.Enabled = true;
			this.BranonorTrialTimer.Interval = 86400000;
			this.BranonorTrialTimer.Tick += new System.EventHandler(this.BranonorTrialTimer_Tick);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(240, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 35);
			this.label1.TabIndex = 1;
			this.label1.Text = "15 Days to go.....";
			// 
			// frmBelteVia
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(82, -20);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "frmBelteVia";
			this.Text = "Branonor Pocket Remote Server";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Resize += new System.EventHandler(this.frmBelteVia_Resize);
			this.Load += new System.EventHandler(this.frmBelteVia_Load);
			this.ResumeLayout(false);

		}

		#endregion
		#region Method Main
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
		// The count includes this process when it runs under this name, so exactly one match means
		// no other copy runs.
		System.Diagnostics.Process [] localByName = Process.GetProcessesByName("Branonor Pocket Remote Server");
			if(localByName.Length > 0)
			{
				// With a single match this is the process's own id, which the exit paths later
				// kill.
				intProcid = System.Convert.ToInt32(localByName[0].Id.ToString());
            }

			if(localByName.Length == 1)
			{
			   Application.Run(new frmBelteVia());
			}
			else
			{
				// Another copy runs: its main window is shown minimized (2), then restored (9),
				// which brings it forward, and this copy ends without a form.
				ShowWindowAsync(localByName[0].MainWindowHandle, 2);
				ShowWindowAsync(localByName[0].MainWindowHandle, 9);
			}
		}
		#endregion
		#region Event Closing
		private void frmBelteVia_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Only a real quit gets past here; any other close is cancelled and minimized, and
				// Resize then hides the form.
				if(reallyQuit)
				{
					
					// Cleared first so the Close raised again by Dispose or Application.Exit takes
					// the minimize branch and does not repeat the shutdown.
					reallyQuit = false;
					objRemoting.UnRegisterChannel();
					this.Dispose(true);
					// Killing the process by intProcid ends it here, so Application.Exit is
					// reached only if the kill fails.
					Process.GetProcessById(intProcid).Kill();
					Application.Exit();

				}
				else
				{
					e.Cancel = true;
					this.WindowState = FormWindowState.Minimized;
				}
			}
			catch(Exception)
			{
			}
		}
		#endregion
		#region Method for Trial Period Expiration
		/// <summary>
		/// Quits the application after trial period.
		/// </summary>
		private void QuitApplicationAfterTrialPeriod()
		{
			// PadRight pads only the literal, not the number. " Days Trial Period Expired" has 26
			// characters and gets 3 trailing spaces, giving "15 Days Trial Period Expired   ".
			System.Windows.Forms.MessageBox.Show(NoofDaysforTrial.ToString() + " Days Trial Period Expired".PadRight(29,' '),"Branonor Pocket Remote Server",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			reallyQuit = true;
			Process.GetProcessById(intProcid).Kill();
		}
		#endregion

		#region Method to Inform Trail Validity Period
		/// <summary>
		/// Informs the trial validity period.
		/// </summary>
		/// <param name="RegCheck">The reg check.</param>
		private void InformTrialValidityPeriod(string RegCheck)
		{
			TimeSpan difference;
			DateTime currentdate = System.DateTime.Today;
			// Whole days between today and the date stored in RegCheck. Example: a date 10 days
			// back gives 10 < 15, so the message reads "5 Days to go.....". At 15 days or more the
			// warning shows instead.
			difference = currentdate.Subtract(Convert.ToDateTime(RegCheck).Date);
			if(difference.Days<NoofDaysforTrial)
			{
				System.Windows.Forms.MessageBox.Show((NoofDaysforTrial - difference.Days) + " Days to go.....".PadRight(29,' '),"Branonor Pocket Remote Server",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Last Day to Expire!!!","Branonor Pocket Remote Server",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		#endregion
		#region CallGarbageCollection
		/// <summary>
		/// Runs on a thread-pool thread each 20 seconds. SuppressFinalize keeps the form off the
		/// finalizer queue before the full collection.
		/// </summary>
		private void CallGarbageCollection(object state)
		{
			GC.SuppressFinalize(this);
			GC.Collect();			
		}
		#endregion
		#region Method For Form LOAD Event
		private void frmBelteVia_Load(object sender, System.EventArgs e)	
		{
			try
			{
				Niveustimer.Enabled = true;
				// Shows the About form as a splash; Niveustimer disposes it one second later.
				this.mnuAbout_Click(sender,e);
			}
			catch
			{}
			//Starts BelteVia
			Mutex blnapp = new Mutex(false,"frmBelteVia");
					
			// Waits 1 ms for the named mutex "frmBelteVia". If another holder owns it, Load
			// returns before reading settings or registering the channel, so this copy serves
			// nothing.
			if(blnapp.WaitOne(1,false) == false)			
				return;

			try
			{
				BelteVia.Class.clsGeneral objGeneralC = new BelteVia.Class.clsGeneral();
				
				// Reads the saved settings. The server address is the first address of this host.
				// A failure in either is swallowed and leaves the earlier values.
				objGeneralC.ReadSetting();
				BelteVia.Class.clsGeneral.m_strServerIpAddress = System.Net.Dns.GetHostByName(System.Net.Dns.GetHostName()).AddressList[0].ToString();
			}
			catch
			{
			}

			// A missing or non-positive port falls back to 9999.
			if(BelteVia.Class.clsGeneral.m_iPortNumber <= 0)
			{
				BelteVia.Class.clsGeneral.m_iPortNumber = 9999;
			}

			// The remote's calls on BranonorService arrive through this channel; whether
			// registration succeeded is kept as the connection status.
			BelteVia.Class.clsGeneral.m_boolConnectionStatus = objRemoting.RegisterChannel(BelteVia.Class.clsGeneral.m_iPortNumber);
			this.Hide();

			try
			{
				// Receiveme runs on its own thread so the UI thread stays free for the status
				// tick.
				Thread MenuReceiveThread = new Thread(new ThreadStart(objMsgSender.Receiveme));
				MenuReceiveThread.Start();

			}
			catch
			{}
		}
		#endregion

		#region Method For Minimizing the Form
		private void frmBelteVia_Resize(object sender, System.EventArgs e)
		{
			// Minimizing hides the form, leaving only the tray icon.
			if(FormWindowState.Minimized == this.WindowState)
			{
				this.Hide();
			}
		}
		#endregion

		#region Method For Close Button
		private void cmnuClose_Click(object sender, System.EventArgs e)
		{			
			mnuExit_Click(sender, e);			
		}
		#endregion

        #region Method For Restore Button
        private void cmnuRestore_Click(object sender, System.EventArgs e)
        {}
        #endregion

        #region Method for traybar DoubleClick
        private void NiveusnotifyIcon_DoubleClick(object sender, System.EventArgs e)
        {}
        #endregion

        #region Menu Item Settings Click Event
        /// <summary>
		/// Handles the Click event of the mnuSettings control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuSettings_Click(object sender, System.EventArgs e)
		{
			try
			{
				// isRunning records that the settings form exists; later clicks show and restore
				// that same form instead of creating another.
				if(!BelteVia.Class.clsGeneral.isRunning)
				{
					frmBelteViaSettings = new BelteViaSettings();
					frmBelteViaSettings.Show();
					frmBelteViaSettings.BringToFront();
					BelteVia.Class.clsGeneral.isRunning = true;
				}
				else
				{
					frmBelteViaSettings.Show();
					frmBelteViaSettings.BringToFront();
					frmBelteViaSettings.WindowState = FormWindowState.Normal;
				}
			}
			catch
			{}
		}
		#endregion
		#region Menu Item Exit Click Event
		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Set first so the Closing raised by Application.Exit lets the form close.
				reallyQuit=true;

				// Hidden here because the process is killed before the icon would be disposed,
				// which would leave it in the tray.
				NiveusnotifyIcon.Visible = false;

				// Unregistering releases the port before the process ends.
				objRemoting.UnRegisterChannel();

				try
				{
					if(objGarbageCollectThread != null)
					{
						objGarbageCollectThread.Dispose();
					}
				}
				catch
				{}

				Process.GetProcessById(intProcid).Kill();

				Application.Exit();
			}
			catch
			{}
		}
		#endregion
		#region Context Menu Settings Click
		private void cmnuSettings_Click(object sender, System.EventArgs e)
		{
			mnuSettings_Click(sender,e);
		}
		#endregion
		#region Menu About Click
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			// Same single-instance pattern as settings, tracked by isAboutRunning.
			if(!BelteVia.Class.clsGeneral.isAboutRunning)
			{
				frmBranonorAbout = new BranonorAbout();
				frmBranonorAbout.Show();
				frmBranonorAbout.BringToFront();

				BelteVia.Class.clsGeneral.isAboutRunning = true;
			}
			else
			{
				frmBranonorAbout.Show();
				frmBranonorAbout.BringToFront();
				frmBranonorAbout.WindowState = FormWindowState.Normal;
			}
		}
		#endregion
		#region Context Menu About Click
		private void cmnuAbout_Click(object sender, System.EventArgs e)
		{
			mnuAbout_Click(sender,e);
		}
		#endregion
		#region Tick Event for About Form
		private void Niveustimer_Tick(object sender, System.EventArgs e)
		{
			// One-shot: disables itself on its first tick, one second after start, and disposes
			// the About splash.
			Niveustimer.Enabled = false;
			if(frmBranonorAbout != null)
			{
				frmBranonorAbout.Dispose();
			}
			GC.Collect();
		}
		#endregion

		#region Method For Checking Media Center Playing status
		private void CallMediaCenterStatusTimer(object state)
		{
			try
			{
				// Invoke runs the tick synchronously on the UI thread. If the handle does not
				// exist yet or the form is disposed, it throws and this tick is skipped.
				this.Invoke(new EventHandler(this.MediaCenterStatustimerTick));
			}
			catch
			{}
		}
		/// <summary>
		/// Serves the requests in a fixed order. Each request flag or value is cleared in its
		/// finally, so BranonorService's polling calls, which wait up to 45 × 100 ms, return even
		/// when the work fails. Requests that set no flag here, such as a song count still at -1,
		/// reach the remote unchanged after the wait.
		/// </summary>
		private void MediaCenterStatustimerTick(object sender, System.EventArgs e)
		{
			
			try
			{
					// Stops the 3-second timer while the tick runs; finally turns it back on.
					this.MediaCenterStatustimer.Enabled = false;

					// Set by BranonorService.Power just before Alt+F4: closes the player so
					// playback ends with Media Center, and clears the flag either way.
					if(BelteVia.Class.clsGeneral.m_isPowerOff == true)
					{
							clsNowPlaying objNowPlaying = new clsNowPlaying();

							try
							{												
								objNowPlaying.CloseMediaPlayer();
								BelteVia.Class.clsGeneral.m_isPowerOff = false;
							}
							catch
							{
							}
							finally
							{
								objNowPlaying.Dispose();
								if(objNowPlaying != null)
								{
									objNowPlaying = null;
								}
								BelteVia.Class.clsGeneral.m_isPowerOff =false;
							}
					}




					//For Song Playing from NowPlaying List
					if(BelteVia.Class.clsGeneral.m_strNowPlayingSongName != "")
					{
						//First stop the Media.
						objBranonorService.Stop();

						string [] strTempNowPlayingSong;
						// The value is "name&path" from AddAndPlayASong. Example: "Song&C:\m.mp3"
						// splits into "Song" and "C:\m.mp3", and index 1 is the path that is added
						// and played.
						strTempNowPlayingSong = BelteVia.Class.clsGeneral.m_strNowPlayingSongName.Split("&".ToCharArray());

						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							objNowPlaying.AddSongToNowPlaying(strTempNowPlayingSong[1]);
						}
						catch
						{
						}
						finally
						{
							//This is to find whether MCE is already opened or not
							if(objBranonorService.PowerCheck() == false)
							{
								try
								{
									objBranonorService.Power();
									objBranonorService.Enter();
								}
								catch
								{}
                                objTimerThread = new System.Threading.Timer(new TimerCallback(GotoMyMusic), null, intMCETimeDelay, Timeout.Infinite);
							}
							else
							{
							    objBranonorService.WindowsKey();
							    objBranonorService.MyMusic();
							}

							BelteVia.Class.clsGeneral.m_boolAddAndPlayNowPlaying = false;

							// Emptied so the next tick does not play the song again.
							BelteVia.Class.clsGeneral.m_strNowPlayingSongName = "";
							strTempNowPlayingSong = null;
							objNowPlaying.Dispose();

							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}
					}

					//Removes a song in NowPlayingList
					if(BelteVia.Class.clsGeneral.m_IndexOfSongToRemove >= 0)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							objNowPlaying.RemoveASongFromNowPlaying(BelteVia.Class.clsGeneral.m_IndexOfSongToRemove);
						}
						catch
						{
						}
						finally
						{
							BelteVia.Class.clsGeneral.m_IndexOfSongToRemove = -1;
							objNowPlaying.Dispose();
							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}
					}

					if(BelteVia.Class.clsGeneral.m_strSelectedSongInfo != "")
					{
						objBranonorService.Stop();
						clsNowPlaying objNowPlaying = new clsNowPlaying();


						string[] strCurrentSongMetaData;
						strCurrentSongMetaData = null;

						string[] strSelectedSongInformation;
						strSelectedSongInformation = null;

						// Compared with field 6 of the current song's '&'-separated metadata. When
						// the playing song's name equals the selected name and that field is not
						// 3, PlayCurrentSong is called.
						int playmode=3;

						try
						{
							// The value is "name&index" from PlayASelectedSong; index 1 is the
							// position in the now-playing list.
							strSelectedSongInformation = BelteVia.Class.clsGeneral.m_strSelectedSongInfo.Split("&".ToCharArray());
							objNowPlaying.PlaySelectedSong(Convert.ToInt32(strSelectedSongInformation[1]));

							strCurrentSongMetaData = objNowPlaying.GetCurrentSongMetaData().Split("&".ToCharArray());

							if(strCurrentSongMetaData.Length >1)
							{
								if((strCurrentSongMetaData[0].Trim().Equals(strSelectedSongInformation[0].Trim())) && Convert.ToInt32(strCurrentSongMetaData[6]) != playmode)
								{
									objNowPlaying.PlayCurrentSong();
								}
							}
							else
							{
								objNowPlaying.PlaySelectedSong(Convert.ToInt32(strSelectedSongInformation[1]));
							}
						}
						catch
						{}
						finally
						{
							
							try
							{
							if(objBranonorService.PowerCheck() == false)
							{
								try
								{
									objBranonorService.Power();
									objBranonorService.Enter();
								}
								catch
								{}
								objTimerThread = new System.Threading.Timer(new TimerCallback(GotoMyMusic), null, intMCETimeDelay, Timeout.Infinite);
							}
							else
							{
							   // Start-page keys, then My Music, where what plays is shown.
							   objBranonorService.GoToNowPlayingAfterPlay();
							}
							}
							catch
							{}
							BelteVia.Class.clsGeneral.m_strSelectedSongInfo = "";
							strSelectedSongInformation = null;
							strCurrentSongMetaData = null;
							objNowPlaying.Dispose();

							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}
					}					

					//Play Current Playing Song
					if(BelteVia.Class.clsGeneral.m_boolPlayAfterPause)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							objNowPlaying.PlayCurrentSong();
						}
						catch
						{}
						finally
						{
							BelteVia.Class.clsGeneral.m_boolPlayAfterPause = false; 
							objNowPlaying.Dispose();
						}
					}


					//This should only set if there is request from remoter
					if(BelteVia.Class.clsGeneral.m_isPlayingStatusRequired)
					{

						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							BelteVia.Class.clsGeneral.m_intNowPlayingStatus = objNowPlaying.GetMediaCenterStatus();
							BelteVia.Class.clsGeneral.m_isPlayingStatusRequired = false;
						}
						catch
						{
						}
						finally
						{
							objNowPlaying.Dispose();
							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
							BelteVia.Class.clsGeneral.m_isPlayingStatusRequired =false;
						}

					}

					// Refreshed on every tick, with or without a request, so
					// GetMediaCurrentPosition returns a value at most one tick old.
					clsNowPlaying objNowPlaying1 = new clsNowPlaying();

					try
					{
						BelteVia.Class.clsGeneral.m_strNowPlayingCurrentDuration = objNowPlaying1.GetCurrentPosition();						
					}
					catch
					{}
					finally
					{
						objNowPlaying1.Dispose();
						if(objNowPlaying1 != null)
						{
							objNowPlaying1 = null;
						}
					}

					// PutMediaCurrentPosition sets the value before the flag; the seek happens
					// here, and the flag is cleared even if it fails.
					if(BelteVia.Class.clsGeneral.m_boolPutPosition)
					{
					    clsNowPlaying objNowPlaying = new clsNowPlaying();
					    try
					    {
					        objNowPlaying.PutCurrentPositionfn(BelteVia.Class.clsGeneral.m_dblPutposition);
					    }
					    catch
					    {}
					    finally
					    {
					        objNowPlaying.Dispose();
					        if(objNowPlaying != null)
					        {
					            objNowPlaying = null;
					        }
					        BelteVia.Class.clsGeneral.m_boolPutPosition = false;
					    }
					}

					if(BelteVia.Class.clsGeneral.m_MetaDataRequired)
					{
					     clsNowPlaying objNowPlaying = new clsNowPlaying();
					     StreamReader sreader = null;
					     System.Collections.ArrayList arrlist = new System.Collections.ArrayList();
					     string strPath;
					     
					    //get the destination path and file names
					    strPath = this.ModifyReg.Read("Path");
					    // GetAllSongsFromNowPlaying writes the requested range to metadata.txt in
					    // the folder stored under the registry value "Path"; the file is read line
					    // by line here and then deleted.
					    string destPath1 = strPath.Trim() + "\\metadata.txt";

					    try
					    {
					        objNowPlaying.GetAllSongsFromNowPlaying(BelteVia.Class.clsGeneral.m_MetaData_SongStartIndex,BelteVia.Class.clsGeneral.m_MetaData_SongEndIndex);
					        if(File.Exists(destPath1))
					        {
					            sreader= new StreamReader(destPath1);
					            string strLine;
					            while((strLine = sreader.ReadLine())!=null)
					            {
					                arrlist.Add(strLine);
					            }                 
					            strLine = "";
					            sreader.Close();
					            File.Delete(destPath1);
					            BelteVia.Class.clsGeneral.m_strNowPlayingMetaData = new string[arrlist.Count];
					            arrlist.CopyTo(BelteVia.Class.clsGeneral.m_strNowPlayingMetaData);
					        }
					        else
					        {
					            // No file means an empty list: the remote receives one entry, "No
					            // Media Items Present".
					            BelteVia.Class.clsGeneral.m_strNowPlayingMetaData = new string[1];
					            BelteVia.Class.clsGeneral.m_strNowPlayingMetaData[0] = "No Media Items Present";
					        }
					    }
					    catch
					    {
					        if(sreader!=null)
					        {
					            sreader.Close();
					            if(destPath1 != "")
					            {
					                File.Delete(destPath1);
					            }
					        }
					    }
					    finally
					    {
					        destPath1 = "";
					        arrlist.Clear();
					        arrlist = null;
					        // Clearing this ends GetNowPlayingMetaData's wait. After a failure the
					        // result stays null, as that call set it.
					        BelteVia.Class.clsGeneral.m_MetaDataRequired = false;
					        sreader = null;

					        objNowPlaying.Dispose();
					        if(objNowPlaying != null)
					        {
					            objNowPlaying = null;
					        }
					    }            
					}


					// NoOfSongsInNowPlaying sets -1 to ask; only a successful count replaces it.
					if(BelteVia.Class.clsGeneral.m_noOfSongsInNowPlaying < 0)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							BelteVia.Class.clsGeneral.m_noOfSongsInNowPlaying = objNowPlaying.GetNoOfSongsInCurrentPlayList();
						}
						catch
						{}
						finally
						{
							objNowPlaying.Dispose();
							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}
					}



					if(BelteVia.Class.clsGeneral.m_boolPlayRadio)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							objNowPlaying.PlayRadio(BelteVia.Class.clsGeneral.m_strRadioStationName.Trim());
							// Media Center is started after the radio request is given to the
							// player. My Music is pressed in finally even when the request fails.
							if(objBranonorService.FindMCEWindow() <= 0)
							{
								objBranonorService.Power();
							}
							BelteVia.Class.clsGeneral.m_strRadioStationName = "";
						}
						catch
						{}
						finally
						{
							objBranonorService.MyMusic();
							BelteVia.Class.clsGeneral.m_strRadioStationName = "";
							BelteVia.Class.clsGeneral.m_boolPlayRadio = false;
							objNowPlaying.Dispose();
					
							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}
						

					}

					if(BelteVia.Class.clsGeneral.m_CurrentSongMetaDataReq)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							BelteVia.Class.clsGeneral.m_strCurrentSong = objNowPlaying.GetCurrentSongMetaData();
						}
						catch
						{
							// A failure gives the remote an empty string rather than the previous
							// song.
							BelteVia.Class.clsGeneral.m_strCurrentSong = "";
						}
						finally
						{
							BelteVia.Class.clsGeneral.m_CurrentSongMetaDataReq = false;
							objNowPlaying.Dispose();
							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}
					}

					// Set is served before get, so a get waiting in the same tick reads the status
					// just applied.
					if(BelteVia.Class.clsGeneral.m_boolSetShuffleStatus)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							objNowPlaying.SetShuffleStatus(BelteVia.Class.clsGeneral.m_boolShuffleStatus);
						}
						catch
						{}
						finally
						{
							BelteVia.Class.clsGeneral.m_boolSetShuffleStatus = false;

							objNowPlaying.Dispose();

							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}

					}
					if(BelteVia.Class.clsGeneral.m_boolGetShuffleStatus)
					{
						clsNowPlaying objNowPlaying = new clsNowPlaying();

						try
						{
							BelteVia.Class.clsGeneral.m_boolShuffleStatus = objNowPlaying.GetShuffleStatus();
						}
						catch
						{}
						finally
						{
							BelteVia.Class.clsGeneral.m_boolGetShuffleStatus = false;

							objNowPlaying.Dispose();

							if(objNowPlaying != null)
							{
								objNowPlaying = null;
							}
						}

					}

					// The flag is cleared before the thread starts so later ticks do not start a
					// second load. The load runs off the UI thread because large library lists
					// would stall the tick.
					if(BelteVia.Class.clsGeneral.m_boolAddAListOfSongs)
					{
						Thread AddAListOfSongsThread=null;

						try
						{
							BelteVia.Class.clsGeneral.m_boolAddAListOfSongs = false;	

							AddAListOfSongsThread = new Thread(new ThreadStart(AddAListOfSongs));
							AddAListOfSongsThread.Start();

						}
						catch
						{
							AddAListOfSongsThread.Abort();
						}
						finally
						{
							if(AddAListOfSongsThread != null)
							{
								AddAListOfSongsThread = null;
							}
						}

					}
			}
			catch
			{
				// Any exception escaping the sections above ends up here: it records an error and
				// drops the listed pending requests, so their waits end and later ticks do not
				// retry them.
				BelteVia.Class.clsGeneral.m_strError = "Connection Fail: Restart Media Center";
				BelteVia.Class.clsGeneral.m_strRadioStationName = "";
				BelteVia.Class.clsGeneral.m_MetaDataRequired = false;
				BelteVia.Class.clsGeneral.m_HasToMove = false;
				BelteVia.Class.clsGeneral.m_strSelectedSongInfo = "";
                BelteVia.Class.clsGeneral.m_IndexOfSongToRemove = -1;		
				BelteVia.Class.clsGeneral.m_strNowPlayingSongName = "";
				BelteVia.Class.clsGeneral.m_CurrentSongMetaDataReq = false;
				BelteVia.Class.clsGeneral.m_isPlayingStatusRequired = false;
				BelteVia.Class.clsGeneral.m_isPowerOff = false;
			}
			finally
			{
				// Re-enabled even after a failure, so serving continues.
				this.MediaCenterStatustimer.Enabled = true;
				GC.SuppressFinalize(this);
	            GC.Collect();
			}

		}

		/// <summary>
		/// One-shot thread-pool callback; key presses are marshalled onto the UI thread.
		/// </summary>
		private void GotoMyMusic(object sender)
		{		
			this.Invoke(new EventHandler(this.GotoMyMusic1));
		}

		private void GotoMyMusic1(object sender, System.EventArgs e)
		{	
			objBranonorService.GoToNowPlayingAfterPlay();
		}

		/// <summary>
		/// Adds the A list of songs.
		/// </summary>
		private void AddAListOfSongs()
		{
			// Marks a list load in progress until finally, for the whole run.
			BelteVia.Class.clsGeneral.m_boolPreviousTaskRunning = true;

			string strListType = BelteVia.Class.clsGeneral.m_strListType;
			string strListName = BelteVia.Class.clsGeneral.m_strListName;
			clsNowPlaying objNowPlaying = null;
			BranonorPlayer objPlayer = new BranonorPlayer();
			int noOfSongs = 0;
			string[] songsList = null;
			StringBuilder strListOfSongs=null;

			try
			{
                
				// Each library case counts the list, then fetches songs 0 to that count. The empty
				// type comes from AddAListOfSongs(string[]): the paths given are used as they are,
				// and the shared field is released.
				switch(strListType.ToUpper())
				{					
					    case "ALBUM":
						noOfSongs = objPlayer.GetNoOfSongsInAnAlbum(strListName);
						songsList = objPlayer.GetSongsForAnAlbum(strListName,0,noOfSongs);

						break;
						case "ARTIST":
						noOfSongs = objPlayer.GetNoOfSongsInAnArtist(strListName);
						songsList = objPlayer.GetSongsForAnArtist(strListName,0,noOfSongs);

						break;
						case "PLAYLIST":
						noOfSongs = objPlayer.GetNoOfSongsInAPlayList(Convert.ToInt32(strListName));
						songsList = objPlayer.GetSongsForAPlayList(Convert.ToInt32(strListName),0,noOfSongs);

						break;
						case "ALLSONGS":
						noOfSongs = objPlayer.TotalNoOfSongs();
						songsList = objPlayer.GetSongs(0,noOfSongs);
						break;

						case "SEARCH":
						noOfSongs = objPlayer.noOfSongsBySearch(strListName);
						songsList = objPlayer.GetSongsBySearch(strListName,0,noOfSongs);

						break;
						case "":
						noOfSongs = BelteVia.Class.clsGeneral.m_strSongsList.Length;
						songsList = BelteVia.Class.clsGeneral.m_strSongsList;
						BelteVia.Class.clsGeneral.m_strSongsList = null; 
						break;
						case "GENRE":
						noOfSongs = objPlayer.GetNoOfSongsInAGenre(strListName);
						songsList = objPlayer.GetSongsForAGenre(strListName,0,noOfSongs);


						break;
				}

				objNowPlaying = new clsNowPlaying();

				objNowPlaying.CloseWMP();

				// Mode 1, paths given directly: field 0 before any '@' of each entry is joined
				// with '?', and all songs are queued in one call.
				if(BelteVia.Class.clsGeneral.m_strQueuePlay.Equals(1))	//Full length action
				{				

					strListOfSongs = new StringBuilder();

					for(int index=0; index < noOfSongs; index++)
					{
						strListOfSongs.Append(songsList[index].Split("@".ToCharArray())[0]).Append("?");
					}

					objNowPlaying.AddListofSongsToWMPNowPlaying(strListOfSongs.ToString(),noOfSongs);

				}
				else if(BelteVia.Class.clsGeneral.m_strQueuePlay.Equals(2))
				{
					// Mode 2, library records: field 4 of each '@'-split record is queued in
					// batches of 20. Example: 45 songs give 2 full batches, 0–19 and 20–39, then a
					// last batch of 5, 40–44.
					int tempNoofSongs=20;
					int tempFullCount=noOfSongs/tempNoofSongs;
					int tempcount = 0; 	
					int tempContinuingcount = 0;
				
					for(int x=1;x<=tempFullCount;x++)
					{
						strListOfSongs = new StringBuilder();

						for(;tempcount<(x*tempNoofSongs);tempcount++)
						{
							strListOfSongs.Append(songsList[tempcount].Split("@".ToCharArray())[4]).Append("?");
						}

						objNowPlaying.AddListofSongsToWMPNowPlaying(strListOfSongs.ToString(),tempNoofSongs);
					}

					if(noOfSongs != tempcount)
					{
						strListOfSongs = new StringBuilder();
        
						for(;tempcount<noOfSongs;tempcount++)
						{
							strListOfSongs.Append(songsList[tempcount].Split("@".ToCharArray())[4]).Append("?");
							tempContinuingcount++;
						}
						objNowPlaying.AddListofSongsToWMPNowPlaying(strListOfSongs.ToString(),tempContinuingcount);
					}
				}

				objNowPlaying.CloseWMP();
				
				// Set by AddAListOfSongsandPlay: the list's first song, already playing and queued
				// again behind itself, sits at index 1 and is removed.
				if(BelteVia.Class.clsGeneral.m_boolSongsNotSelected)
				{
					objNowPlaying.RemoveASongFromNowPlaying(1);
					BelteVia.Class.clsGeneral.m_boolSongsNotSelected = false;
				}

				objNowPlaying.CloseWMP();
			}
			catch
			{
			}
			finally
			{
				// Clearing the type and name in finally means the next request starts clean, even
				// after a failed load.
				BelteVia.Class.clsGeneral.m_boolPreviousTaskRunning = false;
				songsList = null;
				BelteVia.Class.clsGeneral.m_strListType = "";
				BelteVia.Class.clsGeneral.m_strListName ="";
				
				
				 objPlayer.Dispose();
				if (objNowPlaying != null)
				{
					objNowPlaying.Dispose();
				}
			}
		}


		#endregion

		#region Method for After Trial Period Timer
		private void BranonorTrialTimer_Tick(object sender, System.EventArgs e)
		{
		}
		#endregion

		private void BranonorPicBox_Click(object sender, System.EventArgs e)
		{
		
		}

        #region Method For Session End
        protected override void WndProc(ref Message m)
		{
     
			const int WM_QUERYENDSESSION = 0x0011; 
			// On WM_QUERYENDSESSION (0x0011), base handling runs first so the default reply goes
			// back. Then the icon is hidden and reallyQuit lets Close exit instead of minimizing,
			// so logoff or shutdown proceeds.
			if (m.Msg == WM_QUERYENDSESSION) 
			{ 
				base.WndProc(ref m); 
				NiveusnotifyIcon.Visible = false;
				reallyQuit=true; 
				this.Close();
			} 
			else 
			{ 
				// Call the default window function. 
				base.WndProc(ref m); 
            } 
		}
        #endregion
    }
}
