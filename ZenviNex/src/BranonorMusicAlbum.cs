using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Reflection;
using ZenviNex.Classes;
using ZenviNex.BranonorWebReference;

namespace ZenviNex
{
	/// <summary>
	/// Key handling, clicks and both Windows Forms timers run on the UI thread; only the album
	/// picture callback runs elsewhere and marshals back through Invoke.
	/// </summary>
	public class BranonorMusicAlbum : System.Windows.Forms.Form
	{


		/// <summary>
		/// Flags for the shell's SHFullScreen call in BranonorMusicAlbum_Load, where only the three
		/// hide flags are passed.
		/// </summary>
		private const uint SHFS_SHOWTASKBAR = 0x0001;
		private const uint SHFS_HIDETASKBAR = 0x0002;
		private const uint SHFS_SHOWSIPBUTTON = 0x0004;
		private const uint SHFS_HIDESIPBUTTON = 0x0008;
		private const uint SHFS_SHOWSTARTICON = 0x0010;
		private const uint SHFS_HIDESTARTICON = 0x0020;

		/// <summary>
		/// Which column has keyboard focus: true means the song labels on the right, false the
		/// command buttons on the left. Up, Down and Enter in OnKeyDown branch on it, Left and
		/// Right switch it, and the command handlers set it to false.
		/// </summary>
		private bool m_BoolRight = true;
		/// <summary>
		/// Set by a Home click that reached the service; the next tmrVolumeStrip tick then closes
		/// the other registered screens and this one.
		/// </summary>
		private bool m_BoolGoHomePage = false;
		private clsNewPlayList objPlayList;
		/// <summary>
		/// Absolute index of the song in the first label; a page covers this index and the six
		/// after it, and scrolling moves it by ImageLabels.Length.
		/// </summary>
		private int _iStartingSongIndex = 0;
		/// <summary>
		/// One of GENRE, ALBUM, ARTIST, PLAYLIST or ALLSONGS; it picks the clsNewPlayList fill
		/// method used when scrolling and is passed with m_strParentName when a whole collection is
		/// queued.
		/// </summary>
		private string m_strParentType = "";
		private string m_msgAddingSongs = "Adding Songs";
		/// <summary>
		/// Written back into objPlayList.m_iNoOfParentItems when the form is disposed with
		/// disposing set.
		/// </summary>
		public int m_ParentItems = 0;
		/// <summary>
		/// Song that Play starts when a selection exists: the index just toggled on, or after a
		/// toggle off the newest remaining selection, or -1 when none remain.
		/// </summary>
		int SelectedSongIndex;
		/// <summary>
		/// Set through SearchSongIndex and handed to addSongsForSearch, so it has to be assigned
		/// before LoadSongForSearch runs.
		/// </summary>
		private int m_SearchSelectedSongIndex = 0;
		/// <summary>
		/// Set through SelectedForm; the value SONG disables the Add All button in Load and in
		/// LoadSongForSearch.
		/// </summary>
		private string strSelectedForm="";
		/// <summary>
		/// Album, genre or artist name; for PLAYLIST it holds the play list index as text, which
		/// the scroll handlers parse back with Convert.ToInt32.
		/// </summary>
		private string m_strParentName = "";
		/// <summary>
		/// Key handed to objPlayList.GetAlbumImage when the album picture is drawn.
		/// </summary>
		private string m_strAlbumartPath = "";
		/// <summary>
		/// Blink counter for the result message; tmrMsg_Tick hides the message and resets it to 0
		/// once it reaches 8.
		/// </summary>
		private int m_iMsgStatus = 0;

		/// <summary>
		/// Selected songs as boxed absolute indices, in the order they were chosen and without
		/// duplicates. Item_Click maintains it, and DisplayCurrentPageNo reads it to restore the
		/// pressed state after a page change.
		/// </summary>
		private ArrayList objSelectedSongs = new ArrayList();

		/// <summary>
		/// Window handle obtained in Load for the full-screen shell calls.
		/// </summary>
		IntPtr hwnd;
		/// <summary>
		/// Proxy for the remote service; each remote action builds a new one from m_strWebService
		/// before calling it.
		/// </summary>
		BranonorServiceService BranonorWebService;
		string m_strWebService;

		/// <summary>
		/// One-shot timer that loads the album picture 400 ms after a Load method fills the list;
		/// kept in a field so Dispose and cmdView_Click can stop it.
		/// </summary>
		System.Threading.TimerCallback objLoadAlbumThreadCallBack;
		System.Threading.Timer objLoadAlbumTimerThread;

		private ImageButton m_img_AddAll;	
		private ImageButton m_img_Play;
		private ImageButton m_img_Queue;
		private ImageButton m_imgScrollup;
		private ImageButton m_imgScrolldown;
		private ImageButton m_imgBack;
		private ImageButton m_imgPower;
		private ImageButton m_imgView;
		private ImageButton m_imgVolumeUp;
		private ImageButton m_imgVolumeDown;
		private ImageButton m_imgHome;
		private ImageButton imgSpeaker;
	
		private ImageLabelButton m_imgLabel1;
		private ImageLabelButton m_imgLabel2;
		private ImageLabelButton m_imgLabel3;
		private ImageLabelButton m_imgLabel4;
		private ImageLabelButton m_imgLabel5;
		private ImageLabelButton m_imgLabel6;
		private ImageLabelButton m_imgLabel7;
		private ImageLabelButton m_imgLabel8;
		private ImageLabelButton m_imgResultLabel;
		private ImageLabelButton m_imgNoLabel;

