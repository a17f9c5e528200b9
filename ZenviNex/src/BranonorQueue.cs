/*
 * Shows the server's now-playing queue as pages of five song rows on a 240x320 form, with
 * transport, paging, delete and volume controls that act through clsNewPlayList and a web service
 * proxy. The constructor creates the controls and the timer callbacks, and Load places them and
 * disables most of them. Load then starts a one-shot System.Threading.Timer that marshals
 * GetNowPlayingStatus onto the UI thread. That method fills the rows and the album, title and time
 * labels, enables the buttons and schedules the album art. Three indices shared by every handler
 * must agree: _iStartingSongIndex (the song in the first row), m_iCurrentSongIndex (the row within
 * the page) and m_currentSelectedSongIndex (the selected song in the whole queue). Next and
 * Previous clicks are collected by a 200 ms UI timer and played as one request, and most actions
 * end by restarting the title scroll timer.
 */
#region Using

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ZenviNex.BranonorWebReference;
using ZenviNex.Classes;

#endregion
namespace ZenviNex
{
	/// <summary>
	/// Each new instance registers itself in clsMessage.staticObjBranonorQueue, which imgBack_Click
	/// clears again.
	/// </summary>
	public class BranonorQueue : System.Windows.Forms.Form
	{
		#region FormDesigner Component Declaration

		/// <summary>
		/// Set by imgHome_Click after the home key request is sent. tmrVolumeStrip_Tick reads it,
		/// closes the other registered forms and then this one.
		/// </summary>
		private Boolean m_BoolGoHomePage= false;
		private System.Windows.Forms.PictureBox picAlbumImage;
		/// <summary>
		/// Fires every 200 ms while a Next or Previous click is pending. tmrNextPreviousSong_Tick
		/// counts these ticks and sends the play request once the clicks stop.
		/// </summary>
		private System.Windows.Forms.Timer tmrNextPreviousSong;
		private bool disposed = false;
		/// <summary>
		/// Index of the selected song in the whole queue, not within the page. It is -1 until a
		/// status load or a click sets it, and setLabelColor highlights the row whose absolute
		/// index matches it.
		/// </summary>
		private int m_currentSelectedSongIndex = -1;
		/// <summary>
		/// Number of timer ticks since the most recent Next or Previous click. Each click resets it
		/// to 0.
		/// </summary>
		private int m_iPlayNextPreviousSongCounter = 0;
		/// <summary>
		/// Consecutive clicks in the same direction. It is passed to PlayPrevOrNextSong so that
		/// several quick clicks become a single request.
		/// </summary>
		private int m_iNoOfNextPreviousClick = 0;
		/// <summary>
		/// Row of the selected song within the visible page, 0 to 4. imgPlay_Click adds it to
		/// _iStartingSongIndex to get the queue index.
		/// </summary>
		private int m_iCurrentSongIndex = 0;
		/// <summary>
		/// Queue index of the song in the first row. The paging handlers keep it at 0 or a multiple
		/// of the page size, five.
		/// </summary>
		private int _iStartingSongIndex = 0;
		private string m_strTotalTime = "Total Time : ";
		/// <summary>
		/// Holds "NORMAL", "PLAY", "PAUSED" or whatever GetMediaStatus returns. imgPlay_Click
		/// compares it in upper case to choose between resuming and playing the selected row.
		/// </summary>
		private string m_PlayStatus = "";
		/// <summary>
		/// "NEXT" or "PREVIOUS" while a deferred skip is pending, otherwise empty. A click in the
		/// other direction resets the click count.
		/// </summary>
		private string m_PlayNextPreviousSong = "";
		private string m_strTitle = "";
		private string m_strAlbum = "";
		/// <summary>
		/// Album text shown when both album fields of the current song info are blank.
		/// </summary>
		private string m_strUnknown = "UnKnown  ";
		/// <summary>
		/// Song or art path, then "&amp;", then the album-art id. DrawAlbumImage passes it to
		/// GetAlbumImage.
		/// </summary>
		private string strSongPath = "";
		private System.Threading.Timer m_objRefreshNowPlayingStatusThread = null;
		/// <summary>
		/// Painted by OnPaintBackground in place of a plain BackColor fill.
		/// </summary>
		private Image m_Imagebackground = null;
		/// <summary>
		/// Default album picture, used when no art comes back or decoding fails.
		/// </summary>
		private Image m_ImagePictureBox = null;
		/// <summary>
		/// Strip image shown behind the volume buttons in panelVolume.
		/// </summary>
		private Image m_ImagePictureBox1 = null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Flags for ZenviNexService.SHFullScreen. Load passes only the three HIDE values.
		/// </summary>
		private const uint SHFS_SHOWTASKBAR      = 0x00000001; 
		private const uint SHFS_HIDETASKBAR      = 0x00000002; 
		private const uint SHFS_SHOWSIPBUTTON    = 0x00000004; 
		private const uint SHFS_HIDESIPBUTTON    = 0x00000008; 
		private const uint SHFS_SHOWSTARTICON    = 0x00000010; 
		private const uint SHFS_HIDESTARTICON    = 0x00000020; 
		/// <summary>
		/// Window handle read in Load while this form holds mouse capture.
		/// </summary>
		private IntPtr hwnd;
		private string m_strWebService;
		private ZenviNex.BranonorWebReference.BranonorServiceService BranonorWebService;
		/// <summary>
		/// Playlist state and server calls for the queue. picAlbumImage_Click passes it by ref to
		/// BranonorNowPlaying.
		/// </summary>
		private clsNewPlayList objPlayList;
		private ZenviNex.Classes.clsScrollTitle m_objScrollTitle;
		/// <summary>
		/// Four callbacks are created once in the constructor and reused by each new
		/// System.Threading.Timer. They run on a pool thread, so each one either calls Invoke or
		/// touches no controls.
		/// </summary>
		private System.Threading.TimerCallback m_objTitleThreadCallBack;
		private System.Threading.TimerCallback m_objGetNowPlayingStatusCallBack;
		private System.Threading.TimerCallback m_objDrawAlbumArtCallback;
		private System.Threading.TimerCallback m_objRefreshNowPlayingStatusCallBack;
		/// <summary>
		/// Repeating timer that scrolls the title. StartScroll replaces it, and several handlers
		/// dispose it before a server call.
		/// </summary>
		private System.Threading.Timer m_objTitleScrollThread;
		/// <summary>
		/// One-shot timer created in Load that triggers the first status load after 2 s.
		/// </summary>
		private System.Threading.Timer m_objGetNowPlayingStatusThread;
		/// <summary>
		/// One-shot timer for album art. A new one is assigned each time art is requested.
		/// </summary>
		private System.Threading.Timer m_objDrawAlbumArtThread;
		#region Declaration of Controls

		private ImageButton imgPower;
		private ImageButton imgBack;
		private ImageButton imgPrev;
		private ImageButton imgNext;
		private ImageButton imgPlay;
		private ImageButton imgStop;
		private ImageButton imgPause;
		private ImageButton imgNetwork;
		private ImageButton imgSpeaker;
		private ImageButton imgDelete;
		private ImageButton imgScrollUp;
		private ImageButton imgScrollDown;
		private ImageButton imgScrollFirst;
		private ImageButton imgScrollLast;
		private ImageButton imgRefresh;
		private ImageButton imgVolumeUp;
		private ImageButton imgVolumeDown;
		private ImageButton imgHome;
		private ImageLabelButton imgLabel1;
		private ImageLabelButton imgLabel2;
		private ImageLabelButton imgLabel3;
		private ImageLabelButton imgLabel4;
		private ImageLabelButton imgLabel5;
		private ImageLabelButton imgAlbum;
		private ImageLabelButton imgTitle;
		private ImageLabelButton imgTime;
		private ImageLabelButton imgNoLabel;

        #endregion
        /// <summary>
        /// The five song rows in on-screen order. Its Length, five, is the page size in all paging
        /// arithmetic, and each row's Index must equal its position here.
        /// </summary>
        private ImageLabelButton[] ImageLabels;
        /// <summary>
        /// Volume strip along the bottom edge. imgSpeaker_Click shows it and tmrVolumeStrip hides
        /// it again.
        /// </summary>
        private System.Windows.Forms.Panel panelVolume;
        private System.Windows.Forms.PictureBox pbVolumeStrips;
        /// <summary>
        /// 2000 ms UI timer. A tick disables it, so it hides the volume panel once per start.
        /// </summary>
        private System.Windows.Forms.Timer tmrVolumeStrip;
		#endregion

		#region Constructor 
		/// <summary>
		/// Creates the image buttons and non-visual state only. Their positions, images and most
		/// click handlers are set in BranonorQueue_Load.
		/// </summary>
		public BranonorQueue()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Embedded images are loaded inside a try, so a missing resource leaves its field null
			// instead of stopping construction.
			try
			{
				components = new System.ComponentModel.Container();
				this.m_Imagebackground = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue.NowPlaying.jpg"));
				this.m_ImagePictureBox = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue.Default.jpg"));
				this.m_ImagePictureBox1 = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
			}
			catch
			{
			}
			
