/*
 * A full-screen settings form for a handheld device that finds servers on the network, lets the
 * user pick a room, test a connection and save it. Discover starts three one-shot thread timers:
 * one sends "HI_BRANONOR" after 100 ms, one sends "BYE_BRANONOR" after 2000 ms, and one stops
 * receiving and tears down the receiver's socket after 8000 ms, while cmbRoom is handed to
 * Receiveme on the UI thread. Choosing a room splits the receiver's server info into room, IP and
 * port fields, which Test passes to ConnectServer and Activate saves and copies into the static
 * clsMessage fields that Reset reads. Almost every step swallows exceptions, so failures show only
 * as unchanged controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Net;

using ZenviNex.Classes;
using ZenviNex.BranonorWebReference;
using ZenviNex;

namespace ZenviNex
{
	public class BranonorSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Loaded in the constructor and drawn by OnPaintBackground; stays null if the resource
		/// could not be read.
		/// </summary>
		System.Drawing.Image m_Imagebackground = null;

		private ImageLabelButton imgResultLabel;
		private ImageButton imgDiscover;
		private ImageButton imgActivate;
		private ImageButton imgNew;
		private ImageButton imgEdit;
		private ImageButton imgRemove;
		private ImageButton imgTest;
		private ImageButton imgReset;
		private ImageButton imgPower;
		private ImageButton imgNetwork;
		private ImageButton imgBack;

		private ZenviNex.Classes.clsConnection m_objConnection = new ZenviNex.Classes.clsConnection();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
 
		private System.Threading.TimerCallback objBroadCastTimerCallback1 = null;
		private System.Threading.TimerCallback objBroadCastTimerCallback2 = null;
		private System.Threading.TimerCallback objBroadCastTimerCallback3 = null;
		/// <summary>
		/// Kept in fields so Back and the exit tick can dispose them; each is created with period
		/// -1, so it fires once.
		/// </summary>
		private System.Threading.Timer objBroadCastTimerThread1 = null;
		private System.Threading.Timer objBroadCastTimerThread2 = null;
		private System.Threading.Timer objBroadCastTimerThread3 = null;
		
		/// <summary>
		/// Bit flags for SHFullScreen; Load passes each hide flag in its own call rather than
		/// combining them.
		/// </summary>
		private const uint SHFS_SHOWTASKBAR          = 0x0001;
		private const uint SHFS_HIDETASKBAR          = 0x0002;
		private const uint SHFS_SHOWSIPBUTTON        = 0x0004;
		private const uint SHFS_HIDESIPBUTTON        = 0x0008;
		private const uint SHFS_SHOWSTARTICON        = 0x0010;
		private const uint SHFS_HIDESTARTICON        = 0x0020;
		
		/// <summary>
		/// Read in Load while this form briefly holds mouse capture, then passed to SHFullScreen.
		/// </summary>
		private IntPtr hwnd;
		private System.Windows.Forms.ComboBox cmbRoom;

		/// <summary>
		/// Filled by cmbRoom_SelectedIndexChanged from the chosen server entry; empty until a room
		/// has been selected.
		/// </summary>
		private string m_strServerIp = "";
		private string m_strPort = "";
		private string m_strRoom = "";

		private Receiver objMsgReceiver;

		/// <summary>
		/// Counts one-second ticks of tmrDiscoverExit; cleanup runs when it passes 8, so on the
		/// ninth tick.
		/// </summary>
		private int intTimeCtr = 0;
		private System.Windows.Forms.Timer tmrDiscoverExit;

		public BranonorSettings()
		{
			// Runs first so cmbRoom and tmrDiscoverExit exist before anything else touches them.
			InitializeComponent();
			try
			{
				components = new System.ComponentModel.Container();

				this.MinimizeBox = false;
				// The image buttons are only created here; Load sets their images, positions and
				// click handlers and adds them to the form.
				imgNew = new ImageButton();
				imgEdit = new ImageButton();
				imgPower = new ImageButton();
				imgNetwork = new ImageButton();

				imgRemove = new ImageButton();
				imgTest = new ImageButton();
				imgActivate = new ImageButton();
				imgDiscover = new ImageButton();

				imgBack = new ImageButton();
				imgReset = new ImageButton();
				
				imgResultLabel = new ImageLabelButton();

				this.m_Imagebackground = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Settings.Background.jpg"));
			}
			catch{}
			// A separate try, so the receiver is still created when button or background loading
			// fails; if this throws, objMsgReceiver stays null.
			try
			{
				this.objMsgReceiver = new Receiver();
			}
			catch{}
		 }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the component container before the base form; any exception during disposal
			// is swallowed.
			try
			{
                if (components != null) 
				{
					components.Dispose();
				}
				
				base.Dispose( disposing );
				GC.SuppressFinalize(this);

				System.GC.Collect();
			}
			catch{}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbRoom = new System.Windows.Forms.ComboBox();
			this.tmrDiscoverExit = new System.Windows.Forms.Timer();
			// 
			// cmbRoom
			// 
			this.cmbRoom.Location = new System.Drawing.Point(104, 63);
			this.cmbRoom.Size = new System.Drawing.Size(126, 22);
			this.cmbRoom.SelectedIndexChanged += new System.EventHandler(this.cmbRoom_SelectedIndexChanged);
			// 
			// tmrDiscoverExit
			// 
			this.tmrDiscoverExit.Interval = 1000;
			this.tmrDiscoverExit.Tick += new System.EventHandler(this.tmrDiscoverExit_Tick);
			// 
			// BranonorSettings
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = Color.FromArgb(8,97,189);
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.cmbRoom);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Settings";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.BranonorSettings_Load);

		}
		#endregion

		/* Form Load events codings*/
		private void BranonorSettings_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Taking capture lets GetCapture return this form's window handle, which the
				// SHFullScreen calls below need.
				this.Capture = true;
				hwnd = ZenviNexService.GetCapture();
				this.Capture = false;
				// Hide taskbar
				ZenviNexService.SHFullScreen(hwnd,SHFS_HIDETASKBAR);
				// Hide start icon
				ZenviNexService.SHFullScreen(hwnd,SHFS_HIDESTARTICON);
				// Hide SIP button
				ZenviNexService.SHFullScreen(hwnd,SHFS_HIDESIPBUTTON);
				//Keep position of this form window
				this.Height = 320;
				// Height is set first, then the form is maximized and placed at 0,0 with no
				// border, box buttons or menu.
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				this.ControlBox = false;
				this.Menu = null;
				this.FormBorderStyle = FormBorderStyle.None;
				this.MaximizeBox = false;
				this.MinimizeBox = false;

				this.Location = new Point(0,0);

				// Hidden until Test or Activate has a result to show.
				this.imgResultLabel.Visible = false;
				// Power button
				LoadImageButton(imgPower,"Power_0.jpg","Power_1.jpg",8,8,30,28).Click += new EventHandler(this.PowerButton_Click);
				// BackButton
				LoadImageButton(imgBack,"Back_0.jpg","Back_1.jpg",178,286,57,28).Click += new EventHandler(BackButton_Click);
 
				// ResultLabel
				LoadImageLabelButton(imgResultLabel,"ResultLabel_0.jpg","ResultLabel_0.jpg",79,240,145,20).Enabled = false;
				// DiscoverButton
				LoadImageButton(imgDiscover,"Discover_0.jpg","Discover_1.jpg",81,100,140,25).Click += new EventHandler(this.DiscoverButton_Click);
				// TestButton
				LoadImageButton(imgTest,"TestConnect_0.jpg","TestConnect_1.jpg",81,135,140,25).Click += new EventHandler(this.TestButton_Click);
				// ActivateButton
				LoadImageButton(imgActivate,"Activate_0.jpg","Activate_1.jpg",81,170,140,25).Click += new EventHandler(this.ActivateButton_Click);
				// ResetButton
				LoadImageButton(imgReset,"ResetMCE_0.jpg","ResetMCE_1.jpg",81,205,140,25).Click += new EventHandler(this.ResetButton_Click);

				// Activate starts enabled; picking a room later disables it until a test succeeds.
				this.imgActivate.Enabled = true;
				this.cmbRoom.Items.Clear();
				this.objMsgReceiver.ClearMessages();
			}
			catch{}
		}
		
		/// <summary>
		/// Does not call the base method, so the background image is the only thing painted behind
		/// the controls.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.DrawImage(m_Imagebackground, 0, 0); 
		}

		/// <summary>
		/// The receiver and the timers are released in separate try blocks, so a failure disposing
		/// the receiver does not stop the timers being disposed before the form closes.
		/// </summary>
		private void BackButton_Click(object sender, System.EventArgs e)
		{
			// kill the timers
			try
			{
				if (objMsgReceiver != null)
				{
					objMsgReceiver.Dispose();
				}
			}
			catch{}

			// terminate all threads
			try
			{
				if (objBroadCastTimerThread1 != null)
				{
					objBroadCastTimerThread1.Dispose();
				}
					
				if (objBroadCastTimerThread2 != null)
				{
					objBroadCastTimerThread2.Dispose();
				}
					
				if (objBroadCastTimerThread3 != null)
				{
					objBroadCastTimerThread3.Dispose();
				}
			}
			catch{}
			// Release the form's resources and close it
			try
			{
				this.Dispose(true);
				this.Close();
			}
			catch{}
		}
		
		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				string StrServiceAddress;
				ZenviNex.BranonorWebReference.BranonorServiceService objBranonorService;

				StrServiceAddress = "http://" + clsMessage.msg_strServerIpAddress.Trim() + ":" + clsMessage.msg_strServerPort.Trim() + "/" + clsMessage.msg_strServerService;

				objBranonorService = new ZenviNex.BranonorWebReference.BranonorServiceService(StrServiceAddress.Trim());
				// Started with no callback or state, so the outcome of the reset is never observed
				// here.
				objBranonorService.BeginResetMCE(null,null);
			}
			catch{}
		}
		
		/// <summary>
		/// Does nothing unless the room box has text.
		/// </summary>
		private void ActivateButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.cmbRoom.Text.Trim().Length > 0)
				{
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						clsConnection objConnection = new clsConnection();
						// If saving throws, the static clsMessage fields are left unchanged and
						// the label reports failure instead.
						objConnection.SaveServerSetting(m_strServerIp,m_strPort,m_strRoom);
						imgResultLabel.Text = "            Activated    ";
						
						// Copied into the shared static fields that ResetButton_Click uses to
						// build its URL.
						ZenviNex.Classes.clsMessage.msg_strServerIpAddress = m_strServerIp;
						ZenviNex.Classes.clsMessage.msg_strServerPort = m_strPort;
						ZenviNex.Classes.clsMessage.msg_strServerRoom = m_strRoom;

						imgReset.Enabled = true;
					}
					catch{imgResultLabel.Text = "      Activation Failed ";}

					imgResultLabel.Refresh();
					this.imgResultLabel.Visible = true;
					Cursor.Current = Cursors.Default;
				}
			}
			catch{}
		}

		private bool CheckConnection()
		{
			bool blnRetVal = false;
			try
			{
				System.Net.IPHostEntry objHostInfo = System.Net.Dns.GetHostByName(System.Net.Dns.GetHostName());
				System.Net.IPAddress[] objIPList = objHostInfo.AddressList;
				string strIP = objIPList[0].ToString();

				string strLoopback = "127.0.0.1";
				if (!(strIP.Equals(strLoopback)))
				{
					blnRetVal = true;
				}
			}
			catch{}
			return blnRetVal;
		}

		private void DiscoverButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.CheckConnection())
				{
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						// Starts the one-second counter that disposes the receiver and timers
						// after about nine seconds.
						tmrDiscoverExit.Enabled = true;
						cmbRoom.Items.Clear();
						objBroadCastTimerCallback1 = new System.Threading.TimerCallback(this.initSendMe);
						objBroadCastTimerThread1 = new System.Threading.Timer(objBroadCastTimerCallback1,null,2000,-1);
					}
					catch{}
					try
					{
						objBroadCastTimerCallback2 = new System.Threading.TimerCallback(this.initSending);
						objBroadCastTimerThread2 = new System.Threading.Timer(objBroadCastTimerCallback2, null, 100, -1);
					}
					catch{}
					try
					{
						objBroadCastTimerCallback3 = new System.Threading.TimerCallback(this.TerminateSending);
						objBroadCastTimerThread3 = new System.Threading.Timer(objBroadCastTimerCallback3, null, 8000, -1);
					}
					catch{}
					
					try
					{
						try
						{
							// Runs on the UI thread while the thread timers send and later stop;
							// setting SelectedIndex to 0 raises SelectedIndexChanged, which fills
							// the server fields, and throws if the list is empty, skipping the
							// enabling of Test.
							this.objMsgReceiver.Receiveme(this.cmbRoom);
							cmbRoom.SelectedIndex = 0;
							imgTest.Enabled = true;
							this.CursorClose(sender, e);
						}
						catch{}
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}

				}
				else
				{
					// Without a network address, Test and Activate are both disabled.
					MessageBox.Show("Check Network Connection","Branonor Pocket Remote");
					imgTest.Enabled = false;
					imgActivate.Enabled = false;
				}
			}
			catch{}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			Cursor.Current = Cursors.Default;
	
		}

		/// <summary>
		/// Sets the wait cursor and then the default one, so the net effect is the default cursor.
		/// </summary>
		private void CursorClose(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Current = Cursors.Default;
			}
			catch{}
		}

		/// <summary>
		/// Called on a thread-pool thread about 2000 ms after Discover, after initSending's 100 ms
		/// message.
		/// </summary>
		private void initSendMe(object state)
		{
			try
			{
				new Receiver();
				objMsgReceiver.Sendme("BYE_BRANONOR");
			}
			catch{}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Fires about 8000 ms after Discover; clearing the static flag and destroying the socket
		/// end receiving before the receiver is disposed.
		/// </summary>
		private void TerminateSending(object state)
		{
			Cursor.Current = Cursors.Default;
			try
			{
				ZenviNex.Classes.clsMessage.boolContinueReceiving = false;
				this.objMsgReceiver.DestructSocket();
				this.objMsgReceiver.Dispose();
			}
			catch{}
			Cursor.Current = Cursors.Default;
			
		}

		/// <summary>
		/// The first timer to fire, about 100 ms after Discover.
		/// </summary>
		private void initSending(object state)
		{
			try
			{
				new Receiver();
				objMsgReceiver.Sendme("HI_BRANONOR");
			}
			catch{}
		}
		
		/// <summary>
		/// Shows a separate log-off form in front of this one without waiting for it to close.
		/// </summary>
		private void PowerButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				BranonorLogOff objLogOff = new BranonorLogOff();
				objLogOff.BringToFront();
				objLogOff.Visible = true;
			}
			catch(Exception){}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		
		private void tmrDiscoverExit_Tick(object sender, System.EventArgs e)
		{
			intTimeCtr ++;
			// With a 1000 ms interval this fires on the ninth tick, about a second after
			// TerminateSending.
			if (intTimeCtr > 8)
			{
				try
				{
					// Resetting the counter and disabling the timer lets a later Discover start a
					// fresh nine-second window.
					intTimeCtr = 0;
					tmrDiscoverExit.Enabled = false;
					this.CursorClose(sender, e);
				}
				catch{}
				// kill the timers
				try
				{
					if (objMsgReceiver != null)
					{
						objMsgReceiver.Dispose();
					}
				}
				catch{}

				// terminate all threads
				try
				{
					if (objBroadCastTimerThread1 != null)
					{
						objBroadCastTimerThread1.Dispose();
					}
					
					if (objBroadCastTimerThread2 != null)
					{
						objBroadCastTimerThread2.Dispose();
					}
					
					if (objBroadCastTimerThread3 != null)
					{
						objBroadCastTimerThread3.Dispose();
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// Disables Activate so each newly chosen room must pass Test first.
		/// </summary>
		private void cmbRoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				imgResultLabel.Visible = false;
				
				imgActivate.Enabled = false;
				if (cmbRoom.SelectedIndex >= 0)
				{
					imgTest.Enabled = true;
					string[] result = (this.objMsgReceiver.getServerInfo(cmbRoom.SelectedIndex)).Split(new Char[] {'&'});
					this.m_strRoom = result[0];
					this.m_strServerIp = result[1];
					this.m_strPort = result[2];
				}
			}
			catch{}
		}
		
		private void TestButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ZenviNex.Classes.clsConnection objConnection = new ZenviNex.Classes.clsConnection();

				if (cmbRoom.Text.Trim().Length > 0)
				{
					// The returned text is shown directly; Activate is enabled only when it
					// matches the success message after trimming both strings.
					string Result = objConnection.ConnectServer(m_strServerIp,m_strPort,m_strRoom);
					imgResultLabel.Text = "     " + Result;
					imgResultLabel.Refresh();
					if (Result.Trim() == clsMessage.m_MsgServerConnectionSuccess.Trim())
					{
						imgActivate.Enabled = true;
					}
				}

				// Shown even when the room box is empty, in which case it keeps whatever text it
				// last had.
				this.imgResultLabel.Visible = true;
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Current = Cursors.Default;
			}
			catch{Cursor.Current = Cursors.Default;}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		
		/// <summary>
		/// This loads the up and down images from embedded resources under
		/// "ZenviNex.Images.Settings." and adds the button to the form. It returns the button so
		/// the caller can attach Click.
		/// </summary>
		private ImageButton LoadImageButton(ImageButton ImgButtonName,string StrFileButtUp,string StrFileButtDown,int iX,int iY,int iWidth,int iHeight)
		{
			ImgButtonName.Type = ImageButton.ButtonType.Button;

			// Resource names join the prefix and file name, e.g. "Power_0.jpg" becomes
			// "ZenviNex.Images.Settings.Power_0.jpg"; if one is missing the Bitmap cannot be
			// built, and since Load wraps all calls in one try, later buttons are then not added.
			ImgButtonName.ImageButtonUp = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Settings." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Settings." + StrFileButtDown));

			ImgButtonName.Location = new Point(iX,iY);
			ImgButtonName.Size = new System.Drawing.Size(iWidth,iHeight);
			// Matches the form colour so the button blends with the background.
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}
		/// <summary>
		/// Same steps as LoadImageButton for the label type; Load passes the same image for up and
		/// down, so the result label looks the same when pressed.
		/// </summary>
		private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName,string StrFileButtUp,string StrFileButtDown,int iX,int iY,int iWidth,int iHeight)
		{
			ImgButtonName.Type = ImageLabelButton.ButtonType.Button;

			ImgButtonName.ImageButtonUp = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Settings." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Settings." + StrFileButtDown));

			ImgButtonName.Location = new Point(iX,iY);
			ImgButtonName.Size = new System.Drawing.Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}
	}
}