		private Image m_Imagebackground;
		private Image m_ImagePictureBox;
		/// <summary>
		/// The seven song slots in screen order; its Length of 7 is the page size used by
		/// scrolling, page numbering and the selection arithmetic.
		/// </summary>
		private ImageLabelButton[] ImageLabels;
		private System.Windows.Forms.Timer tmrMsg;
		private System.Windows.Forms.PictureBox pbTitle;
		private System.Windows.Forms.PictureBox pbAlbum;
		private System.Windows.Forms.Panel panelVolume;
		private System.Windows.Forms.Timer tmrVolumeStrip;
		private System.Windows.Forms.PictureBox pbVolumeStrips;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds every control first and the web service address last. A failure while building
		/// the proxy only clears clsMessage.msg_boolConnectionStatus, so the form still opens and
		/// the remote buttons later report that no connection exists.
		/// </summary>
		public BranonorMusicAlbum()
		{
			InitializeComponent();
			// Replaces the null container left by InitializeComponent, so Dispose has a container
			// to release.
			components = new System.ComponentModel.Container();

			m_imgPower = new ImageButton();	
			m_img_AddAll = new ImageButton();	
			m_img_Play = new ImageButton();
			m_img_Queue = new ImageButton();
			m_imgScrollup = new ImageButton();
			m_imgScrolldown = new ImageButton();
			m_imgView = new ImageButton();
			m_imgBack = new ImageButton();
			m_imgVolumeUp = new ImageButton();
			m_imgVolumeDown = new ImageButton();
			m_imgHome = new ImageButton();
			imgSpeaker = new ImageButton();

			m_imgLabel1 = new ImageLabelButton();
			m_imgLabel2 = new ImageLabelButton();
			m_imgLabel3 = new ImageLabelButton();
			m_imgLabel4 = new ImageLabelButton();
			m_imgLabel5 = new ImageLabelButton();
			m_imgLabel6 = new ImageLabelButton();
			m_imgLabel7 = new ImageLabelButton();
			m_imgLabel8 = new ImageLabelButton();
			m_imgLabel8 = new ImageLabelButton();
			m_imgResultLabel = new ImageLabelButton();
			m_imgNoLabel = new ImageLabelButton();

			// Both pictures are read from resources embedded in this assembly: the volume strip
			// fills the volume panel and the background is painted in OnPaintBackground.
			m_ImagePictureBox = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
			m_Imagebackground = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum.MusicScreen.jpg"));
			pbTitle = new PictureBox();
			this.pbTitle.Top = 39;
			this.pbTitle.Left = 82;
			this.pbTitle.Width = 156;
			this.pbTitle.Height = 23;
			pbAlbum=new PictureBox();
			this.pbAlbum.Top=49;
			this.pbAlbum.Left=4;
			this.pbAlbum.Width=54;
			this.pbAlbum.Height=54;
			this.pbAlbum.SizeMode=PictureBoxSizeMode.StretchImage;
			// Stays hidden until DrawAlbumImage has a decoded picture to show.
			this.pbAlbum.Visible=false;
			
			this.Controls.Add(this.pbTitle);
			this.Controls.Add(this.pbAlbum);
			// The strip picture is already on the panel from InitializeComponent. InitControls
			// runs after this and brings each panel button to the front, so the three buttons end
			// up over the strip image.
			this.pbVolumeStrips.Image=this.m_ImagePictureBox;
			this.panelVolume.Controls.Add(this.pbVolumeStrips);
			this.pbVolumeStrips.BringToFront();
			this.MouseMove += new MouseEventHandler(BranonorMusicAlbum_MouseMove);
			this.tmrVolumeStrip.Tick += new EventHandler(tmrVolumeStrip_Tick);
			this.InitControls();
			try
			{
				this.m_strWebService = "http://" + clsMessage.msg_strServerIpAddress.Trim() + ":" + clsMessage.msg_strServerPort.Trim() + "/" + clsMessage.msg_strServerService.Trim();
				this.BranonorWebService = new BranonorServiceService(this.m_strWebService);
			}
			catch (System.Exception)
			{
				clsMessage.msg_boolConnectionStatus=false;
			}
			// Registers the open form in clsMessage; imgBack_Click and FormClose set this back to
			// null.
			clsMessage.staticObjBranonorMusicAlbum = this;
		}