			try
			{
				// Registering here lets other code reach this form through clsMessage before it is
				// shown.
				clsMessage.staticObjBranonorQueue = this;
				objPlayList = new clsNewPlayList();
			}
			catch
			{
			}
			// These constructor-made instances are the ones the Load* helpers configure. Load
			// keeps the same objects, since each helper returns the button it was given.
			imgPower = new ImageButton ();
			imgStop = new ImageButton ();
			imgRefresh = new ImageButton ();
			imgDelete = new ImageButton ();
			imgNext = new ImageButton ();
			imgPrev = new ImageButton ();
			imgPlay = new ImageButton ();
			imgPause = new ImageButton ();
			imgBack = new ImageButton ();
			imgScrollUp = new ImageButton ();
			imgScrollDown = new ImageButton ();
			imgScrollFirst = new ImageButton ();
			imgScrollLast = new ImageButton ();
			imgNetwork = new ImageButton ();
			imgVolumeUp = new ImageButton ();
			imgVolumeDown = new ImageButton ();
			imgHome = new ImageButton ();
			imgSpeaker = new ImageButton ();
			imgLabel1 = new ImageLabelButton();
			imgLabel2 = new ImageLabelButton();
			imgLabel3 = new ImageLabelButton();
			imgLabel4 = new ImageLabelButton();
			imgLabel5 = new ImageLabelButton();
			imgAlbum = new ImageLabelButton();
			imgTitle = new ImageLabelButton();
			imgTime = new ImageLabelButton();
			imgNoLabel = new ImageLabelButton();
			// The click handler and the volume strip wiring are added here, after
			// InitializeComponent has created the controls.
			this.picAlbumImage.Click += new System.EventHandler(this.picAlbumImage_Click);
			this.picAlbumImage.Visible = true;
			this.pbVolumeStrips.Image = this.m_ImagePictureBox1;
			this.panelVolume.Controls.Add(this.pbVolumeStrips);
			this.pbVolumeStrips.BringToFront();

			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BranonorQueue_MouseMove);
			this.tmrVolumeStrip.Tick += new System.EventHandler(this.tmrVolumeStrip_Tick);
			
			// Each wrapper marshals work onto the UI thread; RefreshNowPlaying has an empty body.
			this.m_objTitleThreadCallBack = new System.Threading.TimerCallback(this.InvokeScrollTitle);
			this.m_objGetNowPlayingStatusCallBack = new System.Threading.TimerCallback(this.InvokeGetNowPlayingstatus);
			this.m_objDrawAlbumArtCallback = new System.Threading.TimerCallback(this.InvokeDisplayAlbumArt);
			this.m_objRefreshNowPlayingStatusCallBack = new System.Threading.TimerCallback(this.RefreshNowPlaying);
			// The scroller writes into imgTitle and never shows more than 17 characters at a time.
			this.m_objScrollTitle = new clsScrollTitle();
			this.m_objScrollTitle.TitleLabel = imgTitle;
			this.m_objScrollTitle.MaxLengthOfTitle = 17;
			this.m_objScrollTitle.startScroll = true;
			try
			{
				// Each part is trimmed, so stray spaces in the stored address, port or service
				// name do not reach the URL.
				this.m_strWebService = "http://" + clsMessage.msg_strServerIpAddress.Trim() + ":" + clsMessage.msg_strServerPort.Trim() + "/" + clsMessage.msg_strServerService.Trim();
				this.BranonorWebService = new ZenviNex.BranonorWebReference.BranonorServiceService(this.m_strWebService);
			}
			catch
			{
				// The volume and home buttons check this flag before any web service call, and
				// show a message box when it is false.
				clsMessage.msg_boolConnectionStatus = false;
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// The disposed flag makes a second call do nothing. That matters because imgBack_Click and
		/// FormClose call Dispose(true) and then Close.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(!this.disposed)
			{
				try
				{
					if(disposing)
					{
						if(components!=null)
						{
							components.Dispose();
						}
					}
					// Each step runs in one try, so the first failing step skips the remaining
					// ones.
					try
					{
						this.BranonorWebService = null;
						this.m_objGetNowPlayingStatusThread.Dispose();
						// No scroll or album-art timer exists until the first status load.
						if (this.m_objTitleScrollThread != null) this.m_objTitleScrollThread.Dispose();
						if (this.m_objDrawAlbumArtThread != null) this.m_objDrawAlbumArtThread.Dispose();
						this.objPlayList.Dispose();
					}
					catch
					{
					}
				}

				catch
				{
				}
				finally
				{
					// Set in finally, so the form is marked disposed and base.Dispose runs even
					// when cleanup throws.
					this.disposed = true;
					base.Dispose (disposing);
				}
			}
		}
		#endregion
		
		#region InitializeComponent