		/// <summary>
		/// Each step has its own empty catch, so a failure in one step, such as objPlayList still
		/// being null because no Load method ran, does not stop the later steps or base.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				try
				{
					tmrVolumeStrip.Enabled=false;
					this.tmrVolumeStrip.Dispose();
					// A pending album picture must not be drawn on the closed screen.
					if (objLoadAlbumTimerThread != null) objLoadAlbumTimerThread.Dispose();
				}
				catch{}
				try
				{
					// After clearing, the shared play list is given back the item count held in
					// m_ParentItems instead of this screen's song count. Not when the garbage
					// collector finalizes a list closed earlier: the play list is the open one's.
					if (disposing)
					{
						objPlayList.clearMusicInfo();
						objPlayList.m_iNoOfParentItems = m_ParentItems;
					}
				}
				catch{}
				try
				{
					this.m_Imagebackground.Dispose();
					m_imgPower.Dispose();
					m_imgScrollup.Dispose();
					m_imgScrolldown.Dispose();
					m_imgBack.Dispose();
				}
				catch{}
				try
				{
					if( components != null )
						components.Dispose();
					base.Dispose( disposing );
				}
				catch{}
			}
			catch{}
		}

		/// <summary>
		/// Creates the two Windows Forms timers and the hidden volume panel, a 240x24 strip at y
		/// 296, and sets up the borderless 240x320 form. The 2000 ms interval of tmrVolumeStrip is
		/// how long the volume panel stays up.
		/// </summary>
		private void InitializeComponent()
		{
			this.tmrMsg = new System.Windows.Forms.Timer();
			this.panelVolume=new Panel();
			this.pbVolumeStrips=new PictureBox();
			this.tmrVolumeStrip=new System.Windows.Forms.Timer();
			this.tmrMsg.Tick += new System.EventHandler(this.tmrMsg_Tick);
			this.panelVolume.Controls.Add(this.pbVolumeStrips);
			this.panelVolume.Location=new Point(0,296);
			this.panelVolume.Size=new System.Drawing.Size(240, 24);
			this.panelVolume.Visible=false;
			this.pbVolumeStrips.Size=new System.Drawing.Size(240, 24);
			this.tmrVolumeStrip.Interval=2000;
			// 
			// BranonorMusicAlbum
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = System.Drawing.Color.FromArgb(8, 97, 189);
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.panelVolume);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BranonorMusic_Closing);
			this.Load += new System.EventHandler(this.BranonorMusicAlbum_Load);

		}

		/// <summary>
		/// Creates all buttons and labels from embedded pictures and wires their Click handlers.
		/// The Load helpers build a new control on each call, so the fields are set from their
		/// return values; the three panel buttons keep the returned control only long enough to
		/// wire Click.
		/// </summary>
		private void InitControls()
		{
			ImageButton btnVolumeDown = LoadImageButtonToPanel(m_imgVolumeDown, "VolumeDown_0.jpg","VolumeDown_1.jpg", 6, 2, 30, 20);
			btnVolumeDown.Click += new EventHandler(this.imgVolumeDown_Click);
			ImageButton btnVolumeUp = LoadImageButtonToPanel(m_imgVolumeUp, "VolumeUp_0.jpg","VolumeUp_1.jpg", 203, 2, 30, 20);
			btnVolumeUp.Click += new EventHandler(this.imgVolumeUp_Click);
			ImageButton btnHome = LoadImageButtonToPanel(m_imgHome, "Home_0.jpg","Home_1.jpg", 103, 2, 31, 20);
			btnHome.Click += new EventHandler(this.imgHome_Click);
			
			imgSpeaker.Type  = ImageButton.ButtonType.Button;
			imgSpeaker.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_0.jpg"));
			imgSpeaker.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_1.jpg"));
			imgSpeaker.Location = new Point(43,9);
			imgSpeaker.Size = new Size(28,26);
			imgSpeaker.BackColor = this.BackColor;
			this.Controls.Add(imgSpeaker);
			imgSpeaker.Click += new EventHandler(this.imgSpeaker_Click);

			// The four command buttons stack at x 4 every 30 pixels (y 125, 155, 185, 215);
			// OnKeyDown moves the pressed highlight through them together with Power and Back.
			ImageButton btnCmdPlay = this.m_img_Play = LoadImageButton(this.m_img_Play, "Play_0.jpg","Play_1.jpg", 4, 125, 64, 22);
			btnCmdPlay.Click += new EventHandler(this.cmdPlay_Click);
			ImageButton btnCmdQueue = this.m_img_Queue = LoadImageButton(this.m_img_Queue, "Queue_0.jpg","Queue_1.jpg", 4, 155, 64, 22);
			btnCmdQueue.Click += new EventHandler(this.cmdQueue_Click);
			ImageButton btnCmdAddAll = this.m_img_AddAll = LoadImageButton(this.m_img_AddAll, "Addall_0.jpg","Addall_1.jpg", 4, 185, 64, 22);
			btnCmdAddAll.Click += new EventHandler(this.cmdAddAll_Click);
			ImageButton btnCmdView = this.m_imgView = LoadImageButton(this.m_imgView, "View_0.jpg","View_1.jpg", 4, 215, 64, 22);
			btnCmdView.Click += new EventHandler(this.cmdView_Click);

			ImageButton btnPower = this.m_imgPower = LoadImageButton(this.m_imgPower, "Power_0.jpg","Power_1.jpg", 8, 8, 30, 28);
			btnPower.Click += new EventHandler(this.imgPower_Click);
			ImageButton btnScrollUp = this.m_imgScrollup = LoadImageButton(this.m_imgScrollup, "Top_0.jpg","Top_1.jpg", 92, 284, 28, 28);
			btnScrollUp.Click += new EventHandler(this.imgScrollUp_Click);
			ImageButton btnScrollDown = this.m_imgScrolldown = LoadImageButton(this.m_imgScrolldown, "Down_0.jpg","Down_1.jpg", 131, 284, 28, 28);
			btnScrollDown.Click += new EventHandler(this.imgScrollDown_Click);
			ImageButton btnBack = this.m_imgBack = LoadImageButton(this.m_imgBack, "Back_0.jpg","Back_1.jpg", 172, 286, 57, 28);
			btnBack.Click += new EventHandler(this.imgBack_Click);

			// The result label starts hidden and disabled; tmrMsg_Tick makes it visible while it
			// blinks.
			this.m_imgResultLabel = LoadImageLabelButton(this.m_imgResultLabel, "Result_Label.jpg","Result_Label.jpg", 82, 263, 150, 17);
			this.m_imgResultLabel.Visible = false;
			this.m_imgResultLabel.Enabled = false;
			this.m_imgResultLabel.Text = "";
			this.m_imgResultLabel.ForeColor = System.Drawing.Color.LightYellow;
			this.m_imgResultLabel.Refresh();
			
			//Page Number Details
			this.m_imgNoLabel = LoadImageLabelButton(this.m_imgNoLabel, "No_Label.jpg", "No_Label.jpg", 2, 284, 85, 25);
			this.m_imgNoLabel.Text = "9999 of 9999";
			this.m_imgNoLabel.ForeColor = System.Drawing.Color.LightYellow;
			this.m_imgNoLabel.Refresh();
			this.m_imgNoLabel.Enabled = false;

			// Song labels sit at x 79, 25 pixels apart from y 67 down to y 217, and all of them
			// start hidden.
			this.m_imgLabel1 = LoadImageLabelButton(this.m_imgLabel1, "Label_0.jpg", "Label_1.jpg",79, 67, 156, 23);
			this.m_imgLabel1.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel1.MaxLengthOfText = 23;

			this.m_imgLabel2 = this.LoadImageLabelButton(this.m_imgLabel2, "Label_0.jpg", "Label_1.jpg", 79, 92, 156, 23);
			this.m_imgLabel2.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel2.MaxLengthOfText = 23;

			this.m_imgLabel3 = this.LoadImageLabelButton(this.m_imgLabel3, "Label_0.jpg", "Label_1.jpg", 79, 117,156, 23);
			this.m_imgLabel3.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel3.MaxLengthOfText = 23;

			this.m_imgLabel4 = this.LoadImageLabelButton(this.m_imgLabel4, "Label_0.jpg", "Label_1.jpg", 79, 142,156, 23);
			this.m_imgLabel4.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel4.MaxLengthOfText = 23;

			this.m_imgLabel5 = this.LoadImageLabelButton(this.m_imgLabel5, "Label_0.jpg","Label_1.jpg", 79, 167, 156, 23);
			this.m_imgLabel5.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel5.MaxLengthOfText = 23;
			this.m_imgLabel6 = this.LoadImageLabelButton(this.m_imgLabel6, "Label_0.jpg","Label_1.jpg", 79, 192,156, 23);
			this.m_imgLabel6.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel6.MaxLengthOfText = 23;
			this.m_imgLabel7 = this.LoadImageLabelButton(this.m_imgLabel7, "Label_0.jpg", "Label_1.jpg", 79, 217, 156, 23);
			this.m_imgLabel7.Click += new EventHandler(this.Item_Click);
			this.m_imgLabel7.MaxLengthOfText = 23;
		
			m_imgLabel1.Visible=false;
			m_imgLabel2.Visible=false;
			m_imgLabel3.Visible=false;
			m_imgLabel4.Visible=false;
			m_imgLabel5.Visible=false;
			m_imgLabel6.Visible=false;
			m_imgLabel7.Visible=false;

			// Index is the slot offset that Item_Click adds to _iStartingSongIndex, and it matches
			// each label's position in ImageLabels.
			m_imgLabel1.Index = 0;
			m_imgLabel2.Index = 1;
			m_imgLabel3.Index = 2;
			m_imgLabel4.Index = 3;
			m_imgLabel5.Index = 4;
			m_imgLabel6.Index = 5;
			m_imgLabel7.Index = 6;

			ImageLabels = new ImageLabelButton[7];
			ImageLabels[0] = m_imgLabel1;
			ImageLabels[1] = m_imgLabel2;
			ImageLabels[2] = m_imgLabel3;
			ImageLabels[3] = m_imgLabel4;
			ImageLabels[4] = m_imgLabel5;
			ImageLabels[5] = m_imgLabel6;
			ImageLabels[6] = m_imgLabel7;
		}

		private void BranonorMusic_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}


		/// <summary>
		/// Draws the background picture at the origin in place of the default fill; the base method
		/// is not called, so nothing is painted beneath it.
		/// </summary>
		protected override void  OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.DrawImage(m_Imagebackground,0,0);
		}


		/// <summary>
		/// Hides the shell's taskbar, Start icon and input panel button for this window, and
		/// applies the fixed 240x320 borderless layout at the origin once more.
		/// </summary>
		private void BranonorMusicAlbum_Load(object sender, System.EventArgs e)
		{
			this.Width = 240;
			this.Height = 320;
			// Capturing the mouse for a moment makes GetCapture return this form's window handle,
			// which SHFullScreen needs; the capture is released right after.
			this.Capture = true;
			hwnd = ZenviNexService.GetCapture();
			this.Capture = false;
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);    
			this.Width = 240;
			this.Height = 320;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ControlBox = false;
			this.Menu = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Location = new System.Drawing.Point(0,0);
			// Arms tmrVolumeStrip; each tick hides the volume panel and carries out a pending Home
			// request.
			this.tmrVolumeStrip.Enabled=true;
			// strSelectedForm has to be set through SelectedForm before the form loads for this
			// check to take effect.
			if (strSelectedForm.Trim().Equals("SONG"))
			{
				this.m_img_AddAll.Enabled = false;
			}
		}

		/// <summary>
		/// Drives a keypad interface: Pressed on the buttons and labels doubles as the keyboard
		/// highlight, Left and Right switch columns, Up and Down move the highlight, and Enter runs
		/// the highlighted item's click handler. Each case catches its own exceptions before
		/// base.OnKeyDown runs.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			object o = new object();
			EventArgs ea = new System.EventArgs();
			// Focus is taken first so later key presses reach the form rather than a child button.
			if (!this.Focused)
			{
				this.Focus();
			}
			
			switch(e.KeyCode)
			{
				case Keys.Up:
					try
					{
						// The left column cycles upward through Back, View, Add All, Queue, Play,
						// Power and on to Back again; when no button is highlighted, nothing
						// moves.
						if(!m_BoolRight)
						{
							if(this.m_imgBack.Pressed)
							{
								this.m_imgBack.Pressed = false;
								this.m_imgView.Pressed = true;
							}
							else if(this.m_imgView.Pressed)
							{
								this.m_imgView.Pressed = false;
								this.m_img_AddAll.Pressed = true;
							}
							else if(this.m_img_AddAll.Pressed)
							{
								this.m_img_AddAll.Pressed = false;
								this.m_img_Queue.Pressed = true;
							}
							else if(this.m_img_Queue.Pressed)
							{
								this.m_img_Queue.Pressed = false;
								this.m_img_Play.Pressed = true;
							}
							else if(this.m_img_Play.Pressed)
							{
								this.m_img_Play.Pressed = false;
								this.m_imgPower.Pressed = true;
							}
							else if(this.m_imgPower.Pressed)
							{
								this.m_imgPower.Pressed = false;
								this.m_imgBack.Pressed = true;
							}
						}
						else
						{
							// On the first label, Up turns to the previous page, wrapping to the
							// last one. The page refresh then keeps label 1 pressed only if its
							// new song is selected.
							if(this.m_imgLabel1.Pressed )
							{
								imgScrollUp_Click(o,e);
							}
							else if(this.m_imgLabel2.Pressed)
							{
								this.m_imgLabel2.Pressed = false;
								this.m_imgLabel1.Pressed = true;
							}
							else if(this.m_imgLabel3.Pressed)
							{
								this.m_imgLabel3.Pressed = false;
								this.m_imgLabel2.Pressed = true;
							}
							else if(this.m_imgLabel4.Pressed)
							{
								this.m_imgLabel4.Pressed = false;
								this.m_imgLabel3.Pressed = true;
							}
							else if(this.m_imgLabel5.Pressed)
							{
								this.m_imgLabel5.Pressed = false;
								this.m_imgLabel4.Pressed = true;
							}
							else if(this.m_imgLabel6.Pressed)
							{
								this.m_imgLabel6.Pressed = false;
								this.m_imgLabel5.Pressed = true;
							}
							else if(this.m_imgLabel7.Pressed)
							{
								this.m_imgLabel7.Pressed = false;
								this.m_imgLabel6.Pressed = true;
							}
							else if(this.m_imgLabel1.Visible)
							{
								this.m_imgLabel1.Pressed = true;
							}
						}
					}
					catch (System.Exception ex)	
					{
					}
					break;
				case Keys.Down:
					try
					{
						// Reverse of the Up cycle: Back, Power, Play, Queue, Add All, View and on
						// to Back again.
						if(!m_BoolRight)
						{
							if(this.m_imgBack.Pressed)
							{
								this.m_imgBack.Pressed = false;
								this.m_imgPower.Pressed = true;
							}
							else if(this.m_imgPower.Pressed)
							{
								this.m_imgPower.Pressed = false;
								this.m_img_Play.Pressed = true;
							}
							else if(this.m_img_Play.Pressed)
							{
								this.m_img_Play.Pressed = false;
								this.m_img_Queue.Pressed = true;
							}
							else if(this.m_img_Queue.Pressed)
							{
								this.m_img_Queue.Pressed = false;
								this.m_img_AddAll.Pressed = true;
							}
							else if(this.m_img_AddAll.Pressed)
							{
								this.m_img_AddAll.Pressed = false;
								this.m_imgView.Pressed = true;
							}
							else if(this.m_imgView.Pressed)
							{
								this.m_imgView.Pressed = false;
								this.m_imgBack.Pressed = true;
							}
						}
						else
						{
							// Moving past the last visible label, or down from label 7, turns to
							// the next page, wrapping to the first, and highlights its first
							// label.
							if(this.m_imgLabel1.Pressed)
							{
								this.m_imgLabel1.Pressed = false;
								if(this.m_imgLabel2.Visible)
								{
									this.m_imgLabel2.Pressed = true;
								}
								else
								{
									imgScrollDown_Click(o,e);
									this.m_imgLabel1.Pressed = true;
								}
							}
							else if(this.m_imgLabel2.Pressed)
							{
								this.m_imgLabel2.Pressed = false;
								if(this.m_imgLabel3.Visible)
								{
									this.m_imgLabel3.Pressed = true;
								}
								else
								{
									imgScrollDown_Click(o,e);
									this.m_imgLabel1.Pressed = true;
								}
							}
							else if(this.m_imgLabel3.Pressed)
							{
								this.m_imgLabel3.Pressed = false;
								if(this.m_imgLabel4.Visible)
								{
									this.m_imgLabel4.Pressed = true;
								}
								else
								{
									imgScrollDown_Click(o,e);
									this.m_imgLabel1.Pressed = true;
								}
							}
							else if(this.m_imgLabel4.Pressed)
							{
								this.m_imgLabel4.Pressed = false;
								if(this.m_imgLabel5.Visible)
								{
									this.m_imgLabel5.Pressed = true;
								}
								else
								{
									imgScrollDown_Click(o,e);
									this.m_imgLabel1.Pressed = true;
								}
							}
							else if(this.m_imgLabel5.Pressed)
							{
								this.m_imgLabel5.Pressed = false;
								if(this.m_imgLabel6.Visible)
								{
									this.m_imgLabel6.Pressed = true;
								}
								else
								{
									imgScrollDown_Click(o,e);
									this.m_imgLabel1.Pressed = true;
								}
							}
							else if(this.m_imgLabel6.Pressed)
							{
								this.m_imgLabel6.Pressed = false;
								if(this.m_imgLabel7.Visible )
								{
									this.m_imgLabel7.Pressed = true;
								}
								else
								{
									imgScrollDown_Click(o,e);
									this.m_imgLabel1.Pressed = true;
								}
							}
							else if(this.m_imgLabel7.Pressed)
							{
								this.m_imgLabel7.Pressed = false;
								imgScrollDown_Click(o,e);
								this.m_imgLabel1.Pressed = true;
							}
							else if(this.m_imgLabel1.Visible)
							{
								this.m_imgLabel1.Pressed = true;
							}
						}
					}
					catch (System.Exception ex)	
					{
					}
					break;
				// Clears the first highlighted label found, highlights Play and hands focus to the
				// command column. Clearing the highlight does not remove that song from
				// objSelectedSongs.
				case Keys.Left:
					try
					{
						if(this.m_imgLabel1.Pressed )
						{
							this.m_imgLabel1.Pressed = false;
						}
						else if(this.m_imgLabel2.Pressed)
						{
							this.m_imgLabel2.Pressed = false;
						}
						else if(this.m_imgLabel3.Pressed)
						{
							this.m_imgLabel3.Pressed = false;
						}
						else if(this.m_imgLabel4.Pressed)
						{
							this.m_imgLabel4.Pressed = false;
						}
						else if(this.m_imgLabel5.Pressed)
						{
							this.m_imgLabel5.Pressed = false;
						}
						else if(this.m_imgLabel6.Pressed)
						{
							this.m_imgLabel6.Pressed = false;
						}
						else if(this.m_imgLabel7.Pressed)
						{
							this.m_imgLabel7.Pressed = false;
						}
						this.m_img_Play.Pressed = true;
						this.m_BoolRight = false;
					}
					catch (System.Exception ex)	
					{
					}
					break;
				// Clears the first highlighted command button, highlights label 1 and hands focus
				// to the labels. Because the highlight is Pressed, an Enter right after this adds
				// label 1's song to the selection.
				case Keys.Right:
					try
					{
						if(this.m_imgBack.Pressed)
						{
							this.m_imgBack.Pressed = false;
						}
						else if(this.m_imgPower.Pressed)
						{
							this.m_imgPower.Pressed = false;
						}
						else if(this.m_img_Queue.Pressed)
						{
							this.m_img_Queue.Pressed = false;
						}
						else if(this.m_img_AddAll.Pressed)
						{
							this.m_img_AddAll.Pressed = false;
						}
						else if(this.m_img_Play.Pressed)
						{
							this.m_img_Play.Pressed = false;
						}
						else if(this.m_imgView.Pressed)
						{
							this.m_imgView.Pressed = false;
						}
						this.m_imgLabel1.Pressed = true;
						this.m_BoolRight = true;
					}
					catch (System.Exception ex)	
					{
					}
					break;
				// Runs the click handler of the highlighted item. For labels the highlight is
				// already Pressed, so Enter selects the song and never deselects it.
				case Keys.Enter:
					try
					{
						if(!m_BoolRight)
						{
							if(this.m_imgBack.Pressed)
							{
								this.imgBack_Click(o, ea);
							}
							else if(this.m_imgPower.Pressed)
							{
								this.imgPower_Click(o,ea);
							}
							else if(this.m_img_AddAll.Pressed)
							{
								this.cmdAddAll_Click(o, ea);
							}
							else if(this.m_img_Play.Pressed)
							{
								this.cmdPlay_Click(o,ea);
							}
							else if(this.m_img_Queue.Pressed)
							{
								this.cmdQueue_Click(o, ea);
							}
							else if(this.m_imgView.Pressed)
							{
								this.cmdView_Click(o, ea);
							}
						}
						else
						{
							try
							{
								if(this.m_imgLabel1.Pressed)
								{
									this.Item_Click(this.m_imgLabel1, ea);
								}
								else if(this.m_imgLabel2.Pressed)
								{
									this.Item_Click(this.m_imgLabel2, ea);
								}
								else if(this.m_imgLabel3.Pressed)
								{
									this.Item_Click(this.m_imgLabel3, ea);
								}
								else if(this.m_imgLabel4.Pressed)
								{
									this.Item_Click(this.m_imgLabel4, ea);
								}
								else if(this.m_imgLabel5.Pressed)
								{
									this.Item_Click(this.m_imgLabel5, ea);
								}
								else if(this.m_imgLabel6.Pressed)
								{
									this.Item_Click(this.m_imgLabel6, ea);
								}
								else if(this.m_imgLabel7.Pressed)
								{
									this.Item_Click(this.m_imgLabel7, ea);
								}
								else if(this.m_imgLabel8.Pressed)
								{
									this.Item_Click(this.m_imgLabel8, ea);
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
					catch (System.Exception ex)	
					{
					}
					break;

			}
			base.OnKeyDown (e);
		}

		private void DisableLabels()
		{
			foreach(ImageLabelButton imgLabel in ImageLabels)
			{
				imgLabel.Enabled = false;
			}
		}

		/// <summary>
		/// Creates a new ImageButton from the MusicAlbum resource pictures, places it on the form
		/// and returns it. The button passed in is replaced rather than reused, so callers must
		/// keep the return value.
		/// </summary>
		private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
		{
			ImgButtonName = new ImageButton();
			ImgButtonName.Type = ImageButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtDown));
			ImgButtonName.Location = new Point(iX, iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}

		/// <summary>
		/// Works like LoadImageButton but uses the MainScreen pictures and puts the button on the
		/// volume panel, in front of the strip picture.
		/// </summary>
		private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
		{
			ImgButtonName = new ImageButton();
			ImgButtonName.Type = ImageButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtDown));
			ImgButtonName.Location = new Point(iX, iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.panelVolume.Controls.Add(ImgButtonName);
			ImgButtonName.BringToFront();
			return ImgButtonName;
		}

		/// <summary>
		/// Three-picture variant for a button that has a separate pressed image; it is added to the
		/// form and returned.
		/// </summary>
		private ImageThreeStateButton LoadImagePressButton(ImageThreeStateButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, string StrFileButtPress, int iX, int iY, int iWidth, int iHeight)
		{
			ImgButtonName = new ImageThreeStateButton();
			ImgButtonName.Type = ImageThreeStateButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtDown));
			ImgButtonName.ImageButtonPress = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtPress));
			ImgButtonName.Location = new Point(iX, iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}

		/// <summary>
		/// Labels are created as toggle buttons, unlike the plain buttons made by the other
		/// helpers.
		/// </summary>
		private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
		{
			ImgButtonName = new ImageLabelButton();
			ImgButtonName.Type = ImageLabelButton.ButtonType.ToggleButton;
			ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum." + StrFileButtDown));
			ImgButtonName.Location = new Point(iX, iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}

		/// <summary>
		/// Asks the remote service to lower the volume without waiting for a reply (a Begin call
		/// with no callback). The hide timer is stopped during the call and enabled again in
		/// finally, so the volume panel stays up for another interval after each press.
		/// </summary>
		private void imgVolumeDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.tmrVolumeStrip.Enabled=false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					// A new proxy is built for every request from the address worked out in the
					// constructor.
					this.BranonorWebService = new BranonorServiceService(this.m_strWebService);
					this.BranonorWebService.BeginVolumeDown(null,null);
				}
				else
				{
					MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch(System.Exception ex)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.tmrVolumeStrip.Enabled=true;
			}
		}
	
		/// <summary>
		/// Same steps as imgVolumeDown_Click, but raises the volume.
		/// </summary>
		private void imgVolumeUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.tmrVolumeStrip.Enabled=false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					this.BranonorWebService = new BranonorServiceService(this.m_strWebService);
					this.BranonorWebService.BeginVolumeup(null,null);
				}
				else
				{
					MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch(System.Exception ex)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.tmrVolumeStrip.Enabled=true;
			}
		}
	
		/// <summary>
		/// Sends the Windows key to the remote service and sets m_BoolGoHomePage. The screens are
		/// closed later, on the tmrVolumeStrip tick that follows the re-enable in finally, about
		/// 2000 ms afterwards.
		/// </summary>
		private void imgHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.tmrVolumeStrip.Enabled=false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					this.BranonorWebService = new BranonorServiceService(this.m_strWebService);
					this.BranonorWebService.BeginWindowsKey(null,null);
					m_BoolGoHomePage=true;
				}
				else
				{
					MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch(System.Exception ex)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.tmrVolumeStrip.Enabled=true;
			}
		}
		/// <summary>
		/// Runs on the UI thread through CallDrawAlbumImage. GetAlbumImage returns the picture as
		/// Base64 text; empty text, or text that fails to decode into an image, leaves the picture
		/// box hidden.
		/// </summary>
		private void DrawAlbumImage(object sender,EventArgs e)
		{
			try
			{
				string strImagePath=objPlayList.GetAlbumImage(m_strAlbumartPath);
				if(strImagePath!="")
				{
						byte[] b1=Convert.FromBase64String(strImagePath);
						this.pbAlbum.Image = new Bitmap(new MemoryStream(b1));
					this.pbAlbum.Visible=true;
				}
				else
				{
					this.pbAlbum.Visible=false;
				}

			}
			catch
			{
				this.pbAlbum.Visible=false;
			}
		}

		/// <summary>
		/// Opens the log-off screen on top of this one; this form stays open underneath.
		/// </summary>
		private void imgPower_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				BranonorLogOff objBranonorLogOff = new BranonorLogOff();
				objBranonorLogOff.BringToFront();
				objBranonorLogOff.Visible = true;
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}


		/// <summary>
		/// Moves one page back and refills the labels from the play list. Going before the first
		/// page wraps to the last: with 20 songs the remainder is 6, so the start becomes 14 (songs
		/// 14 to 19); with 21 songs the remainder is 0, so it becomes 21 - 7 = 14.
		/// </summary>
		private void imgScrollUp_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				_iStartingSongIndex = _iStartingSongIndex - ImageLabels.Length;			
				if(_iStartingSongIndex < 0)
				{
					int iRemDivByNoOfLabels = objPlayList.m_iNoOfParentItems%ImageLabels.Length;										
					if(iRemDivByNoOfLabels==0)
					{
						_iStartingSongIndex = objPlayList.m_iNoOfParentItems - ImageLabels.Length;
					}
					else
					{
						_iStartingSongIndex = objPlayList.m_iNoOfParentItems - iRemDivByNoOfLabels;
					}
				}
				// ToUpper makes the match case-insensitive. A parent type outside these five
				// leaves the labels as they were, but the page number is still refreshed.
				switch(m_strParentType.ToUpper())
				{ 
					case "GENRE":
						objPlayList.addSongsForGenre(ImageLabels,m_strParentName,_iStartingSongIndex);
						break;
					case "ALBUM":
						objPlayList.addSongsForAlbum(ImageLabels,m_strParentName,_iStartingSongIndex);
						break;
					case "ARTIST":
						objPlayList.addSongsForArtist(ImageLabels,m_strParentName, _iStartingSongIndex);
						break;
					case "PLAYLIST":
						objPlayList.addSongs(ImageLabels,Convert.ToInt32(m_strParentName), _iStartingSongIndex);
						break;
					case "ALLSONGS":
						objPlayList.addAllSongs(ImageLabels, _iStartingSongIndex);
						break;
				}			
				DisplayCurrentPageNo();
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		} 


		/// <summary>
		/// Moves one page forward and wraps to the first page once the start reaches the song
		/// count: with 20 songs, 14 + 7 = 21 is not below 20, so the start goes back to 0.
		/// </summary>
		private void imgScrollDown_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				_iStartingSongIndex = _iStartingSongIndex + ImageLabels.Length;
				if(_iStartingSongIndex >= objPlayList.m_iNoOfParentItems)
				{
					_iStartingSongIndex = 0;
				}
				switch(m_strParentType.ToUpper())
				{ 
					case "GENRE":
						objPlayList.addSongsForGenre(ImageLabels,m_strParentName,_iStartingSongIndex);
						break;
					case "ALBUM":
						objPlayList.addSongsForAlbum(ImageLabels,m_strParentName,_iStartingSongIndex);
						break;
					case "ARTIST":
						objPlayList.addSongsForArtist(ImageLabels,m_strParentName, _iStartingSongIndex);
						break;
					case "PLAYLIST":
						objPlayList.addSongs(ImageLabels,Convert.ToInt32(m_strParentName), _iStartingSongIndex);
						break;
					case "ALLSONGS":
						objPlayList.addAllSongs(ImageLabels, _iStartingSongIndex);
						break;
				}
				// Displaying Current page number
				DisplayCurrentPageNo();
			}
			catch(System.Exception ex)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Releases the play list state through Dispose(true), clears the clsMessage registration
		/// and closes the form.
		/// </summary>
		private void imgBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Dispose(true);
				if(this.tmrMsg != null)
				{
					this.tmrMsg.Dispose();
				}
				if(this.tmrVolumeStrip != null)
				{
					this.tmrVolumeStrip.Dispose();
				}
			}
			catch
			{}
			clsMessage.staticObjBranonorMusicAlbum = null;
			this.Close();
		}
		

		/// <summary>
		/// Public counterpart of imgBack_Click with the same steps, for callers that reach this
		/// form through clsMessage.
		/// </summary>
		public void FormClose()
		{
			try
			{
				this.Dispose(true);
				if(this.tmrMsg != null)
				{
					this.tmrMsg.Dispose();
				}
				if(this.tmrVolumeStrip != null)
				{
					this.tmrVolumeStrip.Dispose();
				}
			}
			catch
			{}
			clsMessage.staticObjBranonorMusicAlbum = null;
			this.Close();
		}

		private void Item_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				m_BoolRight = true;
				ImageLabelButton imgSelectButton = (ImageLabelButton)sender;
				// Index is the label's slot (0 to 6), so the song index is absolute across pages.
				// Labels are toggle buttons, and Pressed has already flipped when this runs:
				// pressed adds the song, released removes it. Enter on a label that is already
				// pressed adds nothing more.
				SelectedSongIndex = _iStartingSongIndex + imgSelectButton.Index;
				if(imgSelectButton.Pressed)
				{
					if(!objSelectedSongs.Contains(SelectedSongIndex))
					{
						objSelectedSongs.Add(SelectedSongIndex);
					}
				}
				else
				{
					// After a removal, the newest remaining choice becomes the song Play starts.
					// For example, selections 3, 10 and 12 minus 12 leave 10; an empty list gives
					// -1. CopyTo into an int array unboxes the stored indices.
					objSelectedSongs.Remove(SelectedSongIndex);
					if(objSelectedSongs.Count >0)
					{
						int[] aSelSongArray = new int[objSelectedSongs.Count];
						objSelectedSongs.CopyTo(aSelSongArray);
						SelectedSongIndex = aSelSongArray[aSelSongArray.Length - 1];
						aSelSongArray = null;
					}
					else
					{
						SelectedSongIndex = -1;
					}
				}
			}
			catch(System.Exception ex)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Points the form at the shared play list and the album, asks the play list for the
		/// album's song count, shows the page number and fills the first page. The album picture is
		/// then loaded by a one-shot timer 400 ms later, after this method has returned.
		/// </summary>
		public void LoadSongsForAlbum(string pAlbumTitle, ref clsNewPlayList pObjPlayList, ref Image pImage)
		{
			objPlayList = pObjPlayList;
			this.pbTitle.Image=pImage;
			
			m_strParentName = pAlbumTitle;
			_iStartingSongIndex = 0;
			m_strParentType = "ALBUM";
			objPlayList.clearMusicInfo();
			// Fetched before DisplayCurrentPageNo, which builds the page text from
			// objPlayList.m_iNoOfParentItems.
			objPlayList.GetNoOfSongsInAnAlbum(pAlbumTitle);
			// Displaying Current page number
			DisplayCurrentPageNo();
			objPlayList.addSongsForAlbum(ImageLabels, pAlbumTitle, 0);
			string[]strarr;
			strarr=objPlayList.SelectedSongPathwithAlbum(0).Split("@".ToCharArray());
			// The key is fields 4 and 5 of the first song's '@'-separated path joined with '&', so
			// the path needs at least six fields. The joined key always contains '&', which means
			// the length check passes and the timer is always started here.
			m_strAlbumartPath=strarr[4]+"&"+strarr[5];
			if(m_strAlbumartPath.Trim().Length > 0)
			{
				objLoadAlbumThreadCallBack=new System.Threading.TimerCallback(this.CallDrawAlbumImage);
				// A due time of 400 ms with a period of -1 makes the callback run once.
				objLoadAlbumTimerThread=new System.Threading.Timer(objLoadAlbumThreadCallBack,null,400, -1);
			}
		}

		/// <summary>
		/// Same flow as LoadSongsForAlbum for every song, with an empty parent name and no album
		/// picture.
		/// </summary>
		public void LoadAllSongs(ref clsNewPlayList pObjPlayList, ref Image pImage)
		{
			objPlayList = pObjPlayList;
			this.pbTitle.Image=pImage;
			m_strParentName = "";
			_iStartingSongIndex = 0;
			m_strParentType = "ALLSONGS";
			objPlayList.clearMusicInfo();
			objPlayList.GetTotalNoOfSongs();
			// Displaying Current page number
			DisplayCurrentPageNo();
			objPlayList.addAllSongs(ImageLabels,0);
		}

		/// <summary>
		/// Shows a single search result: the page label is fixed at 1 of 1, and addSongsForSearch
		/// fills the labels for m_SearchSelectedSongIndex and returns the album picture key. The
		/// parent type is ALLSONGS, so scrolling switches to the all-songs pages.
		/// </summary>
		public void LoadSongForSearch(ref clsNewPlayList pObjPlayList, ref Image pImage)
		{
			if (strSelectedForm.Trim().Equals("SONG"))
			{
				this.m_img_AddAll.Enabled = false;
			}

			objPlayList = pObjPlayList;
			this.pbTitle.Image=pImage;
			m_strParentName = "";
			_iStartingSongIndex = 0;
			m_strParentType = "ALLSONGS";
			objPlayList.clearMusicInfo();
			this.m_imgNoLabel.Text = "1 of 1";
			this.m_imgNoLabel.Refresh();
			m_strAlbumartPath=objPlayList.addSongsForSearch(ImageLabels,m_SearchSelectedSongIndex);
			if(m_strAlbumartPath.Trim().Length > 0)
			{
				objLoadAlbumThreadCallBack=new System.Threading.TimerCallback(this.CallDrawAlbumImage);
				objLoadAlbumTimerThread=new System.Threading.Timer(objLoadAlbumThreadCallBack,null,400, -1);
			}
		}
		/// <summary>
		/// Threading timer callback on a pool thread; Invoke runs DrawAlbumImage on the UI thread
		/// that owns pbAlbum.
		/// </summary>
		private void CallDrawAlbumImage(Object state)
		{
			this.Invoke(new System.EventHandler(this.DrawAlbumImage));
		}
		/// <summary>
		/// Same flow as LoadSongsForAlbum for a genre, without an album picture.
		/// </summary>
		public void LoadSongsForGenre(string pGenreTitle, ref clsNewPlayList pObjPlayList, ref Image pImage)
		{
			objPlayList = pObjPlayList;
			this.pbTitle.Image=pImage;
			m_strParentName = pGenreTitle;
			_iStartingSongIndex = 0;
			m_strParentType = "GENRE";
			objPlayList.clearMusicInfo();
			objPlayList.GetNoOfSongsInAGenre(pGenreTitle);
			// Displaying Current page number
			DisplayCurrentPageNo();
			objPlayList.addSongsForGenre(ImageLabels, pGenreTitle, 0);
		}

		/// <summary>
		/// Same flow as LoadSongsForAlbum for an artist, without an album picture.
		/// </summary>
		public void LoadSongsForArtist(string pArtistTitle, ref clsNewPlayList pObjPlayList, ref Image pImage)
		{
			objPlayList = pObjPlayList;
			this.pbTitle.Image=pImage;
			m_strParentName = pArtistTitle;
			_iStartingSongIndex = 0;
			m_strParentType = "ARTIST";
			objPlayList.clearMusicInfo();
			objPlayList.GetNoOfSongsInAnArtist(pArtistTitle);
			// Displaying Current page number
			DisplayCurrentPageNo();
			objPlayList.addSongsForArtist(ImageLabels, pArtistTitle, 0);
		}

		/// <summary>
		/// The play list index is stored as text in m_strParentName, and the scroll handlers parse
		/// it back when refilling pages.
		/// </summary>
		public void LoadSongsForPlayList(string pPlayList, int pPlayListIndex, ref clsNewPlayList pObjPlayList, ref Image pImage)
		{
			objPlayList = pObjPlayList;
			this.pbTitle.Image=pImage;
			_iStartingSongIndex = 0;
			m_strParentName = pPlayListIndex.ToString();
			objPlayList.clearMusicInfo();
			m_strParentType = "PLAYLIST";
			objPlayList.GetNoOfSongsInAPlayList(pPlayListIndex);
			// Displaying Current page number
			DisplayCurrentPageNo();
			objPlayList.addSongs(ImageLabels, pPlayListIndex, 0);
		}
		/// <summary>
		/// With a selection, if GetNoOfSongsInNowPlayingToQueue reports nothing, the first chosen
		/// song is played and dropped from the list, and the rest are added as a list; for example,
		/// selections 5, 2 and 9 with nothing queued play 5 and add 2 and 9. Without a selection,
		/// song 0 is played and the whole collection added. Either way the blinking message starts
		/// and the labels are released.
		/// </summary>
		private void cmdQueue_Click(object sender, System.EventArgs e)
		{
			m_BoolRight = false;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if(this.objSelectedSongs.Count >0)
				{
					if(objPlayList.GetNoOfSongsInNowPlayingToQueue() <= 0)
					{
						objPlayList.AddAndPlayASong(Convert.ToInt32(objSelectedSongs[0]));
						objSelectedSongs.RemoveAt(0);
					}
					m_imgResultLabel.Text = m_msgAddingSongs;
					m_imgResultLabel.Refresh();
					tmrMsg.Enabled = true;
					for(int i = 0; i<ImageLabels.Length; i ++)
					{
						ImageLabels[i].Pressed = false;
					}
					int[] a_SelSongArr = new int[objSelectedSongs.Count];
					objSelectedSongs.CopyTo(a_SelSongArr);
					objPlayList.AddAListOfSongs(a_SelSongArr);
					a_SelSongArr = null;
					objSelectedSongs.Clear();

				}
				else
				{
					objPlayList.AddAndPlayASong(0);
					objPlayList.AddAndPlayListOfSongs(m_strParentName, m_strParentType);
					m_imgResultLabel.Text = m_msgAddingSongs;
					m_imgResultLabel.Refresh();
					tmrMsg.Enabled = true;
					for(int i = 0; i<ImageLabels.Length; i ++)
					{
						ImageLabels[i].Pressed = false;
					}
					objSelectedSongs.Clear();
				}
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Field 5 of the current song info, split on '&amp;', decides the path. For values other
		/// than 2 and 3, or when there is no current song info, song 0 is played and the whole
		/// collection added; for 2 or 3 the collection is only added.
		/// </summary>
		private void cmdAddAll_Click(object sender, System.EventArgs e)
		{
			m_BoolRight = false;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				string CurrSongInfo=objPlayList.GetCurrentSongInfo();
				if(CurrSongInfo.Trim().Length > 0)
			{
				int iTemp=Convert.ToInt32(CurrSongInfo.Trim().Split("&".ToCharArray())[5]);
				if(iTemp != 3 && iTemp != 2)
				{
					objPlayList.AddAndPlayASong(0);
					objPlayList.AddAndPlayListOfSongs(m_strParentName, m_strParentType);
				}
				else
				{
					objPlayList.AddAListOfSongs(m_strParentName, m_strParentType);
				}
			}
				else
				{
					objPlayList.AddAndPlayASong(0);
					objPlayList.AddAndPlayListOfSongs(m_strParentName, m_strParentType);
				}
				
				m_imgResultLabel.Text = m_msgAddingSongs;
				m_imgResultLabel.Refresh();
				tmrMsg.Enabled = true;
				for(int i = 0; i<ImageLabels.Length; i ++)
				{
					ImageLabels[i].Pressed = false;
				}
				objSelectedSongs.Clear();
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// With a selection, only SelectedSongIndex, the most recent choice, is played and the
		/// other selections are cleared. Without one, song 0 is played and the whole collection
		/// added, and the labels keep their pressed state.
		/// </summary>
		private void cmdPlay_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_BoolRight = false;
				Cursor.Current = Cursors.WaitCursor;
				if(objSelectedSongs.Count > 0)
				{
					objPlayList.AddAndPlayASong(SelectedSongIndex);
					m_imgResultLabel.Text = m_msgAddingSongs;
					m_imgResultLabel.Refresh();
					tmrMsg.Enabled = true;
					for(int i = 0; i<ImageLabels.Length; i ++)
					{
						ImageLabels[i].Pressed = false;
					}
					objSelectedSongs.Clear();
				}
				else
				{
					SelectedSongIndex =0;
					objPlayList.AddAndPlayASong(0);
					objPlayList.AddAndPlayListOfSongs(m_strParentName, m_strParentType);
					m_imgResultLabel.Text = m_msgAddingSongs;
					m_imgResultLabel.Refresh();
					tmrMsg.Enabled = true;
				}
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Asks the remote service to show now playing, stops the album picture timer, opens the
		/// queue screen and disposes this form. Each step has its own catch, so a timer that was
		/// never created does not keep the queue screen from opening.
		/// </summary>
		private void cmdView_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_BoolRight = false;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					this.BranonorWebService = new BranonorServiceService(this.m_strWebService);
					this.BranonorWebService.BeginGoToNowPlaying(null,null);
				}
				catch
				{
				}
				try
				{
					this.objLoadAlbumTimerThread.Dispose();
				}
				catch
				{
				}
				try
				{
					BranonorQueue objBranonorQueue = new BranonorQueue();
					objBranonorQueue.Visible = true;
					objBranonorQueue.BringToFront();
				}
				catch
				{		
				}
				Cursor.Current = Cursors.Default;
				try
				{
					this.Dispose();
				}
				catch
				{

				}		
			}
			catch
			{
				Cursor.Current = Cursors.Default;
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The page text is the last song number on the page over the total: a start of 7 with 20
		/// songs gives 14 of 20, and a start of 14 gives 21, capped to 20 of 20. Each label is then
		/// pressed if its absolute index is selected and released otherwise, which also clears a
		/// highlight left by key navigation.
		/// </summary>
		private void DisplayCurrentPageNo()
		{
			int iCurrentIndex = _iStartingSongIndex + ImageLabels.Length;
			if(iCurrentIndex >= objPlayList.m_iNoOfParentItems)
			{
				iCurrentIndex = objPlayList.m_iNoOfParentItems;
			}
			this.m_imgNoLabel.Text = iCurrentIndex + " of " + objPlayList.m_iNoOfParentItems;
			this.m_imgNoLabel.Refresh();
			for(int i = 0; i < this.ImageLabels.Length; i++)
			{
				int iTempSongIndex = _iStartingSongIndex + i;
				if(this.objSelectedSongs.Contains(iTempSongIndex) )
				{
					ImageLabels[i].Pressed = true;
					ImageLabels[i].Refresh();
				}
				else if(ImageLabels[i].Pressed)
				{
					ImageLabels[i].Pressed = false;
					ImageLabels[i].Refresh();
				}
			}
		}

		/// <summary>
		/// Blinks the result message by swapping its colour between black and light yellow on each
		/// tick. The counter runs from 0 to 8, so there are eight swaps; at 8 the label is hidden,
		/// the timer stays off and the counter resets. A command issued during a blink only
		/// re-enables the timer, so the count carries on from where it was.
		/// </summary>
		private void tmrMsg_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Stopped at the start of each tick and enabled again at the end only while blinks
				// remain.
				tmrMsg.Enabled = false;
				if(m_iMsgStatus <= 8)
				{
					if(m_imgResultLabel.ForeColor == Color.Black)
					{
						m_imgResultLabel.ForeColor = Color.LightYellow;
					}
					else
					{
						m_imgResultLabel.ForeColor = Color.Black;
					}
					m_imgResultLabel.Visible = true;
					m_iMsgStatus += 1;
				}
				if(m_iMsgStatus >= 8)
				{
					m_imgResultLabel.Visible = false;
					tmrMsg.Enabled = false;
					m_iMsgStatus = 0;
				}
				else
				{
					tmrMsg.Enabled = true;
				}
			}
			catch
			{
				m_imgResultLabel.Visible = false;
				tmrMsg.Enabled = false;
				m_iMsgStatus = 0;
			}
		}

		/// <summary>
		/// Shows the volume panel and enables the timer whose tick hides it.
		/// </summary>
		private void imgSpeaker_Click(object sender, System.EventArgs e)
		{
			this.panelVolume.Visible=true;
			this.tmrVolumeStrip.Enabled=true;
		}

		private void BranonorMusicAlbum_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		/// <summary>
		/// Hides the volume panel once the interval ends. If Home was pressed, it also closes every
		/// other registered screen through FormClose, clears each clsMessage slot, and then closes
		/// this form the same way Back does.
		/// </summary>
		private void tmrVolumeStrip_Tick(object sender, EventArgs e)
		{
			this.tmrVolumeStrip.Enabled=false;
			this.panelVolume.Visible=false;
			if(m_BoolGoHomePage)
			{
				m_BoolGoHomePage=false;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					if(clsMessage.staticObjBranonorMusicSearch != null)
					{
						clsMessage.staticObjBranonorMusicSearch.FormClose();
						clsMessage.staticObjBranonorMusicSearch = null;
					}
					if(clsMessage.staticObjBranonorMusic != null)
					{
						clsMessage.staticObjBranonorMusic.FormClose();
						clsMessage.staticObjBranonorMusic = null;
					}
					if(clsMessage.staticObjBranonorNowPlaying != null)
					{
						clsMessage.staticObjBranonorNowPlaying.FormClose();
						clsMessage.staticObjBranonorNowPlaying = null;
					}
					if(clsMessage.staticObjBranonorQueue != null)
					{
						clsMessage.staticObjBranonorQueue.FormClose();
						clsMessage.staticObjBranonorQueue = null;
					}	
					if(clsMessage.staticObjBranonorRadio != null)
					{
						clsMessage.staticObjBranonorRadio.FormClose();
						clsMessage.staticObjBranonorRadio = null;
					}
					
				}
				catch
				{
					
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
				this.imgBack_Click(sender,e);
			}
		}
		/// <summary>
		/// Write-only; it must be set before LoadSongForSearch, which reads the stored index.
		/// </summary>
		public int SearchSongIndex
		{
			set
			{
				m_SearchSelectedSongIndex=value;
			}
		}
		/// <summary>
		/// Write-only; the stored value is compared with SONG in Load and in LoadSongForSearch.
		/// </summary>
		public string SelectedForm
		{
			set
			{
				this.strSelectedForm=value;
			}
		}
	
	}
}