		/// <summary>
		/// Sets up only the album picture, the volume panel with its strip and the two UI timers.
		/// Everything else is built in code.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BranonorQueue));
            this.picAlbumImage = new System.Windows.Forms.PictureBox();
            this.tmrNextPreviousSong = new System.Windows.Forms.Timer();
            this.panelVolume = new System.Windows.Forms.Panel();
            this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
            this.tmrVolumeStrip = new System.Windows.Forms.Timer();
            // 
            // picAlbumImage
            // 
            this.picAlbumImage.Location = new System.Drawing.Point(67, 43);
            this.picAlbumImage.Size = new System.Drawing.Size(55, 53);
            this.picAlbumImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAlbumImage.ParentChanged += new System.EventHandler(this.picAlbumImage_ParentChanged);
            // 
            // tmrNextPreviousSong
            // 
            this.tmrNextPreviousSong.Interval = 200;
            this.tmrNextPreviousSong.Tick += new System.EventHandler(this.tmrNextPreviousSong_Tick);
            // 
            // panelVolume
            // 
            this.panelVolume.Controls.Add(this.pbVolumeStrips);
            this.panelVolume.Location = new System.Drawing.Point(0, 296);
            this.panelVolume.Size = new System.Drawing.Size(240, 24);
            this.panelVolume.Visible = false;
            // 
            // pbVolumeStrips
            // 
            this.pbVolumeStrips.Size = new System.Drawing.Size(240, 24);
            // 
            // tmrVolumeStrip
            // 
            this.tmrVolumeStrip.Interval = 2000;
            // 
            // BranonorQueue
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(189)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panelVolume);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Branonor Pocket Remote Client";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.BranonorQueue_Load);
            this.Controls.Add(this.picAlbumImage);
            this.ControlBox = false;

		}
		#endregion

		#region Overridden Functions

		/// <summary>
		/// Draws the stored background at the top-left corner instead of filling with BackColor.
		/// </summary>
		protected override void OnPaintBackground (PaintEventArgs e)
		{
			e.Graphics.DrawImage (this.m_Imagebackground,0,0);
		}

		/// <summary>
		/// Moves a highlight over the five rows with the keypad, using each row's Pressed flag. Up
		/// on row 1 pages back. Down past the last visible row, or past row 5, pages forward and
		/// highlights row 1. Enter plays the highlighted row.
		/// </summary>
		protected override void OnKeyDown (KeyEventArgs e)
		{
			// Placeholder sender for the scroll handlers, which do not read it.
			object sender = new object ();
			EventArgs arg = new System.EventArgs ();
			if ( !Focused )
				Focus();
			switch( e.KeyCode)
			{
				case Keys.Up:

				{
					try
					{
						if (this.imgLabel1.Pressed == true)
						{
							// Already on the top row, so go to the previous page and leave row 1
							// highlighted.
							this.imgScrollUp_Click (sender, e);
						}
						else if( this.imgLabel2.Pressed == true)
						{
							this.imgLabel2.Pressed = false;
							this.imgLabel1.Pressed = true;
						}
						else if( this.imgLabel3.Pressed == true)
						{
							this.imgLabel3.Pressed = false;
							this.imgLabel2.Pressed = true;
						}
						else if( this.imgLabel4.Pressed == true)
						{
							this.imgLabel4.Pressed = false;
							this.imgLabel3.Pressed = true;
						}
						else if( this.imgLabel5.Pressed == true)
						{
							this.imgLabel5.Pressed = false;
							this.imgLabel4.Pressed = true;
						}
							//If either the songs are not loaded yet or something just happens to be wrong 
						else if (this.imgLabel1.Visible == true)
						{
							// Nothing is highlighted yet, so start at row 1 if it is showing.
							this.imgLabel1.Pressed = true;
						}
					}
					catch (Exception)
					{
					}
				}
					break;

				case Keys.Down:

				{
					try
					{
						if (this.imgLabel1.Pressed == true)
						{
							this.imgLabel1.Pressed = false;
							// A hidden next row means the page ends here, so move to the next page
							// rather than to an empty row.
							if (this.imgLabel2.Visible == true)
							{
								this.imgLabel2.Pressed = true;
							}
							else
							{
								// When there is no further page, imgScrollDown_Click pins the
								// start to the last page, and row 1 of that page is highlighted.
								this.imgScrollDown_Click (sender, e);
								this.imgLabel1.Pressed = true;
							}
						}
						else if( this.imgLabel2.Pressed == true)
						{
							this.imgLabel2.Pressed = false;
							if( this.imgLabel3.Visible == true)
							{
								this.imgLabel3.Pressed = true;
							}
							else
							{
								this.imgScrollDown_Click (sender, e);
								this.imgLabel1.Pressed = true;
							}
						}
						else if( this.imgLabel3.Pressed == true)
						{
							this.imgLabel3.Pressed = false;
							if( this.imgLabel4.Visible == true)
							{
								this.imgLabel4.Pressed = true;
							}
							else
							{
								this.imgScrollDown_Click (sender, e);
								this.imgLabel1.Pressed = true;
							}
						}
						else if( this.imgLabel4.Pressed == true)
						{
							this.imgLabel4.Pressed = false;
							if( this.imgLabel5.Visible == true)
							{
								this.imgLabel5.Pressed = true;
							}
							else
							{
								this.imgScrollDown_Click (sender, e);
								this.imgLabel1.Pressed = true;
							}
						}
						else if( this.imgLabel5.Pressed == true)
						{
							this.imgLabel5.Pressed = false;
							// Row 5 is the last row of a full page, so Down always pages forward
							// here.
							this.imgScrollDown_Click (sender, e);
							this.imgLabel1.Pressed = true;
						}

						else if (this.imgLabel1.Visible == true)
						{
							this.imgLabel1.Pressed = true;
						}
					}
					catch (Exception)
					{
					}

				}
					break;

				case Keys.Enter:
				{
					try
					{
						if (this.imgLabel1.Pressed == true)
						{
							// The label is passed as sender because Song_Click reads its Index to
							// find the row.
							this.Song_Click (this.imgLabel1, e);
						}
						else if( this.imgLabel2.Pressed == true)
						{
							this.Song_Click (this.imgLabel2, e);
						}
						else if( this.imgLabel3.Pressed == true)
						{
							this.Song_Click (this.imgLabel3, e);
						}
						else if( this.imgLabel4.Pressed == true)
						{
							this.Song_Click (this.imgLabel4, e);
						}
						else if( this.imgLabel5.Pressed == true)
						{
							this.Song_Click (this.imgLabel5, e);
						}
					}
					catch
					{
					}

				}
					break;
				
				
				default :
					break;
			}

			// The base handler runs after navigation, so other key handling still takes place.
			base.OnKeyDown (e);
		}
		#endregion
		
		#region Delegates	

		/// <summary>
		/// Runs on a pool thread when the 2 s timer from Load expires. Invoke blocks that thread
		/// until GetNowPlayingStatus has finished on the UI thread.
		/// </summary>
		private void InvokeGetNowPlayingstatus(Object state)
		{
			// Next line is Critical.
			this.Invoke(new EventHandler(this.GetNowPlayingStatus));
		}
		/// <summary>
		/// Runs every 500 ms after a 2 s delay, and steps the title text on the UI thread.
		/// </summary>
		private void InvokeScrollTitle(Object state)
		{
			// Next line is Critical.
			this.Invoke(new EventHandler(m_objScrollTitle.scrollTitle));
		}
		/// <summary>
		/// Like the two callbacks above, Invoke runs DrawAlbumImage on the UI thread that owns
		/// picAlbumImage.
		/// </summary>
		private void InvokeDisplayAlbumArt (Object state)
		{
			this.Invoke(new EventHandler(this.DrawAlbumImage));
		}

		/// <summary>
		/// Asks the playlist for art by strSongPath and decodes the Base64 text into a bitmap. An
		/// empty result, bad Base64, unreadable image data or a null string (Trim throws) all end
		/// with the default picture.
		/// </summary>
		private void DrawAlbumImage(object sender, EventArgs e)
		{
			try
			{
				string strarrAlbum = this.objPlayList.GetAlbumImage(strSongPath);
				if(strarrAlbum.Trim() != "")
				{
					// The decoded bytes are read through a MemoryStream so that Bitmap can parse
					// them as an image file.
					byte[] ImageData=Convert.FromBase64String(strarrAlbum);
					this.picAlbumImage.Image = new Bitmap(new System.IO.MemoryStream(ImageData));
				}
				else
				{				
					this.picAlbumImage.Image = this.m_ImagePictureBox;
				}
			}
			catch
			{
				this.picAlbumImage.Image = this.m_ImagePictureBox;
			}

		}

		#endregion

		#region Button Events

		/// <summary>
		/// Puts the form into full screen, lays out every button and label, shows a "Connecting"
		/// row, disables most controls and schedules the first status load.
		/// </summary>
		private void BranonorQueue_Load (object sender, EventArgs e)
		{
			// Capture is held only long enough to read the window handle for SHFullScreen.
			this.Capture = true;
			hwnd = ZenviNexService.GetCapture();
			this.Capture = false;
			// Hides the taskbar, the start icon and the input panel button, so the form has the
			// whole screen.
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);
			this.WindowState = FormWindowState.Maximized;
			this.ControlBox = false;

			this.Menu = null;
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Location=new Point (0,0);

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Set before any button is created, because each Load* helper copies BackColor
				// into its button.
				this.BackColor=Color.FromArgb (82,121,156);				


				//Control Speaker add
				this.imgSpeaker.Type = ImageButton.ButtonType.Button;
				// The speaker button is built by hand because its images come from the MainScreen
				// resource folder and it sits on the form, not the panel.
				this.imgSpeaker.ImageButtonUp = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_0.jpg"));
				this.imgSpeaker.ImageButtonDown = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_1.jpg"));
				this.imgSpeaker.Location = new Point (43,9);
				this.imgSpeaker.Size = new Size (28,26);
				this.imgSpeaker.BackColor=this.BackColor;
				this.Controls.Add (this.imgSpeaker);
				this.imgSpeaker.Click +=new EventHandler (this.imgSpeaker_Click);

				// The volume and home buttons go into panelVolume, so they show and hide with the
				// volume strip.
				this.LoadImageButtonToPanel(this.imgVolumeDown,"VolumeDown_0.jpg","VolumeDown_1.jpg",6,2,30,20).Click +=new EventHandler (this.imgVolumeDown_Click);
				this.LoadImageButtonToPanel(this.imgVolumeUp,"VolumeUp_0.jpg","VolumeUp_1.jpg",203,2,30,20).Click +=new EventHandler (this.imgVolumeUp_Click);
				this.LoadImageButtonToPanel(this.imgHome,"Home_0.jpg","Home_1.jpg",103,2,31,20).Click +=new EventHandler (this.imgHome_Click);

				//Control Power add
				this.LoadImageButton(this.imgPower,"Power_0.jpg","Power_1.jpg",8,8,30,28).Click +=new EventHandler (this.imgPower_Click);

				//Control Prev Next Play Pause Stop add
				this.LoadImageButton(this.imgPrev,"Prev_0.jpg","Prev_1.jpg",66,246,30,28).Click+=new EventHandler (this.imgPrev_Click);
				this.LoadImageButton(this.imgNext,"Next_0.jpg","Next_1.jpg",200,246,30,28).Click+=new EventHandler (this.imgNext_Click);
				this.LoadImageButton(this.imgPlay,"Play_0.jpg","Play_1.jpg",107,246,24,28).Click+=new EventHandler (this.imgPlay_Click);
				this.LoadImageButton(this.imgPause,"Pause_0.jpg","Pause_1.jpg",139,246,20,27).Click+=new EventHandler (this.imgPause_Click);
				this.LoadImageButton(this.imgStop,"Stop_0.jpg","Stop_1.jpg",168,246,22,28).Click+=new EventHandler (this.imgStop_Click);

				//Control Back add
				this.LoadImageButton(this.imgBack,"Back_0.jpg","Back_1.jpg",178,286,57,28).Click+=new EventHandler (this.imgBack_Click);

				//Control Del add
				this.LoadImageButton(this.imgDelete,"Trash_0.jpg","Trash_1.jpg",0,289,20,23).Click+=new EventHandler (this.imgDelete_Click);

				// Control Refresh add
				this.LoadImageButton(this.imgRefresh,"Refresh_0.jpg","Refresh_1.jpg",24,289,22,23).Click+=new EventHandler (this.imgRefresh_Click);

				//Control  Scrollup down add
				this.LoadImageButton(this.imgScrollUp,"Up_0.jpg","Up_1.jpg",85,289,22,23).Click+=new EventHandler (this.imgScrollUp_Click);
				this.LoadImageButton(this.imgScrollDown,"Down_0.jpg","Down_1.jpg",117,289,22,23).Click+=new EventHandler (this.imgScrollDown_Click);
				this.LoadImageButton(this.imgScrollFirst,"First_0.jpg","First_1.jpg",54,289,22,23).Click+=new EventHandler (this.imgScrollFirst_Click);
				this.LoadImageButton(this.imgScrollLast,"Last_0.jpg","Last_1.jpg",149,289,22,23).Click+=new EventHandler (this.imgScrollLast_Click);


				//Control Label Adding bellow
				this.LoadImageLabelButton(this.imgAlbum,"Label_3.jpg","Label_3.jpg",130,37,100,20);
				this.LoadImageLabelButton(this.imgTitle,"Label_4.jpg","Label_4.jpg",130,59,100,20);
				this.LoadImageLabelButton(this.imgTime,"Label_5.jpg","Label_5.jpg",130,81,100,20);

				//Control Label on Right Bottom 5 Button
				this.imgNoLabel = LoadImageLabelButton(this.imgNoLabel,"No_Label.jpg","No_Label.jpg",2,268,53,17);
				this.imgNoLabel.Text = "";
				this.imgNoLabel.ForeColor = Color.LightYellow;
				this.imgNoLabel.Refresh();
				this.imgNoLabel.Enabled = false;

				this.imgLabel1 = LoadImageLabelButton(this.imgLabel1,"Label_0.jpg","Label_1.jpg",66,103,156,23);
				this.imgLabel1.Click+=new EventHandler (this.Song_Click);

				this.imgLabel2 = LoadImageLabelButton(this.imgLabel2,"Label_0.jpg","Label_1.jpg",66,128,156,23);
				this.imgLabel2.Click+=new EventHandler (this.Song_Click);

				this.imgLabel3 = LoadImageLabelButton(this.imgLabel3,"Label_0.jpg","Label_1.jpg",66,153,156,23);
				this.imgLabel3.Click+=new EventHandler (this.Song_Click);

				this.imgLabel4 = LoadImageLabelButton(this.imgLabel4,"Label_0.jpg","Label_1.jpg",66,178,156,23);
				this.imgLabel4.Click+=new EventHandler (this.Song_Click);

				this.imgLabel5 = LoadImageLabelButton(this.imgLabel5,"Label_0.jpg","Label_1.jpg",66,203,156,23);
				this.imgLabel5.Click+=new EventHandler (this.Song_Click);

				// Song_Click, imgPlay_Click and setLabelColor treat Index as the row position, so
				// it must match the order in ImageLabels.
				this.imgLabel1.Index = 0;
				this.imgLabel2.Index = 1;
				this.imgLabel3.Index = 2;
				this.imgLabel4.Index = 3;
				this.imgLabel5.Index = 4;

				this.ImageLabels = new ImageLabelButton [5];
				this.ImageLabels[0] = this.imgLabel1;
				this.ImageLabels[1] = this.imgLabel2;
				this.ImageLabels[2] = this.imgLabel3;
				this.ImageLabels[3] = this.imgLabel4;
				this.ImageLabels[4] = this.imgLabel5;
				
				// Until the first status load only row 1 is visible, and it names the room being
				// contacted.
				imgLabel1.Text = "Connecting " + clsMessage.msg_strServerRoom.Trim() + "...";
				imgLabel1.ForeColor = Color.LightYellow;
				this.imgLabel2.Visible = false;
				this.imgLabel3.Visible = false;
				this.imgLabel4.Visible = false;
				this.imgLabel5.Visible = false;

				this.imgAlbum.Visible = false;
				this.imgTitle.Visible = false;
				this.imgTime.Visible = false;

				//Control Album as Picture add
				this.picAlbumImage.Image = this.m_ImagePictureBox;
				this.picAlbumImage.Visible = true;
				this.picAlbumImage.Enabled = false;
				this.imgDelete.Enabled = false;
				this.imgPause.Enabled = false;
				this.imgPlay.Enabled = false;
				this.imgPower.Enabled = false;
				this.imgSpeaker.Enabled = false;
				this.imgPrev.Enabled = false;
				this.imgRefresh.Enabled = false;
				this.imgScrollDown.Enabled = false;
				this.imgScrollFirst.Enabled = false;
				this.imgScrollLast.Enabled = false;
				this.imgScrollUp.Enabled = false;
				this.imgStop.Enabled = false;
			}
			catch
			{
				
			}	
			finally
			{
				Cursor.Current = Cursors.Default;
				// Runs in finally, so the volume strip timer starts even when layout throws. Its
				// first tick only hides the panel, which is already hidden.
				this.tmrVolumeStrip.Enabled = true;
			}
			try
			{
				// Due in 2000 ms with an infinite period, so it fires once. Later loads come from
				// imgRefresh_Click or the GetNowPlayStatus setter.
				m_objGetNowPlayingStatusThread = new System.Threading.Timer(this.m_objGetNowPlayingStatusCallBack,null,2000,Timeout.Infinite);
			}
			catch
			{
			}
		}
		
		#endregion

		#region EventHandler
		/// <summary>
		/// Jumps to the last page. With a remainder the page starts at count minus remainder,
		/// otherwise one full page before the end. For example, 12 songs give 12 % 5 = 2 and a
		/// start of 10, and 10 songs give (10 / 5 - 1) * 5 = 5.
		/// </summary>
		private void imgScrollLast_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				int iRemainder = (objPlayList.m_noOfSongs % ImageLabels.Length);
				if(iRemainder == 0)
				{
					int iQuotient = (objPlayList.m_noOfSongs / ImageLabels.Length);
					this._iStartingSongIndex = ((iQuotient - 1) *  ImageLabels.Length);
				}
				else
				{
					this._iStartingSongIndex =  (objPlayList.m_noOfSongs - iRemainder);
				}
			}
			catch
			{
			}

			try
			{
				// Reloads the rows from the new start, then redoes the highlight and the page
				// counter, which both depend on that start.
				objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
				this.setLabelColor ();
				this.DisplayCurrentPageNo();
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void imgScrollFirst_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// The first page always starts at queue index 0.
				_iStartingSongIndex = 0;
				objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
				this.setLabelColor ();
				this.DisplayCurrentPageNo();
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
		/// Moves back one page. If that would go below zero, the start is reset to 0 and the rows
		/// are not reloaded: from 5 it goes to 0 and reloads, from 0 it computes -5 and stays at 0.
		/// </summary>
		private void imgScrollUp_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{				
				_iStartingSongIndex = _iStartingSongIndex - ImageLabels.Length;
				if(_iStartingSongIndex >= 0 )
				{
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
				}
				else
				{
					_iStartingSongIndex  = 0;
				}
				this.setLabelColor ();
				this.DisplayCurrentPageNo();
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
		/// Shows the queue position of the last visible row over the total count, capped at the
		/// total. With 12 items, a start of 0 shows "5 of 12" and a start of 10 shows "12 of 12".
		/// It counts with m_iNoOfParentItems, while the paging code uses m_noOfSongs.
		/// </summary>
		private void DisplayCurrentPageNo()
		{
			try
			{
				int i = this._iStartingSongIndex + this.ImageLabels.Length;
				if(i >= this.objPlayList.m_iNoOfParentItems)
				{
					i = this.objPlayList.m_iNoOfParentItems;
				}
				this.imgNoLabel.Text = i+" of "+this.objPlayList.m_iNoOfParentItems;
				this.imgNoLabel.Refresh();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Moves forward one page. If the new start is past the end, it is set back to the last
		/// page without reloading. For example, 12 songs from a start of 10 compute 15, then fall
		/// back to 12 - 2 = 10.
		/// </summary>
		private void imgScrollDown_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				_iStartingSongIndex = _iStartingSongIndex + ImageLabels.Length;
				
				if ( _iStartingSongIndex < objPlayList.m_noOfSongs)
				{
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
				}
				else
				{
					int iRemainder = (objPlayList.m_noOfSongs % ImageLabels.Length);
					if(iRemainder == 0)
					{
						// An exact multiple of five leaves a full last page, so its start is one
						// page before the end.
						this._iStartingSongIndex =  (objPlayList.m_noOfSongs - ImageLabels.Length);
					}
					else
					{
						this._iStartingSongIndex =  (objPlayList.m_noOfSongs - iRemainder);						
					}
					
				}
				this.setLabelColor ();
				this.DisplayCurrentPageNo();
			}
			catch
			{
			}
			finally
			{Cursor.Current = Cursors.Default;}
		}

		/// <summary>
		/// Steps the selection back one song and turns the page when it leaves the top row. Before
		/// the first song it wraps to the last song on the last page. Playback itself waits for
		/// tmrNextPreviousSong.
		/// </summary>
		private void imgPrev_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Stopping the timer and zeroing the counter restarts the wait on every click, so
				// quick clicks are sent together.
				this.tmrNextPreviousSong.Enabled = false;
				this.m_iPlayNextPreviousSongCounter = 0;
				this.m_iCurrentSongIndex --;
				this.m_currentSelectedSongIndex --;

				if(this.m_iCurrentSongIndex < 0)
				{
					if(this.m_currentSelectedSongIndex < 0)
					{
						// Example with 12 songs: the selection becomes 11, the start 12 - 2 = 10
						// and the row 11 - 10 = 1.
						this.m_currentSelectedSongIndex = (objPlayList.m_noOfSongs - 1);
						//set starting index to the last page
						int iRemainder = (objPlayList.m_noOfSongs % ImageLabels.Length);
						if(iRemainder == 0)
						{
							this._iStartingSongIndex = objPlayList.m_noOfSongs - ImageLabels.Length;
						}
						else
						{
							this._iStartingSongIndex =  (objPlayList.m_noOfSongs - iRemainder);
						}
						// The last song's row on that page, which may hold fewer rows than the
						// others.
						this.m_iCurrentSongIndex = this.m_currentSelectedSongIndex - this._iStartingSongIndex;
					}
					else
					{
						// Not yet at the first song, so show the previous page with the selection
						// on its last row.
						this._iStartingSongIndex -= ImageLabels.Length;
						this.m_iCurrentSongIndex = (this.ImageLabels.Length -1);
					}
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex );
				}

				// Repeated clicks in one direction add up, while a change of direction starts the
				// count again at 1.
				if (this.m_PlayNextPreviousSong.Equals ("PREVIOUS"))
				{
					this.m_iNoOfNextPreviousClick ++ ;
				}
				else
				{
					this.m_iNoOfNextPreviousClick = 1;
				}
				this.m_PlayNextPreviousSong = "PREVIOUS";
				this.tmrNextPreviousSong.Enabled = true;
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
		/// Highlights the clicked row, records it as the current row and plays it through
		/// imgPlay_Click. Setting "NORMAL" first makes Play take the play-selected-song branch
		/// instead of resuming.
		/// </summary>
		private void Song_Click (object sender, EventArgs e)
		{
			try
			{
				ImageLabelButton temp = (ImageLabelButton) sender;
				// Clears the keypad highlight on the clicked row so the row's text colour shows
				// the selection instead.
				temp.Pressed = false;
				for (int i =0;i<ImageLabels.Length;i++)
				{
					if(temp.Index == i)
					{
						this.ImageLabels[i].ForeColor = Color.Black;
						this.ImageLabels[i].Refresh();
					}
					else
					{
						this.ImageLabels[i].ForeColor = Color.LightYellow;
						this.ImageLabels[i].Refresh();
					}
				}
				this.m_iCurrentSongIndex = temp.Index;
				this.m_PlayStatus = "NORMAL";
				imgPlay_Click (sender,e);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Gives the scroller the current m_strTitle and starts a new scroll timer. Most handlers
		/// end by calling it, so the title follows the latest song.
		/// </summary>
		private void StartScroll()
		{
			try
			{
				this.m_objScrollTitle.Title = this.m_strTitle.Trim();
				// The first scroll step comes after 2 s, then every 500 ms. The previous scroll
				// timer is disposed first, so none is left to run on after the form closes.
				if (m_objTitleScrollThread != null) m_objTitleScrollThread.Dispose();
				m_objTitleScrollThread = new System.Threading.Timer(this.m_objTitleThreadCallBack,null,2000,500);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Stops playback and sets "NORMAL", so the next Play starts the selected row instead of
		/// resuming. The scroll is restarted afterwards.
		/// </summary>
		private void imgStop_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.m_objTitleScrollThread.Dispose();
				objPlayList.Stop ();
				this.m_PlayStatus = "NORMAL";
			}
			catch
			{
			}
			Cursor.Current = Cursors.Default;
			this.StartScroll();					

		}

		/// <summary>
		/// Opens the log-off dialog without blocking this form. The title scroll is restarted in
		/// finally.
		/// </summary>
		private void imgPower_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.m_objTitleScrollThread.Dispose();
				BranonorLogOff objLogOffDlg = new BranonorLogOff();
				objLogOffDlg.BringToFront();
				objLogOffDlg.Visible=true;
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.StartScroll();				
			}
		}

		/// <summary>
		/// After a pause, "PAUSED" resumes through an asynchronous BeginPlay with no callback.
		/// "NORMAL" plays the song at _iStartingSongIndex + m_iCurrentSongIndex, for example 5 + 2
		/// = 7, fills the info labels, highlights its row and requests art at once. Any other
		/// status plays nothing, and the title scroll is restarted in finally.
		/// </summary>
		private void imgPlay_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.m_objTitleScrollThread.Dispose();
				if(this.m_PlayStatus.ToUpper().Equals ("PAUSED"))
				{
					this.BranonorWebService.BeginPlay(null,null);
					m_PlayStatus = "PLAY";
				}
				else if(this.m_PlayStatus.ToUpper().Equals ("NORMAL"))
				{
					this.m_currentSelectedSongIndex = _iStartingSongIndex + m_iCurrentSongIndex;
					this.m_PlayStatus = "PLAY";
					objPlayList.PlayASelectedSong (this.m_currentSelectedSongIndex);
					
					// These playlist fields are read after PlayASelectedSong, so the labels show
					// the song just started.
					this.m_strAlbum = objPlayList.m_strCurrentAlbum.Trim();
					this.imgAlbum.Text = this.m_strAlbum;
					this.imgTitle.Text = ImageLabels [this.m_iCurrentSongIndex].Text;
					// The title label first shows the row's Text, while the scroller is given the
					// row's Caption.
					this.m_strTitle = ImageLabels [this.m_iCurrentSongIndex].Caption;
					this.imgTime.Text = this.m_strTotalTime + objPlayList.m_strCurrentSongLength;
					this.imgAlbum.Refresh();
					this.imgTitle.Refresh();
					this.imgTime.Refresh();
					
					for (int i =0;i<ImageLabels.Length;i++)
					{
						this.ImageLabels[i].ForeColor = Color.LightYellow;
						this.ImageLabels[i].Refresh();
					}
					
					this.ImageLabels[this.m_iCurrentSongIndex].ForeColor = Color.Black;
					this.ImageLabels[this.m_iCurrentSongIndex].Refresh();
					
					try
					{
						// Uses the same path-and-id format that GetNowPlayingStatus builds from
						// the song info.
						this.strSongPath = objPlayList.m_strCurrentSongPath + "&" + objPlayList.m_strCurrentAlbumArtId;
						// A due time of 0 fetches the art as soon as a pool thread picks up the
						// timer.
						this.m_objDrawAlbumArtThread = new System.Threading.Timer(this.m_objDrawAlbumArtCallback,null,0,Timeout.Infinite);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			finally
			{
				
				Cursor.Current = Cursors.Default;
				try
				{
					this.StartScroll();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Pauses on the server and sets "PAUSED", so the next Play resumes instead of restarting.
		/// </summary>
		private void imgPause_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				objPlayList.Pause ();
				this.m_PlayStatus = "PAUSED";
			}
			catch
			{
			}	
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Steps the selection forward one song. Leaving the last visible row turns the page, or
		/// wraps to the first song after the end of the queue. Playback waits for
		/// tmrNextPreviousSong like Previous.
		/// </summary>
		private void imgNext_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this.tmrNextPreviousSong.Enabled = false;
				this.m_iPlayNextPreviousSongCounter = 0;
				this.m_currentSelectedSongIndex ++;
				this.m_iCurrentSongIndex ++ ;
				// Compares against the rows shown on this page, not against five, so a short last
				// page turns over after its last filled row.
				if(this.m_iCurrentSongIndex > (this.objPlayList.m_noOfSongLabelsVisible - 1))
				{
					if(this.m_currentSelectedSongIndex > (objPlayList.m_noOfSongs - 1))
					{
						// Example with 12 songs: from row 1 on the page starting at 10, the
						// selection 12 passes 11 and everything resets to 0.
						this.m_currentSelectedSongIndex = 0;
						this.m_iCurrentSongIndex = 0;
						this._iStartingSongIndex = 0;
					}
					else
					{
						// A next page exists, so move the start by five and select its first row.
						this._iStartingSongIndex += ImageLabels.Length;
						this.m_iCurrentSongIndex = 0;
					}					
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex );
				}

				if (this.m_PlayNextPreviousSong.Equals ("NEXT"))
				{
					this.m_iNoOfNextPreviousClick ++ ;
				}
				else
				{
					this.m_iNoOfNextPreviousClick = 1;
				}
				this.m_PlayNextPreviousSong = "NEXT";
				this.tmrNextPreviousSong.Enabled = true;
				try
				{
					this.strSongPath = objPlayList.m_strCurrentSongPath + "&" + objPlayList.m_strCurrentAlbumArtId;
					// Art is fetched 100 ms later with the path fields the playlist holds at this
					// moment.
					this.m_objDrawAlbumArtThread = new System.Threading.Timer(this.m_objDrawAlbumArtCallback,null,100,Timeout.Infinite);
				}
				catch
				{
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
		/// Runs every 200 ms. The first three ticks after a click only count (0, 1, 2), so the
		/// fourth tick, about 800 ms after the last click, sends the selected index, direction and
		/// click count in one PlayPrevOrNextSong call.
		/// </summary>
		private void tmrNextPreviousSong_Tick (object sender, EventArgs e)
		{
			if (this.m_iPlayNextPreviousSongCounter > 2)
			{
				try
				{
					this.m_objTitleScrollThread.Dispose();
					try
					{
						// The timer is turned off before the play call, so no further tick can
						// send the same request.
						this.tmrNextPreviousSong.Enabled = false;
						objPlayList.PlayPrevOrNextSong (this.m_currentSelectedSongIndex,this.m_PlayNextPreviousSong,this.m_iNoOfNextPreviousClick );
						this.m_PlayNextPreviousSong = "";
						this.m_iPlayNextPreviousSongCounter = 0;
						this.m_iNoOfNextPreviousClick = 0;
						this.m_PlayStatus = "PLAY";

						// The labels are read back from the playlist after the call, which holds
						// the song that actually started.
						this.imgTitle.Text = objPlayList.m_strCurrentSongName;
						this.m_strTitle = objPlayList.m_strCurrentSongName ;
						this.m_strAlbum = objPlayList.m_strCurrentAlbum;
						this.imgAlbum.Text = this.m_strAlbum;
						
						this.imgTime.Text = this.m_strTotalTime + objPlayList.m_strCurrentSongLength;
						
						this.imgAlbum.Refresh();
						this.imgTitle.Refresh();
						this.imgTime.Refresh();	
					}
					catch
					{
					}
					
					try
					{
						// Recomputes the row highlight, and with it m_iCurrentSongIndex, from the
						// selected index and page start set by the click handlers.
						setLabelColor();
					}
					catch
					{
					}
					
					try
					{
						this.strSongPath = objPlayList.m_strCurrentSongPath + "&" + objPlayList.m_strCurrentAlbumArtId;
						this.m_objDrawAlbumArtThread = new System.Threading.Timer(this.m_objDrawAlbumArtCallback,null,100,Timeout.Infinite);
					}
					catch
					{
					}

				}
				catch
				{
					// Clearing the direction means the next click starts its count at 1.
					this.tmrNextPreviousSong.Enabled = false;
					this.m_PlayNextPreviousSong = "";
					this.m_iPlayNextPreviousSongCounter = 0;
				}
				finally
				{
					try
					{
						this.StartScroll();
					}
					catch
					{
					}
				}
			}
			else
			{
				m_iPlayNextPreviousSongCounter ++;
			}

		}
		/// <summary>
		/// Removes the song at the current row and steps back a page if the page is now past the
		/// end. It then reloads the count and, if songs remain, reloads the rows. With 11 songs and
		/// a start of 10, deleting song 10 leaves 10 songs, so the start moves to 5. An empty queue
		/// switches to the "No Media Items Present" state.
		/// </summary>
		private void imgDelete_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.m_objTitleScrollThread.Dispose();
			}
			catch
			{
			}
			try
			{
				// The flag is turned on before the delete. It is turned off again below only when
				// the queue ends up empty, and it decides whether the volume and home buttons call
				// the server.
				clsMessage.msg_boolConnectionStatus = true;
				objPlayList.RemoveASong (_iStartingSongIndex +this.m_iCurrentSongIndex);
				
				if(_iStartingSongIndex != 0 && (_iStartingSongIndex >=  objPlayList.m_noOfSongs))
				{
					_iStartingSongIndex = _iStartingSongIndex - ImageLabels.Length;
				}
				objPlayList.clearMusicInfo();
				objPlayList.GetNoOfSongsInNowPlaying();
				if(objPlayList.m_noOfSongs > 0)
				{
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
					// When the deleted row was the selected song, the selection is pulled back
					// into range. For example, deleting index 9 of 10 leaves 9 songs, and 9 >= 9
					// gives 8.
					if((_iStartingSongIndex + this.m_iCurrentSongIndex) == this.m_currentSelectedSongIndex)
					{
						if(this.m_currentSelectedSongIndex >= objPlayList.m_noOfSongs)
						{
							this.m_currentSelectedSongIndex --;
						}

						if(this.m_currentSelectedSongIndex < 0)
						{
							this.m_currentSelectedSongIndex = 0;
						}
					}
					// "NORMAL" makes the next Play start a selected row rather than resume.
					this.m_PlayStatus = "NORMAL";
				}
				else
				{
					try
					{
						clsMessage.msg_boolConnectionStatus = false;
						
						this.imgAlbum.Text = "";
						this.imgAlbum.Visible = false;
						this.imgTime.Text = "";
						this.imgTime.Visible = false;
						this.imgTitle.Text = "";
						this.imgTitle.Visible = false;
						
						this.picAlbumImage.Visible = false;
						
						this.imgLabel1.Text = "No Media Items Present";
						this.imgLabel1.Refresh();
						this.imgPrev.Enabled = false;
						this.imgNext.Enabled = false;
						this.picAlbumImage.Enabled = false;
						this.picAlbumImage.Enabled = false;
						this.imgDelete.Enabled = false;
						this.imgPause.Enabled = false;
						this.imgPlay.Enabled = false;
						this.imgPower.Enabled = false;
						this.imgPrev.Enabled = false;
						this.imgRefresh.Enabled = false;
						this.imgScrollDown.Enabled = false;
						this.imgScrollFirst.Enabled = false;
						this.imgScrollLast.Enabled = false;
						this.imgScrollUp.Enabled = false;
						this.imgStop.Enabled = false;
					}
					catch
					{
					}
				}
			}
			catch
			{				
			}	
			finally
			{
				this.StartScroll();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Disposes the form, stops both UI timers and the three threading timers, clears the
		/// static reference and closes. tmrVolumeStrip_Tick also calls it after the home key.
		/// </summary>
		private void imgBack_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			try
			{
				this.Dispose (true);
				try
				{
					if(this.tmrVolumeStrip!=null)
					{
						this.tmrVolumeStrip.Enabled = false;
						this.tmrVolumeStrip.Dispose ();
					}

					if(this.tmrNextPreviousSong!=null)
					{
						this.tmrNextPreviousSong.Enabled = false;
						this.tmrNextPreviousSong.Dispose ();
					}
				}
				catch{}

				try
				{
					if(this.m_objGetNowPlayingStatusThread!=null)
					{
						this.m_objGetNowPlayingStatusThread.Dispose();
					}
					
					if(this.m_objTitleScrollThread!=null)
					{
						this.m_objTitleScrollThread.Dispose();
					}
					
					if(this.m_objRefreshNowPlayingStatusThread!=null)
					{
						this.m_objRefreshNowPlayingStatusThread.Dispose();
					}
				}
				catch{}
			}
			catch
			{				
			}	
			
			try
			{
				// Cleared before Close, so code reading clsMessage no longer finds this form.
				clsMessage.staticObjBranonorQueue = null;
				this.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Public teardown for other forms: the same steps as imgBack_Click, except that it leaves
		/// clsMessage.staticObjBranonorQueue and m_objRefreshNowPlayingStatusThread alone.
		/// </summary>
		public void FormClose()
		{
			Cursor.Current = Cursors.Default;
			try
			{
				this.Dispose (true);
				try
				{
					if(this.tmrVolumeStrip!=null)
					{
						this.tmrVolumeStrip.Enabled = false;
						this.tmrVolumeStrip.Dispose ();
					}
 
					if(this.tmrNextPreviousSong!=null)
					{
						this.tmrNextPreviousSong.Enabled = false;
						this.tmrNextPreviousSong.Dispose ();
					}
				}
				catch{}

				if(this.m_objGetNowPlayingStatusThread!=null)
				{
					this.m_objGetNowPlayingStatusThread.Dispose();
				}
					
				if(this.m_objTitleScrollThread!=null)
				{
					this.m_objTitleScrollThread.Dispose();
				}
			}
			catch
			{				
			}	
			try
			{
				this.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads the first page into the rows and reapplies the highlight.
		/// </summary>
		private void addSongsToLabels()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this._iStartingSongIndex = 0;
				objPlayList.GetNowPlayingMetaData(ImageLabels , this._iStartingSongIndex );
				setLabelColor();
			}
			catch
			{
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Reloads the queue count and, if there are items, splits GetCurrentSongInfo on "&amp;".
		/// Field 0 is the title and fields 1 and 2 are album candidates. Fields 3 to 7 are the art
		/// URL, length, numeric status, selected index and art id. The rows always restart at page
		/// 0, and the buttons are re-enabled only after every step succeeds. A failure, such as
		/// fewer than eight fields, leaves Prev and Next disabled, while finally still restarts the
		/// scroll.
		/// </summary>
		private void GetNowPlayingStatus (object sender, EventArgs e)
		{
			try
			{
				// Prev and Next are disabled and the art is hidden while loading, so they cannot
				// act on stale indices.
				imgPrev.Enabled = false;
				imgNext.Enabled = false;
				this.picAlbumImage.Visible = false;
				
				try
				{
					objPlayList.clearMusicInfo();
					objPlayList.GetNoOfSongsInNowPlaying();
				}
				catch
				{
				}

				if(objPlayList.m_iNoOfParentItems > 0)
				{
					String [] tempsongDetail = objPlayList.GetCurrentSongInfo().Split("&".ToCharArray());
					this.m_strTitle = tempsongDetail [0];
					// Field 2 is preferred, then field 1, then the "UnKnown" text.
					if(tempsongDetail [2].Trim().Length > 0)
					{
						this.m_strAlbum = tempsongDetail [2].Trim() ;
					}
					else if (tempsongDetail [1].Trim().Length > 0)
					{
						this.m_strAlbum = tempsongDetail [1].Trim() ;
					}
					else
					{
						this.m_strAlbum = this.m_strUnknown;
					}

					// Keeps only the text before the first "*". The test is > 0, so a "*" in the
					// first position is kept; "Hits*2" becomes "Hits".
					if (this.m_strAlbum.IndexOf ("*") > 0)
					{
						this.m_strAlbum = this.m_strAlbum.Substring (0,this.m_strAlbum.IndexOf("*"));
					}

					string m_strArtURL = tempsongDetail [3];
					string strSongLength = tempsongDetail[4];
					int iStatus = Convert.ToInt32 (tempsongDetail [5]);
					this.m_currentSelectedSongIndex = Convert.ToInt32 (tempsongDetail[6]);
					string AlbumArtId = tempsongDetail[7];
					
					this.imgTitle.Text = this.m_strTitle;
					this.imgTime.Text = this.m_strTotalTime + strSongLength;
					this.imgAlbum.Text = this.m_strAlbum;
						
					this.imgAlbum.Visible = true;
					this.imgTitle.Visible = true;
					this.imgTime.Visible = true;
						
					this.imgAlbum.Refresh();
					this.imgTitle.Refresh();
					this.imgTime.Refresh();
						
					// Converts the numeric status into the string that imgPlay_Click compares.
					this.m_PlayStatus = objPlayList.GetMediaStatus (iStatus);

					// The page resets to 0 even if the selected song is on a later page.
					// setLabelColor then highlights a row only when the selected song is on this
					// page.
					this._iStartingSongIndex = 0;					
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
					setLabelColor() ;
					DisplayCurrentPageNo ();
					this.strSongPath = m_strArtURL + "&" + AlbumArtId;
					imgPrev.Enabled = true;
					imgNext.Enabled = true;
					this.picAlbumImage.Visible = true;
					this.picAlbumImage.Enabled = true;
					this.imgSpeaker.Enabled = true;
					this.imgDelete.Enabled = true;
					this.imgPause.Enabled = true;
					this.imgPlay.Enabled = true;
					this.imgPower.Enabled = true;
					this.imgPrev.Enabled = true;
					this.imgRefresh.Enabled = true;
					this.imgScrollDown.Enabled = true;
					this.imgScrollFirst.Enabled = true;
					this.imgScrollLast.Enabled = true;
					this.imgScrollUp.Enabled = true;
					this.imgStop.Enabled = true;
					// Art is drawn 200 ms later through InvokeDisplayAlbumArt on the UI thread.
					this.m_objDrawAlbumArtThread = new System.Threading.Timer(this.m_objDrawAlbumArtCallback,null,200,Timeout.Infinite);					
				}
				else
				{
					// Empty queue: the rows and info labels are hidden, the title shows the
					// message, and Refresh is enabled so the user can load again.
					this.imgAlbum.Text = "";
					this.imgAlbum.Visible = false;
					this.imgAlbum.Refresh();
					this.imgTime.Text = "";
					this.imgTime.Visible = false;
					this.imgTime.Refresh();
					this.imgTitle.Text = "No Media Items Present";
					this.imgTitle.Refresh();
					this.imgTitle.Visible = true;
					
					this.picAlbumImage.Visible = false;

					for(int i = 0; i < ImageLabels.Length ; i ++)
					{
						this.ImageLabels [i].Visible = false;
					}

					this.imgRefresh.Enabled = true;
				}
			}
			catch
			{
				
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.StartScroll();
			}		
			
		}
		/// <summary>
		/// Clears the playlist's m_strNowPlaying and then runs the full status load on the UI
		/// thread.
		/// </summary>
		private void imgRefresh_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this.objPlayList.m_strNowPlaying = null;
			}
			catch
			{
			}
			try
			{
				this.GetNowPlayingStatus(sender,e);
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}



		}
		public void RefreshNowPlaying( Object state)
		{
		}
		/// <summary>
		/// Public copy of GetNowPlayingStatus, reached through the GetNowPlayStatus setter. It runs
		/// on the caller's thread without Invoke, and a change to the field parsing must be made in
		/// both methods.
		/// </summary>
		public void RefreshNowPlayingStatus ()
		{
			try
			{
				imgPrev.Enabled = false;
				imgNext.Enabled = false;
				this.picAlbumImage.Visible = false;

				try
				{
					objPlayList.clearMusicInfo();
					objPlayList.GetNoOfSongsInNowPlaying();
				}
				catch
				{
				}
				
				if(objPlayList.m_iNoOfParentItems > 0)
				{
					String [] tempsongDetail = objPlayList.GetCurrentSongInfo().Split("&".ToCharArray());
					this.m_strTitle = tempsongDetail [0];
					if(tempsongDetail [2].Trim().Length > 0)
					{
						this.m_strAlbum = tempsongDetail [2].Trim() ;
					}
					else if (tempsongDetail [1].Trim().Length > 0)
					{
						this.m_strAlbum = tempsongDetail [1].Trim() ;
					}
					else
					{
						this.m_strAlbum = this.m_strUnknown;
					}
					// Same "*" cut as in GetNowPlayingStatus: only a "*" after the first character
					// shortens the album.
					if (this.m_strAlbum.IndexOf ("*") > 0)
					{
						this.m_strAlbum = this.m_strAlbum.Substring (0,this.m_strAlbum.IndexOf("*"));
					}
					string m_strArtURL = tempsongDetail [3];
					string strSongLength = tempsongDetail[4];
					int iStatus = Convert.ToInt32 (tempsongDetail [5]);
					this.m_currentSelectedSongIndex = Convert.ToInt32 (tempsongDetail[6]);
					string AlbumArtId = tempsongDetail[7];
					
					this.imgTitle.Text = this.m_strTitle;
					this.imgTime.Text = this.m_strTotalTime + strSongLength;
					this.imgAlbum.Text = this.m_strAlbum;
						
					this.imgAlbum.Visible = true;
					this.imgTitle.Visible = true;
					this.imgTime.Visible = true;
						
					this.imgAlbum.Refresh();
					this.imgTitle.Refresh();
					this.imgTime.Refresh();
						
					this.m_PlayStatus = objPlayList.GetMediaStatus (iStatus);

					this._iStartingSongIndex = 0;					
					objPlayList.GetNowPlayingMetaData (ImageLabels,_iStartingSongIndex);
					setLabelColor() ;
					DisplayCurrentPageNo ();
					this.strSongPath = m_strArtURL + "&" + AlbumArtId;
					imgPrev.Enabled = true;
					imgNext.Enabled = true;
					this.picAlbumImage.Visible = true;
					this.picAlbumImage.Enabled = true;
					this.imgSpeaker.Enabled = true;
					this.imgDelete.Enabled = true;
					this.imgPause.Enabled = true;
					this.imgPlay.Enabled = true;
					this.imgPower.Enabled = true;
					this.imgPrev.Enabled = true;
					this.imgRefresh.Enabled = true;
					this.imgScrollDown.Enabled = true;
					this.imgScrollFirst.Enabled = true;
					this.imgScrollLast.Enabled = true;
					this.imgScrollUp.Enabled = true;
					this.imgStop.Enabled = true;
					this.m_objDrawAlbumArtThread = new System.Threading.Timer(this.m_objDrawAlbumArtCallback,null,200,Timeout.Infinite);					
				}
				else
				{
					this.imgAlbum.Text = "";
					this.imgAlbum.Visible = false;
					this.imgAlbum.Refresh();
					this.imgTime.Text = "";
					this.imgTime.Visible = false;
					this.imgTime.Refresh();
					this.imgTitle.Text = "No Media Items Present";
					this.imgTitle.Refresh();
					this.imgTitle.Visible = true;
					
					this.picAlbumImage.Visible = false;

					for(int i = 0; i < ImageLabels.Length ; i ++)
					{
						this.ImageLabels [i].Visible = false;
					}

					this.imgRefresh.Enabled = true;
				}
			}
			catch
			{
				
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.StartScroll();
			}		
		}
		private void picAlbumImage_ParentChanged (object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Stops the title scroll and opens BranonorNowPlaying with the shared playlist, this form
		/// and a copy of the current title, time, art, album, selected index and play status.
		/// </summary>
		private void picAlbumImage_Click (object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this.m_objTitleScrollThread.Dispose();
			}
			catch
			{
			}

			try
			{
				// The time text is also stored in clsMessage for code outside this form.
				clsMessage.m_CurrentSongTime = this.imgTime.Text;
				BranonorNowPlaying objBranonorNowPlaying = new BranonorNowPlaying(ref objPlayList,this);
				objBranonorNowPlaying.CurrentSong = this.m_strTitle.Trim();
				objBranonorNowPlaying.TotalTime = this.imgTime.Text;
				objBranonorNowPlaying.CurrentSongAlbum = picAlbumImage.Image;
				objBranonorNowPlaying.AlbumName = this.m_strAlbum;
				objBranonorNowPlaying.CurrentSongIndex = m_currentSelectedSongIndex;
				objBranonorNowPlaying.PlayStatus = m_PlayStatus;
				objBranonorNowPlaying.Visible=true;
				objBranonorNowPlaying.BringToFront();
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
		/// Colours the row whose queue index equals the selected index and sets m_iCurrentSongIndex
		/// to that row. With a selected index of 7 and a start of 5, row 2 turns black. If the
		/// selected song is not on this page, every row is light yellow and the current row is
		/// unchanged.
		/// </summary>
		private void setLabelColor ()
		{
			try
			{
				for (int i =0;i<this.ImageLabels.Length;i++)
				{
					if(this.m_currentSelectedSongIndex == (i+_iStartingSongIndex))
					{
						this.ImageLabels [i].ForeColor = Color.Black;
						this.ImageLabels[i].Refresh();
						this.m_iCurrentSongIndex = i;
					}
					else
					{
						this.ImageLabels[i].ForeColor = Color.LightYellow;
						this.ImageLabels[i].Refresh();
					}
				}				
			}
			catch
			{
			}
		}
		/// <summary>
		/// Turns the volume down with a synchronous web service call. The strip timer is stopped
		/// during the call and restarted in finally, so the panel stays up for 2 s after the last
		/// press.
		/// </summary>
		private void imgVolumeDown_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.tmrVolumeStrip.Enabled = false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					this.BranonorWebService.VolumeDown();
				}
				else
				{
					MessageBox.Show ("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch (Exception)
			{				
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.tmrVolumeStrip.Enabled = true;
			}
		}

		private void imgVolumeUp_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.tmrVolumeStrip.Enabled = false;
				// Volume up uses the asynchronous Begin call with no callback, so a slow server
				// does not block the form.
				if(clsMessage.msg_boolConnectionStatus)
				{
					this.BranonorWebService.BeginVolumeup(null,null);
				}
				else
				{
					MessageBox.Show ("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.tmrVolumeStrip.Enabled = true;
			}
		}

		/// <summary>
		/// Sends the Windows key asynchronously and sets m_BoolGoHomePage. The next volume strip
		/// tick, 2 s later, then closes the open forms.
		/// </summary>
		private void imgHome_Click (object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.tmrVolumeStrip.Enabled = false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					this.BranonorWebService.BeginWindowsKey(null,null);
					this.m_BoolGoHomePage = true;
				}
				else
				{
					MessageBox.Show ("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.tmrVolumeStrip.Enabled = true;
			}		
		}

		/// <summary>
		/// Shows the volume panel. The 2000 ms timer hides it unless a volume button press restarts
		/// the countdown.
		/// </summary>
		private void imgSpeaker_Click (object sender, EventArgs e)
		{
			try
			{
				this.panelVolume.Visible = true;
				this.tmrVolumeStrip.Enabled = true;
			}
			catch
			{
			}
		}

		private void BranonorQueue_MouseMove (object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Disables itself first, so each start gives a single tick. If home was requested, it
		/// closes every form registered in clsMessage, clears each reference and then closes this
		/// form.
		/// </summary>
		private void tmrVolumeStrip_Tick (object sender, System.EventArgs e)
		{
			this.tmrVolumeStrip.Enabled = false;
			this.panelVolume.Visible = false;
			if(this.m_BoolGoHomePage)
			{
				this.m_BoolGoHomePage = false;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					if (clsMessage.staticObjBranonorMusic != null)
					{
						clsMessage.staticObjBranonorMusic.FormClose();
						clsMessage.staticObjBranonorMusic = null;
					}
					if (clsMessage.staticObjBranonorMusicAlbum != null)
					{
						clsMessage.staticObjBranonorMusicAlbum.FormClose();
						clsMessage.staticObjBranonorMusicAlbum = null;
					}
					if (clsMessage.staticObjBranonorNowPlaying != null)
					{
						clsMessage.staticObjBranonorNowPlaying.FormClose();
						clsMessage.staticObjBranonorNowPlaying = null;
					}
					if (clsMessage.staticObjBranonorMusicSearch != null)
					{
						clsMessage.staticObjBranonorMusicSearch.FormClose();
						clsMessage.staticObjBranonorMusicSearch = null;
					}
					if (clsMessage.staticObjBranonorRadio != null)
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
				// This form is closed last, after the other registered forms.
				this.imgBack_Click (sender, e);
			}
		}

		#endregion

		#region Reusable User_Defined_Function

		/// <summary>
		/// LoadImageButtonToPanel
		/// This method is to avoid rewriting of lines again and again
		/// This user_defined_method declares the object of type ImageButton and adds it to the Panel volume
		/// </summary>
		/// <param name="ImgButtonName">Name of new Image Button</param>
		/// <param name="StrFileButtUp">Directory of Image Button UP</param>	
		/// <param name="StrFileButtDown">Directory of Image Button DOWN</param>
		/// <param name="iX"> Set Co-ordinates X  </param>
		/// <param name="iY">Set Co-ordinates Y</param>
		/// <param name="iWidth">To set Width of the Button</param>
		/// <param name="iHeight">To set Height of the Button</param>
		/// <returns>Returns Image_Button that is added to the current Panel</returns>
		private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp,string StrFileButtDown,int iX,int iY,int iWidth,int iHeight)
		{
			// Loads the button images from the MainScreen resource folder, unlike LoadImageButton,
			// which uses the Queue folder.
			ImgButtonName.Type = ImageButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen."+StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen."+StrFileButtDown));
			ImgButtonName.Location = new Point (iX,iY);
			ImgButtonName.Size = new Size (iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.panelVolume.Controls.Add (ImgButtonName);
			// Brought to the front so the button draws above pbVolumeStrips, which was added to
			// the panel earlier.
			ImgButtonName.BringToFront();
			return ImgButtonName;
		}

			/// <summary>
			/// LoadImageButton
			/// This method is to avoid rewriting of lines again and again
			/// This user_defined_method declares the object of type ImageButton and adds it to the Form
			/// </summary>
			/// <param name="ImgButtonName">Name of new Image Button</param>
			/// <param name="StrFileButtUp">Directory of Image Button UP</param>	
			/// <param name="StrFileButtDown">Directory of Image Button DOWN</param>
			/// <param name="iX"> Set Co-ordinates X  </param>
			/// <param name="iY">Set Co-ordinates Y</param>
			/// <param name="iWidth">To set Width of the Button</param>
			/// <param name="iHeight">To set Height of the Button</param>
			/// <returns>Returns Image_Button that is added to the current Form</returns>
		private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp,string StrFileButtDown,int iX,int iY,int iWidth,int iHeight)
		{
			// Images come from the Queue resource folder, and the button is added to the form
			// itself.
			ImgButtonName.Type = ImageButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue."+StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue."+StrFileButtDown));
			ImgButtonName.Location = new Point (iX,iY);
			ImgButtonName.Size = new Size (iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add (ImgButtonName);
			return ImgButtonName;
		}

			/// <summary>
			/// LoadImageLabelButton
			/// This method is to avoid rewriting of lines again and again
			/// This user_defined_method declares the object of type ImageLabelButton and adds it to form
			/// and displays the text in the current forms as 
			/// </summary>
			/// <param name="ImgButtonName">Name of new Image Button</param>
			/// <param name="StrFileButtUp">Directory of Image Button UP</param>	
			/// <param name="StrFileButtDown">Directory of Image Button DOWN</param>
			/// <param name="iX"> Set Co-ordinates X  </param>
			/// <param name="iY">Set Co-ordinates Y</param>
			/// <param name="iWidth">To set Width of the Button</param>
			/// <param name="iHeight">To set Height of the Button</param>
			/// <returns>Returns Image_Button that is added to the current Form and diplays proper text</returns>
		private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, string StrFileButtUp,string StrFileButtDown,int iX,int iY,int iWidth,int iHeight)
		{
			// Row and info labels use the Queue folder too. Up and down images may be the same
			// file for labels that never show a pressed look.
			ImgButtonName.Type = ImageLabelButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue."+StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue."+StrFileButtDown));
			ImgButtonName.Location = new Point (iX,iY);
			ImgButtonName.Size = new Size (iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add (ImgButtonName);
			return ImgButtonName;		
		}

		private ImageButton LoadImageToggleButton(ImageButton ImgButtonName, string StrFileButtUp,string StrFileButtDown,int iX,int iY,int iWidth,int iHeight)
		{
			// Same as LoadImageButton except that the button is created as a toggle type.
			ImgButtonName.Type = ImageButton.ButtonType.ToggleButton;
			ImgButtonName.ImageButtonUp = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue."+StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Queue."+StrFileButtDown));
			ImgButtonName.Location = new Point (iX,iY);
			ImgButtonName.Size = new Size (iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor;
			this.Controls.Add (ImgButtonName);
			return ImgButtonName;
		}

		#endregion

		#region Set_Get_Functions
		/// <summary>
		/// Write-only setters that let another form push state back into this one. CurrentSong sets
		/// the label and the scroll source, but the scroll text changes only at the next
		/// StartScroll.
		/// </summary>
		public string CurrentSong
		{
			set
			{
				this.imgTitle.Text=value;
				this.m_strTitle = value;
			}
		}

		public string TotalTime
		{
			set
			{
				this.imgTime.Text=value;
			}
		}

		public string Album
		{
			set
			{
				this.m_strAlbum = value;
				this.imgAlbum.Text=value;
			}
		}

		public Image CurrentSongAlbum
		{
			set
			{
				this.picAlbumImage.Image = value;
				this.picAlbumImage.Refresh();
			}
		}
		/// <summary>
		/// Sets only the selected index; the row highlight changes at the next setLabelColor call,
		/// for example through ActivateScroller.
		/// </summary>
		public int CurrentSongIndex
		{
			set
			{
				this.m_currentSelectedSongIndex = value;
			}

		}

		public string PlayStatus
		{
			set
			{
				this.m_PlayStatus = value;
			}

		}
		/// <summary>
		/// Setting true runs a full RefreshNowPlayingStatus; setting false does nothing.
		/// </summary>
		public bool GetNowPlayStatus
		{
			set
			{
				if (value)
				{
					this.RefreshNowPlayingStatus();
				}
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Reapplies the row highlight for the current page and selected index, typically after
		/// CurrentSongIndex has been set. It does not restart the title scroll.
		/// </summary>
		public void ActivateScroller()
		{
			try
			{
				this.setLabelColor();
			}
			catch
			{
			}
		}
		#endregion
	}
}
