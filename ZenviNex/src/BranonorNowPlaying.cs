/*
 * Drives a full-screen Now Playing screen for a remote music player. It shows the current song's
 * title, album, length, cover art and position, and sends play, pause, stop, skip, seek, volume
 * and home commands through the shared clsNewPlayList and a web service proxy. A one-second thread
 * timer polls the playback position and moves the bar through Invoke on the UI thread. When the
 * bar nears its end and then falls back near its start, a one-shot timer reloads the now-playing
 * details. Most playback handlers dispose the position and title-scroll timers before they work
 * and create new ones afterwards. Prev, Next and touches on the bar don't act at once but arm form
 * timers that carry out the skip or seek a moment later.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using ZenviNex;
using ZenviNex.Classes;
using System.Windows.Forms;
using System.ComponentModel;
namespace ZenviNex
{
	/// <summary>
	/// Summary description for BranonorNowPlaying.
	/// </summary>
	public class BranonorNowPlaying : System.Windows.Forms.Form
	{
		#region WindowsApi
		/// <summary>
		/// Flags passed one at a time to ZenviNexService.SHFullScreen in BranonorNowPlaying_Load;
		/// only the HIDE flags are used there.
		/// </summary>
		private const uint SHFS_SHOWTASKBAR = (0x0001);
		private const uint SHFS_HIDETASKBAR = (0x0002);
		private const uint SHFS_SHOWSIPBUTTON = (0x0004);
		private const uint SHFS_HIDESIPBUTTON = (0x0008);
		private const uint SHFS_SHOWSTARTICON = (0x0010);
		private const uint SHFS_HIDESTARTICON = (0x0020);
		/// <summary>
		/// Native handle of this window, read in BranonorNowPlaying_Load by briefly capturing the
		/// mouse and asking GetCapture for the capturing window.
		/// </summary>
		private IntPtr hwnd;
		#endregion
		#region Variables

		/// <summary>
		/// Picture buttons built in BranonorNowPlaying_Load. Volume down, volume up and home sit on
		/// panelVolume with MainScreen images; the rest sit on the form with NowPlaying images.
		/// </summary>
		ImageButton imgPower,
			imgBack, 
			imgPrev,
			imgNext, 
			imgPlay, 
			imgStop, 
			imgDelete,  
			imgPause,
			imgNetwork,
			imgVolumeUp,
			imgVolumeDown,
			imgHome,
			imgSpeaker;
		
		/// <summary>
		/// Picture-backed labels for album, title, total time and the "n of m" position text. The
		/// first three are disabled once loaded, so taps on them do nothing.
		/// </summary>
		ImageLabelButton imgAlbum,
			imgTitle,
			imgTime,
			imgNoLabel;

		/// <summary>
		/// Seek target in seconds, written by tmrNowPlaying_Tick as the bar value plus 5.
		/// </summary>
		double dblval = 0;
		/// <summary>
		/// Polls the playback position once a second. Handlers dispose it and assign a new
		/// instance; tmrNowPlaying_Tick restarts it with a 10 s delay and GetNowPlayingStatus with
		/// no delay.
		/// </summary>
		private System.Threading.Timer objTimerSongPosition = null;
		private System.Threading.TimerCallback objTimerCallbackSongPosition;
		/// <summary>
		/// Created unowned. tmrthreadSongPosition holds it around each bar update;
		/// tmrNowPlaying_Tick takes it only if it is free.
		/// </summary>
		private System.Threading.Mutex objMutexThread;
		/// <summary>
		/// Base URL of the service, built in the constructor and reused by the volume and home
		/// handlers, which each create a fresh proxy from it.
		/// </summary>
		private string m_strWebService;
		/// <summary>
		/// Set by imgHome_Click when the Windows key request is sent; the next tmrVolumeStrip_Tick
		/// clears it, closes the shared screens and leaves this form.
		/// </summary>
		bool m_BoolGoHomePage = false;

		ZenviNex.BranonorWebReference.BranonorServiceService BranonorWebService ; 
	
		Image m_Imagebackground = null;
		Image m_PictureBox = null;
		Image m_ImagePictureBox = null;
		/// <summary>
		/// Prefix for the total-time label. Its own colon means the stored time has three parts
		/// when split on ':', which the bar-maximum parsing relies on.
		/// </summary>
		string m_strTotalTime = "Total Time : ";
		string m_strCurrentSong = "" ; 
		/// <summary>
		/// "PAUSED" makes Play resume through the web service instead of restarting the selected
		/// song; Play sets "PLAY" and Stop sets "NORMAL".
		/// </summary>
		string m_PlayStatus = "" ;
	
		/// <summary>
		/// Queue form that opened this one; BackClick reports to it through GetNowPlayStatus.
		/// </summary>
		BranonorQueue m_parentForm = null;
		
		/// <summary>
		/// Direction of the pending skip: "NEXT", "PREVIOUS" or empty when none is pending.
		/// </summary>
		string m_PlayNextPreviousSong = "";
		string m_strUnknown = "UnKnown  ";
		/// <summary>
		/// Ticks of tmrNextPreviousSong counted before the pending skip runs.
		/// </summary>
		int m_iPlayNextPreviousSongCounter = 0;
		/// <summary>
		/// Consecutive clicks in the current direction, passed to PlayPrevOrNextSong together with
		/// the already-moved index.
		/// </summary>
		int m_iNoOfNextPreviousClick = 0;
		int m_iCurrentSongIndex = 0;
		/// <summary>
		/// True only after the bar got focus from a touch. While set, a value change arms
		/// tmrNowPlaying to seek; updateTrackbar and tmrNowPlaying_Tick clear it before they set
		/// the value themselves.
		/// </summary>
		bool m_isTrackbarValueSet = false; 
		/// <summary>
		/// False while GetNowPlayingStatus is working and true after it finishes; its value at load
		/// is copied into imgNoLabel.Enabled.
		/// </summary>
		bool boolisRunning = false;
		/// <summary>
		/// Set when the bar comes within 10 of its maximum. Once the value falls to 50 or less, it
		/// triggers a one-shot reload of the now-playing details and is cleared.
		/// </summary>
		bool boolGetNowPlaying = false;
		System.Windows.Forms.Timer tmrNextPreviousSong;

		clsNewPlayList objPlayList = null;

		System.Windows.Forms.Timer tmrNowPlaying;
		private System.Windows.Forms.PictureBox picAlbumImage;
		private System.Threading.Timer m_objTitleScrollThread;
		private System.Threading.Timer m_objGetNowPlayingStatusThread;
		private ZenviNex.Classes.clsScrollTitle m_objScrollTitle;
		private System.Threading.TimerCallback m_objTitleThreadCallBack;
		private System.Threading.TimerCallback m_objGetNowPlayingStatusCallBack;
		private System.Windows.Forms.Panel panelVolume;
		private System.Windows.Forms.Timer tmrVolumeStrip;
		private System.Windows.Forms.TrackBar trbNowPlaying;
		private System.Windows.Forms.PictureBox pbVolumeStrips;
		private System.ComponentModel.Container components = null;

		#endregion

		/// <summary>
		/// The playlist is given by the caller and is disposed in this form's Dispose, so the
		/// caller's instance is disposed along with the form. InitializeComponent must run before
		/// the trackbar and panel are used below.
		/// </summary>
		public BranonorNowPlaying(ref clsNewPlayList pPlayList,BranonorQueue pObjParentForm)
		{
			objPlayList = pPlayList ;
			this.m_parentForm = pObjParentForm;
			InitializeComponent();

			//wiring trackbar events and adding it to the form
			this.components = new System.ComponentModel.Container();
			trbNowPlaying.ValueChanged += new System.EventHandler(this.trbNowPlaying_ValueChanged);
			this.trbNowPlaying.GotFocus += new System.EventHandler(this.trbNowPlaying_GotFocus);
			this.Controls.Add(trbNowPlaying);
			try
			{
				// Sets the bar range in seconds from the shared song time. For "Total Time : 4:05"
				// the split gives three parts and Maximum = 4*60 + 5 = 245; a bare "4:05" takes
				// the else branch and also gives 245. TickFrequency is then 245/20 = 12. A time
				// that fails to parse leaves the designer defaults.
				string[] str = clsMessage.m_CurrentSongTime.Split(":".ToCharArray());
				if(str.Length > 2 && clsMessage.m_CurrentSongTime.Length > 0)
				{
					trbNowPlaying.Maximum = Convert.ToInt32(str[1].Trim()) * 60 + Convert.ToInt32(str[2]);
				}
				else
				{
					trbNowPlaying.Maximum = Convert.ToInt32(str[0].Trim()) * 60 +Convert.ToInt32(str[1]);
				}
				trbNowPlaying.TickFrequency = trbNowPlaying.Maximum/20;
			}
			catch
			{}
			// Background, default cover and volume-strip pictures are read from resources embedded
			// in this assembly; a missing resource throws here, outside any try.
			m_Imagebackground = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying.NowPlaying.jpg"));
			m_PictureBox = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying.Default.jpg"));
			m_ImagePictureBox = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));

			imgPower = new ImageButton();
			imgStop = new ImageButton();
			imgDelete = new ImageButton();
			imgNext = new ImageButton();
			imgPrev = new ImageButton();
			imgPlay = new ImageButton();
			imgPause = new ImageButton();
			imgBack = new ImageButton();
			imgNetwork  = new ImageButton();
			imgSpeaker = new ImageButton();
			imgVolumeUp = new ImageButton();
			imgVolumeDown = new ImageButton();
			imgHome  = new ImageButton();

			// The title holds at most 29 characters; the scroller below is set to the same length,
			// so titles longer than that scroll.
			imgAlbum = new ImageLabelButton();            	
			imgTitle = new ImageLabelButton();
			imgTitle.MaxLengthOfText = 29;
			imgTime = new ImageLabelButton();
			imgNoLabel = new ImageLabelButton();
			
			pbVolumeStrips.Image = m_ImagePictureBox;
			panelVolume.Controls.Add(this.pbVolumeStrips);
			pbVolumeStrips.BringToFront();
			
			this.MouseMove += new MouseEventHandler(BranonorNowPlaying_MouseMove);
			this.tmrVolumeStrip.Tick += new EventHandler(tmrVolumeStrip_Tick);
			
			// Not owned at creation, so the first WaitOne in tmrthreadSongPosition succeeds at
			// once.
			this.objMutexThread = new System.Threading.Mutex(false);
			
			trbNowPlaying.Capture = true;

			// webservice URL 
			try
			{
				this.m_strWebService = "http://" + clsMessage.msg_strServerIpAddress.Trim() + ":" +  clsMessage.msg_strServerPort.Trim() + "/" +  clsMessage.msg_strServerService.Trim() ; 
				BranonorWebService =   new ZenviNex.BranonorWebReference.BranonorServiceService(m_strWebService);
				clsMessage.msg_boolConnectionStatus = true;
			}
			catch
			{
				clsMessage.msg_boolConnectionStatus = false;
			}
			try
			{
				// Only the callbacks and the scroller are prepared here. StartScroll creates the
				// timer that drives the scroller, and the trackbar handler creates the status
				// timer.
				this.m_objTitleThreadCallBack = new System.Threading.TimerCallback(InvokeScrollTitle);
				this.m_objGetNowPlayingStatusCallBack = new System.Threading.TimerCallback(InvokeGetNowPlayingstatus);

				this.m_objScrollTitle = new ZenviNex.Classes.clsScrollTitle();
				this.m_objScrollTitle.TitleLabel = this.imgTitle;
				this.m_objScrollTitle.MaxLengthOfTitle = 29 ; 
				this.m_objScrollTitle.startScroll = true ;

			}
			catch
			{}
		}

		/// <summary>
		/// Disposes the shared playlist, the component container and the form. Each step's
		/// exceptions are swallowed, so a repeated call from FormClose or BackClick followed by
		/// Close doesn't throw out of here. A full garbage collection is then forced.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				objPlayList.Dispose();							
				if( components != null )
				{
					components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch
			{
			}
			try
			{
				System.GC.SuppressFinalize(this);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BranonorNowPlaying));
			this.picAlbumImage = new System.Windows.Forms.PictureBox();
			this.tmrNextPreviousSong = new System.Windows.Forms.Timer();
			this.tmrNowPlaying = new System.Windows.Forms.Timer();
			this.panelVolume = new System.Windows.Forms.Panel();
			this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
			this.tmrVolumeStrip = new System.Windows.Forms.Timer();
			this.trbNowPlaying = new System.Windows.Forms.TrackBar();
			this.picAlbumImage.Location = new System.Drawing.Point(75, 48);
			this.picAlbumImage.Size = new System.Drawing.Size(135, 134);
			this.picAlbumImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.tmrNextPreviousSong.Interval = 200;
			this.tmrNextPreviousSong.Tick += new System.EventHandler(this.tmrNextPreviousSong_Tick);
			this.tmrNowPlaying.Interval = 1000;
			this.tmrNowPlaying.Tick += new System.EventHandler(this.tmrNowPlaying_Tick);
			this.panelVolume.Controls.Add(this.pbVolumeStrips);
			this.panelVolume.Location = new System.Drawing.Point(0, 296);
			this.panelVolume.Size = new System.Drawing.Size(240, 24);
			this.panelVolume.Visible = false;
			this.pbVolumeStrips.Size = new System.Drawing.Size(240, 24);
			this.tmrVolumeStrip.Interval = 2000;
			this.trbNowPlaying.AutoSize = false;
			this.trbNowPlaying.TabStop = false;
			this.trbNowPlaying.Location = new System.Drawing.Point(66, 256);
			this.trbNowPlaying.Size = new System.Drawing.Size(154, 20);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(62)), ((System.Byte)(175)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.trbNowPlaying);
			this.Controls.Add(this.panelVolume);
			this.Controls.Add(this.picAlbumImage);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Branonor Pocket Remote Client";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.BranonorNowPlaying_Load);

		}
		#endregion

		/// <summary>
		/// Write-only. Updates the label at once and gives the same text to the scroller, which
		/// then scrolls it if it is longer than 29 characters.
		/// </summary>
		public string CurrentSong 
		{
			set{ 
				m_strCurrentSong = value ; 
				imgTitle.Text = m_strCurrentSong;
				imgTitle.Refresh();
				this.m_objScrollTitle.Title = m_strCurrentSong ; 
			}
		}
		public string TotalTime
		{
			set{ imgTime.Text = value ; imgTime.Refresh();}
		}
		public string AlbumName
		{
			set{imgAlbum.Text = value ; imgAlbum.Refresh();}
		}

		public Image CurrentSongAlbum
		{
			set{picAlbumImage.Image = value ;  }
		}
		/// <summary>
		/// Zero-based position in the playlist used by Play, Prev, Next and the "n of m" label.
		/// </summary>
		public int CurrentSongIndex
		{
			set{m_iCurrentSongIndex = value ; }
		}

		public string PlayStatus 
		{
			set{ m_PlayStatus = value ; }
		}
	
        
		/// <summary>
		/// Draws the whole background picture at the origin in place of the default fill, so the
		/// controls sit on that picture.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.DrawImage(this.m_Imagebackground,0,0);
		}
		
		
		/// <summary>
		/// Hides the shell bars for a full-screen look, then builds every picture button. Nothing
		/// is wired until this runs, so no handler can fire earlier. Position polling starts here,
		/// one second after load and every second after that.
		/// </summary>
		private void BranonorNowPlaying_Load(object sender, System.EventArgs e)
		{
			//set mouse capture to obtain the window handle
			this.Capture = true;
			// GetCapture returns the window that holds mouse capture, which at this moment is this
			// form; capture is released right after.
			hwnd = ZenviNexService.GetCapture();
			this.Capture = false;

	
			//set window size and hide stbar
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
			ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);

			this.WindowState =  FormWindowState.Maximized;
			this.ControlBox = false;
			this.Menu = null;
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false ;
			this.MinimizeBox = false ;
			this.Location = new System.Drawing.Point(0,0);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
			try
			{
				// Each loader returns its button, so the Click handler is attached in the same
				// statement.
				this.LoadImageButtonToPanel(imgVolumeDown,"VolumeDown_0.jpg","VolumeDown_1.jpg",6,2, 30,20).Click +=new EventHandler(imgVolumeDown_Click);
				this.LoadImageButtonToPanel(imgVolumeUp,"VolumeUp_0.jpg","VolumeUp_1.jpg",203,2, 30,20).Click +=new EventHandler(imgVolumeUp_Click);
				this.LoadImageButtonToPanel(imgHome,"Home_0.jpg","Home_1.jpg",103,2, 31,20).Click +=new EventHandler(imgHome_Click);
				imgSpeaker.Type = ImageButton.ButtonType.Button;
				imgSpeaker.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_0.jpg"));
				imgSpeaker.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_1.jpg"));
				imgSpeaker.Location = new System.Drawing.Point(43,9);
				imgSpeaker.Size = new Size(28,26);
				imgSpeaker.BackColor = this.BackColor ;	
				this.Controls.Add(this.imgSpeaker);
				this.imgSpeaker.Click += new EventHandler(imgSpeaker_Click);


				this.LoadImageButton(this.imgPower,"Power_0.jpg","Power_1.jpg",8,8, 30,28).Click +=new EventHandler(imgPower_Click);			
				this.LoadImageButton(this.imgPrev, "Prev_0.jpg", "Prev_1.jpg",6,287,30,27).Click+= new EventHandler(imgPrev_Click);
				this.LoadImageButton(this.imgNext,"Next_0.jpg","Next_1.jpg",140,287,30,27).Click += new EventHandler(imgNext_Click);
				this.LoadImageButton(this.imgPlay, "Play_0.jpg", "Play_1.jpg", 45, 287,24,27).Click += new EventHandler(imgPlay_Click);
				this.LoadImageButton(this.imgPause,"Pause_0.jpg","Pause_1.jpg",78,287,20,27).Click += new EventHandler(imgPause_Click);
				this.LoadImageButton(this.imgStop, "Stop_0.jpg","Stop_1.jpg",108,287,22,27).Click +=new EventHandler(imgStop_Click);
				this.LoadImageButton(this.imgBack,"Back_0.jpg", "Back_1.jpg",177,288,57,28).Click+=new EventHandler(imgBack_Click);			
			
				this.LoadImageLabelButton(imgAlbum, "Label_1.jpg", "Label_1.jpg", 60, 192, 171, 17).Enabled = false;	
				this.LoadImageLabelButton(imgTitle, "Label_2.jpg", "Label_2.jpg", 60, 216, 171, 17).Enabled = false;	
				this.LoadImageLabelButton(imgTime , "Label_3.jpg", "Label_3.jpg", 60, 240, 171, 17).Enabled = false;
			
				// Shows "n of m" once DisplayCurrentPageNo runs. boolisRunning is still false
				// here, so the label starts disabled.
				this.imgNoLabel = this.LoadImageLabelButton(imgNoLabel , "No_Label.jpg", "No_Label.jpg", 2, 265, 53, 17);
				this.imgNoLabel.Text = "";
				this.imgNoLabel.ForeColor= Color.LightYellow;
				this.imgNoLabel.Refresh();
				this.imgNoLabel.Enabled = boolisRunning;
			}
			catch
			{}

			try
			{
				DisplayCurrentPageNo();
			}
			catch
			{}

			try
			{
				this.objTimerCallbackSongPosition = new System.Threading.TimerCallback(tmrthreadSongPosition);
				this.objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,1000,1000);
			}
			catch
			{
			}
			finally
			{
				// Enabling the 2 s strip timer here means its first tick hides the volume panel,
				// which is already hidden, and turns the timer off.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.tmrVolumeStrip.Enabled = true;
				StartScroll();
			}
		}
		/// <summary>
		/// The argument is the song path joined to the album art id with "&amp;". The playlist
		/// returns the picture as Base64 text, which is decoded into a bitmap. An empty result or
		/// any decode failure hides the picture box instead of showing stale art.
		/// </summary>
		private void DrawAlbumImage(string pSongPath)
		{
			try 
			{
				string strImage = objPlayList.GetAlbumImage(pSongPath);
				if(strImage.Trim().Length > 0)
				{
					byte[] byteImageInfo = Convert.FromBase64String(strImage);
					picAlbumImage.Image = new Bitmap(new MemoryStream(byteImageInfo));
					picAlbumImage.Visible = true; 
				} 
				else
				{
					picAlbumImage.Visible = false; 
				}
			}
			catch
			{
				picAlbumImage.Visible = false; 
			}
		}

		private void InvokeGetNowPlayingstatus(object state)
		{
			// System.Threading.Timer callbacks run on pool threads; Invoke moves the work to the
			// UI thread, which owns the controls. Disposing a timer does not stop a callback that
			// is already queued, so one can run after Back has closed this form; its Invoke then
			// throws, and an exception left uncaught on a pool thread ends the program.
			try
			{
				this.Invoke(new EventHandler(GetNowPlayingStatus));
			}
			catch
			{}
		}
		private void InvokeScrollTitle(object state)
		{
			// As above: a late callback finds this form closed.
			try
			{
				this.Invoke(new EventHandler(m_objScrollTitle.scrollTitle));
			}
			catch
			{}
		}

		/// <summary>
		/// Each call creates a new scroll timer that first fires after 2 s and then every second.
		/// Callers dispose the previous one first, except the one call at load.
		/// </summary>
		private void StartScroll()
		{
			try
			{
				this.m_objScrollTitle.Title = this.m_strCurrentSong.Trim();
				this.m_objTitleScrollThread = new System.Threading.Timer(this.m_objTitleThreadCallBack,null,2000,1000);															
			}
			catch{}	
		}
		/// <summary>
		/// Opens the log-off screen on top of this one. Both timers are disposed first, but only
		/// title scrolling is restarted afterwards; position polling stays off.
		/// </summary>
		private void imgPower_Click(object sender, System.EventArgs e)
		{
			try
			{

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
				
				m_objTitleScrollThread.Dispose();
				objTimerSongPosition.Dispose();
				
				BranonorLogOff objBranonorLogOff = new BranonorLogOff();
				objBranonorLogOff.BringToFront();
				objBranonorLogOff.Visible = true ;
			}
			catch(System.Exception )
			{}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				StartScroll();

			}
		}

		/// <summary>
		/// Both timers are stopped while the command runs and new ones are made in finally, even
		/// when the play request fails.
		/// </summary>
		private void imgPlay_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
				try
				{
					objTimerSongPosition.Dispose();
					m_objTitleScrollThread.Dispose();
				}
				catch
				{
				}
				// A paused song resumes through the asynchronous BeginPlay with no callback, so
				// its outcome isn't checked. Otherwise the song at m_iCurrentSongIndex is selected
				// and played, and the labels are filled from the playlist's current-song fields.
				if(m_PlayStatus.ToUpper() == "PAUSED")
				{
					BranonorWebService.BeginPlay(null,null);
					m_PlayStatus = "PLAY";
				}

				else
				{
					m_PlayStatus = "PLAY";
		
					objPlayList.PlayASelectedSong(m_iCurrentSongIndex);
					objPlayList.Play();
				
					
					imgTitle.Text=objPlayList.m_strCurrentSongName;
					imgAlbum.Text=objPlayList.m_strCurrentAlbum;
					imgTime.Text=m_strTotalTime + objPlayList.m_strCurrentSongLength;
					// Stored with the "Total Time : " prefix; updateTrackbar splits this string on
					// ':' to rebuild the bar maximum.
					clsMessage.m_CurrentSongTime = m_strTotalTime + objPlayList.m_strCurrentSongLength;
					imgAlbum.Refresh();
					imgTitle.Refresh();
					imgTime.Refresh();
					try
					{
						DrawAlbumImage( objPlayList.m_strCurrentSongPath + "&" + objPlayList.m_strCurrentAlbumArtId); 
					}
					catch{}
				}
			}
			catch
			{
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				try
				{
					objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,1000,1000);
					StartScroll();
				
				}
				catch{}
			}
		}

		/// <summary>
		/// Pauses and marks the state as "PAUSED" so the next Play resumes. The timers are
		/// recreated in finally, even when pausing failed.
		/// </summary>
		private void imgPause_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
				objTimerSongPosition.Dispose();
				m_objTitleScrollThread.Dispose();
				objPlayList.Pause();
				m_PlayStatus = "PAUSED";
			}
			catch
			{
				// Stopped, No Action 
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,1000,1000);
				StartScroll();
			
			}
		}

		/// <summary>
		/// Doesn't skip at once. It moves the index back, wrapping from 0 to the last song, for
		/// example 0 to 9 with 10 songs, and arms tmrNextPreviousSong. Repeated Prev clicks before
		/// the skip runs add to the click count; a change of direction resets it to 1.
		/// </summary>
		private void imgPrev_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
			
				try
				{
					objTimerSongPosition.Dispose();
					trbNowPlaying.Value = 0;
				}
				catch
				{}
				m_iCurrentSongIndex -- ;
				if(m_iCurrentSongIndex < 0)
				{
					// Wraps using m_noOfSongs, while the "n of m" label shows m_iNoOfParentItems.
					m_iCurrentSongIndex = objPlayList.m_noOfSongs - 1;
				}
				if(m_PlayNextPreviousSong == "PREVIOUS")
				{
					this.m_iNoOfNextPreviousClick ++;
				}
				else
				{
					m_iNoOfNextPreviousClick = 1;
				}
				m_PlayNextPreviousSong = "PREVIOUS";
				// Re-enabling an armed timer leaves its tick counter as it is, so extra clicks
				// don't push the skip further away.
				this.tmrNextPreviousSong.Enabled =true ;
				DisplayCurrentPageNo();
			}

			catch
			{}
			finally
			{
				imgPrev.Enabled = true;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; 
				objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,1000,1000);

			}
		}

		/// <summary>
		/// Resets the bar to the start, stops playback, and clears the paused state so the next
		/// Play starts the selected song again; the Play button's pressed look is cleared too.
		/// </summary>
		private void imgStop_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
				objTimerSongPosition.Dispose();
				m_objTitleScrollThread.Dispose();
				trbNowPlaying.Value = 0;
				objPlayList.Stop();
				m_PlayStatus = "NORMAL";
				imgPlay.Pressed = false;
			}
			catch
			{
				//Already Album is Stopped
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,1000,1000);
				StartScroll();
			}
		}
		/// <summary>
		/// Same deferred skip as Prev, the other way. The index wraps past the end to 0, for
		/// example 9 to 0 with 10 songs, because 10 &gt; 10 - 1.
		/// </summary>
		private void imgNext_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
			try
			{
				
				objTimerSongPosition.Dispose();
				trbNowPlaying.Value = 0;
				m_iCurrentSongIndex ++;
				if(m_iCurrentSongIndex  > objPlayList.m_noOfSongs-1)
				{
					m_iCurrentSongIndex = 0;
				}
				if(m_PlayNextPreviousSong == "NEXT")
				{
					this.m_iNoOfNextPreviousClick++;
				}
				else
				{
					m_iNoOfNextPreviousClick = 1;
				}
				m_PlayNextPreviousSong = "NEXT";
				this.tmrNextPreviousSong.Enabled =true ;
				DisplayCurrentPageNo();

			}

			catch
			{
			}
			finally
			{
				imgNext.Enabled = true;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; 
				objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,1000,1000);

			}
		}

		/// <summary>
		/// Public shutdown used by other screens. Timers are disposed before Dispose and Close, so
		/// no callback starts a new Invoke on this form after it is gone.
		/// </summary>
		public void FormClose()
		{
			try 
			{
				this.m_objTitleScrollThread.Dispose();
				objTimerSongPosition.Dispose();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				try
				{
					this.tmrVolumeStrip.Enabled = false;
					this.tmrVolumeStrip.Dispose();
				}
				catch
				{}
				this.Dispose(true);
				this.Close();
			}
			catch
			{}
		}

		/// <summary>
		/// Leaves this screen. bStatus is passed to the parent through GetNowPlayStatus: Back
		/// passes true and the home path passes false.
		/// </summary>
		private void BackClick(bool bStatus)
		{
			try
			{
								
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				m_objTitleScrollThread.Dispose();
				objTimerSongPosition.Dispose();
				this.m_parentForm.GetNowPlayStatus = bStatus;
				
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				try
				{
					this.tmrVolumeStrip.Enabled = false;
					this.tmrVolumeStrip.Dispose();
				}
				catch
				{}
				
				try
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					this.Dispose(true);
					this.Close();
				}
				catch
				{}
			}
			catch
			{}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			}
		}
		private void imgBack_Click(object sender, System.EventArgs e)
		{
		

			BackClick(true);

			
			
		}

		private void imgRefresh_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
			objPlayList.m_strNowPlaying = null ;
			objTimerSongPosition.Dispose();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

		}

		/// <summary>
		/// Runs on the UI thread through InvokeGetNowPlayingstatus. It stops polling and scrolling,
		/// and disables Prev and Next while it reloads the song details from the playlist.
		/// </summary>
		private void GetNowPlayingStatus(object sender,System.EventArgs e)
		{
			try
			{
				try
				{
					boolisRunning = false ;
					objTimerSongPosition.Dispose();
					m_objTitleScrollThread.Dispose();
					imgPrev.Enabled = false;
					imgNext.Enabled = false;


					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				}
				catch
				{}
				try
				{
					objPlayList.GetNoOfSongsInNowPlaying();
				}
				catch
				{
					// No Songs in Now playing 
				}
				string strCurrentSongInfo = "";
				string strSongName = "";
				string strAlbumName = "";
				string strSongPath = "";
				string strCurrentSongLength = "";
				string strAlbumArtId = "";
				int iIndex = 0 ;

				// m_iNoOfParentItems is read after GetNoOfSongsInNowPlaying; zero items shows the
				// "No Media Items Present" state.
				if(objPlayList.m_iNoOfParentItems > 0)
				{
					try
					{
						
						strCurrentSongInfo = objPlayList.GetCurrentSongInfo();
						// Expected fields split on "&": 0 name, 1 and 2 album candidates, 3 path,
						// 4 length, 5 total length, 6 index, 7 art id. With fewer than 8 fields
						// the indexing throws, the catch swallows it, and only the labels set
						// before that point change.
						string[] strArray = strCurrentSongInfo.Split("&".ToCharArray());
						strSongName = strArray[0];
						// Album choice: text before a '*' in field 2, for example "Album*x" gives
						// "Album"; else field 2 trimmed; else field 1 trimmed; else the unknown
						// text. A '*' at position 0 doesn't count, because IndexOf must be above
						// 0.
						if(strArray[2].IndexOf("*") > 0)
						{
							strAlbumName = strArray[2].Substring(0,strArray[2].IndexOf("*"));
						}
						else if (strArray[2].Trim().Length > 0)
						{
							strAlbumName = strArray[2].Trim();
						}
						else if (strArray[1].Trim().Length > 0)
						{
							strAlbumName = strArray[1].Trim();
						}
						else
						{
							strAlbumName = m_strUnknown;
						}
						strSongPath = strArray[3];
						strCurrentSongLength = strArray[4];
						int iTotalSongLength = Convert.ToInt32(strArray[5]);
						iIndex = Convert.ToInt32(strArray[6]);
						// The index reported by the player replaces the local one, so the next
						// Prev or Next moves from the song actually playing.
						m_iCurrentSongIndex = iIndex;
						strAlbumArtId = strArray[7];
						
						clsMessage.m_CurrentSongTime = m_strTotalTime + strCurrentSongLength;
						imgTitle.Text=strSongName;
						m_strCurrentSong=strSongName;
						imgTime.Text=m_strTotalTime + strCurrentSongLength;
		                
						imgAlbum.Text = strAlbumName;
						imgAlbum.Visible = true;
						imgTitle.Visible = true;
						imgTime.Visible = true;
						imgAlbum.Refresh();
						imgTitle.Refresh();
						imgTime.Refresh();
					
					}
					catch
					{}
					try
					{
						this.DrawAlbumImage(strSongPath + "&" + strAlbumArtId); 
					}
					catch {}
					try
					{
						DisplayCurrentPageNo();
					}
					catch{}
					try
					{
						imgPrev.Enabled = true;
						imgNext.Enabled = true;
						this.picAlbumImage.Enabled = true;
						this.picAlbumImage.Enabled = true;
						imgDelete.Enabled = true;
						imgPause.Enabled = true;
						imgPlay.Enabled = true;
						imgPower.Enabled = true;
						imgPrev.Enabled = true;
						imgStop.Enabled = true;
					}
					catch{}
				}
				else
				{
					imgAlbum.Text = "";
					imgAlbum.Visible = false;
					imgTime.Text = "";
					imgTime.Visible = false;
					imgTitle.Text = "No Media Items Present";
					imgTitle.Refresh();
					imgTitle.Visible = true;
					picAlbumImage.Visible = false;
				}

				
			}
			catch
			{}
			finally
			{
				try
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					boolisRunning= true ; 
					// A due time of 0 makes the first position update happen at once instead of
					// after a second.
					objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,0,1000);
					StartScroll();
				}
				catch{System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;}
			}
			
		}
		/// <summary>
		/// Loads a push button's up and down pictures from the NowPlaying resources, places it on
		/// the form and returns it.
		/// </summary>
		private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth,int iHeight)
		{
			ImgButtonName.Type = ImageButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying." + StrFileButtDown));
			ImgButtonName.Location = new System.Drawing.Point(iX,iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor ;	
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}
		/// <summary>
		/// Same as LoadImageButton but reads MainScreen resources and places the button on
		/// panelVolume. It is brought to the front so it shows above the volume-strip picture that
		/// fills the panel.
		/// </summary>
		private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth,int iHeight)
		{
			ImgButtonName.Type = ImageButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtDown));
			ImgButtonName.Location = new System.Drawing.Point(iX,iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor ;	
			this.panelVolume.Controls.Add(ImgButtonName);
			ImgButtonName.BringToFront();
			return ImgButtonName;
		}
		/// <summary>
		/// Label version of LoadImageButton; callers pass the same picture for both states.
		/// </summary>
		private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth,int iHeight)
		{
			ImgButtonName.Type = ImageLabelButton.ButtonType.Button;
			ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying." + StrFileButtDown));
			ImgButtonName.Location = new System.Drawing.Point(iX,iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor ;	
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}

		private ImageButton LoadImageToggleButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth,int iHeight)
		{
			ImgButtonName.Type = ImageButton.ButtonType.ToggleButton;
			ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying." + StrFileButtUp));
			ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NowPlaying." + StrFileButtDown));
			ImgButtonName.Location = new System.Drawing.Point(iX,iY);
			ImgButtonName.Size = new Size(iWidth,iHeight);
			ImgButtonName.BackColor = this.BackColor ;	
			this.Controls.Add(ImgButtonName);
			return ImgButtonName;
		}

		/// <summary>
		/// Fires every 200 ms while a skip is pending. The counter goes 0, 1, 2, 3 on the first
		/// three ticks and the skip runs on the fourth, about 800 ms after the first click. It
		/// sends the target index, the direction and the click count, then refreshes the labels and
		/// art from the playlist.
		/// </summary>
		private void tmrNextPreviousSong_Tick(object sender, System.EventArgs e)
		{
			if(m_iPlayNextPreviousSongCounter> 2)
			{
				try
				{
					tmrNextPreviousSong.Enabled  = false;
					m_objTitleScrollThread.Dispose();
					objPlayList.PlayPrevOrNextSong(m_iCurrentSongIndex,this.m_PlayNextPreviousSong ,m_iNoOfNextPreviousClick);
					m_PlayNextPreviousSong = "";
					m_iPlayNextPreviousSongCounter = 0;
					m_iNoOfNextPreviousClick = 0 ;
					m_PlayStatus = "PLAY" ;
					imgAlbum.Text=objPlayList.m_strCurrentAlbum;
					imgTitle.Text=objPlayList.m_strCurrentSongName;
					m_strCurrentSong = objPlayList.m_strCurrentSongName ;
					imgTime.Text=m_strTotalTime + objPlayList.m_strCurrentSongLength;
					clsMessage.m_CurrentSongTime = m_strTotalTime + objPlayList.m_strCurrentSongLength;
					imgTitle.Refresh();
					imgTime.Refresh();
					imgAlbum.Refresh();
					DrawAlbumImage( objPlayList.m_strCurrentSongPath + "&" + objPlayList.m_strCurrentAlbumArtId); 
				}
				catch
				{
					// On failure the pending direction and tick counter are cleared but the click
					// count is not; the next click sets it back to 1 anyway, because the direction
					// is empty.
					tmrNextPreviousSong.Enabled  = false;
					m_PlayNextPreviousSong = "";
					m_iPlayNextPreviousSongCounter = 0;
					
				}
				finally
				{
					StartScroll();
				}
			}
			else
			{
				m_iPlayNextPreviousSongCounter ++ ; 
			}
		}
		/// <summary>
		/// Shows the index one-based. Index 2 with 7 items gives "3 of 7".
		/// </summary>
		private void DisplayCurrentPageNo()
		{
			try
			{
				int intCurrentPage = m_iCurrentSongIndex + 1;
				imgNoLabel.Text = intCurrentPage + " of " + objPlayList.m_iNoOfParentItems ;
				imgNoLabel.Refresh();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs for value changes from touches and from code alike. After a touch it arms the
		/// one-second seek timer. It also watches for a song change: a value within 10 of Maximum,
		/// for example 238 of 245, sets the flag, and a later value of 50 or less starts one run of
		/// GetNowPlayingStatus. Its due time is 0 and its period -1, so it fires only once.
		/// </summary>
		private void trbNowPlaying_ValueChanged (object sender, System.EventArgs e)
		{
			if(m_isTrackbarValueSet)
			{
				this.tmrNowPlaying.Enabled = true;
			}
			if(this.trbNowPlaying.Maximum - this.trbNowPlaying.Value <10)
			{
				this.boolGetNowPlaying = true;
			}
			if(this.trbNowPlaying.Value <= 50 && boolGetNowPlaying)
			{
				this.m_objGetNowPlayingStatusThread = new System.Threading.Timer(this.m_objGetNowPlayingStatusCallBack ,null,0,-1);
				boolGetNowPlaying = false;
			}
		}
		
		/// <summary>
		/// Marks the next value changes as user-made and stops polling so it doesn't move the bar
		/// back. Focus then moves to the Play button, so the bar loses focus and a later touch
		/// raises this event again.
		/// </summary>
		private void trbNowPlaying_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				m_isTrackbarValueSet = true;
				objTimerSongPosition.Dispose();
				this.imgPlay.Focus();
			}
			catch
			{
			}
			
		}

		/// <summary>
		/// Callback of objTimerSongPosition, run on a pool thread once a second.
		/// </summary>
		private void tmrthreadSongPosition(object  sender)
		{
			try
			{
				// Serializes bar updates with tmrNowPlaying_Tick, which takes the same mutex,
				// when it is free, around its seek. Invoke blocks this pool thread until
				// updateTrackbar has run on the UI thread.
				objMutexThread.WaitOne();
				this.Invoke(new EventHandler(updateTrackbar));
				objMutexThread.ReleaseMutex();
			}
			catch
			{	}
		}

		/// <summary>
		/// Sets m_isTrackbarValueSet to false first, so its own value changes don't arm a seek. The
		/// maximum is then rebuilt from the shared time each tick; a string that fails to parse
		/// leaves it as it was.
		/// </summary>
		private void updateTrackbar(object sender , System.EventArgs e)
		{
			int iValue =0;
			try
			{
				
				m_isTrackbarValueSet  = false;
				string strCurrentPosition = "";
				try
				{							
					strCurrentPosition = objPlayList.GetCurrentPosition();
				}
				catch
				{
				}
				try
				{
					try
					{
						string[] strSplit = clsMessage.m_CurrentSongTime.Split(":".ToCharArray());
						if(strSplit.Length > 1 && clsMessage.m_CurrentSongTime.Length > 0)
						{
							trbNowPlaying.Maximum = Convert.ToInt32(strSplit[1].Trim()) * 60 + Convert.ToInt32(strSplit[2]);
						}
						else
						{
							trbNowPlaying.Maximum = Convert.ToInt32(strSplit[1]);
						}
						trbNowPlaying.TickFrequency = trbNowPlaying.Maximum/20;
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
					if(strCurrentPosition.Length > 0 )
					{
						// The position arrives as "m:ss". For example "1:30" gives 90 and the bar
						// is set to 92. A value past Maximum makes the TrackBar setter throw; the
						// exception is swallowed and the bar keeps its old value.
						string[] strSplit  = strCurrentPosition.Split(":".ToCharArray());
						iValue = Convert.ToInt32(strSplit[0].Trim()) * 60 + Convert.ToInt32(strSplit[1]);
						trbNowPlaying.Value = iValue + 2;
					}

				}
				catch {}
			}
			catch
			{}
		
		}

		/// <summary>
		/// One-shot: it turns itself off, then seeks the player to the bar value plus 5 seconds,
		/// for example 90 becomes 95, and moves the bar to match. Polling then resumes only after
		/// 10 s, and every second after that.
		/// </summary>
		private void tmrNowPlaying_Tick(object sender, System.EventArgs e)
		{
			tmrNowPlaying.Enabled  = false;

			try
			{
				objTimerSongPosition.Dispose();
				// A position update that holds the mutex waits in Invoke for this thread, so the
				// seek goes on without the mutex rather than wait for it.
				bool boolOwned = objMutexThread.WaitOne(0, false);
				try
				{
					dblval = trbNowPlaying.Value + 5;


					objPlayList.putCurrentPosition(dblval);
					m_isTrackbarValueSet = false;
					trbNowPlaying.Value = Convert.ToInt32(dblval);
				}
				finally
				{
					// Released even when the bar can't take the value, past its Maximum.
					if (boolOwned) objMutexThread.ReleaseMutex();
				}
			}
			catch
			{}
			finally
			{
				objTimerSongPosition = new System.Threading.Timer(this.objTimerCallbackSongPosition,null,10000,1000);

			}

		}

		#region Volume Control

		/// <summary>
		/// The strip timer is turned off during the request and on again in finally, which restarts
		/// its 2 s count, so the panel stays open for 2 s after the last volume press. A new proxy
		/// is made for each press and the asynchronous call has no callback, so a failed request
		/// isn't reported.
		/// </summary>
		private void imgVolumeDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor ;
				this.tmrVolumeStrip.Enabled = false ;
				if(ZenviNex.Classes.clsMessage.msg_boolConnectionStatus)
				{
					BranonorWebService =   new ZenviNex.BranonorWebReference.BranonorServiceService(m_strWebService);
					BranonorWebService.BeginVolumeDown(null,null);
				}
				else
				{
					MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default ;
				this.tmrVolumeStrip.Enabled = true ;

			}
		}

		private void imgVolumeUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor ;
				this.tmrVolumeStrip.Enabled = false ;
				if(ZenviNex.Classes.clsMessage.msg_boolConnectionStatus)
				{
					BranonorWebService =   new ZenviNex.BranonorWebReference.BranonorServiceService(m_strWebService);
					BranonorWebService.BeginVolumeup(null,null);
				}
				else
				{
					MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default ;
				this.tmrVolumeStrip.Enabled = true ;

			}
		}

		/// <summary>
		/// Sends the Windows key through the service and sets the home flag. The strip timer's next
		/// tick, 2 s later, closes this screen.
		/// </summary>
		private void imgHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor ;
				this.tmrVolumeStrip.Enabled = false ;
				if(ZenviNex.Classes.clsMessage.msg_boolConnectionStatus)
				{
					BranonorWebService =   new ZenviNex.BranonorWebReference.BranonorServiceService(m_strWebService);
					BranonorWebService.BeginWindowsKey(null,null);
					this.m_BoolGoHomePage = true;
				}
				else
				{
					MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default ;
				this.tmrVolumeStrip.Enabled = true ;
			}
		}

		/// <summary>
		/// Opens the volume panel; the strip timer hides it again. Because the timer is only
		/// enabled here, not toggled, a press while it is already running doesn't restart its
		/// count.
		/// </summary>
		private void imgSpeaker_Click(object sender, System.EventArgs e)
		{
			this.panelVolume.Visible = true;
			this.tmrVolumeStrip.Enabled = true ;
		}
		
		private void BranonorNowPlaying_MouseMove(object sender, MouseEventArgs e)
		{}

		/// <summary>
		/// One-shot: hides the volume panel. If Home was pressed, it closes each shared music
		/// screen stored in clsMessage and clears its reference, then leaves through
		/// BackClick(false) so the parent is told not to reload the now-playing state.
		/// </summary>
		private void tmrVolumeStrip_Tick(object sender, System.EventArgs e)
		{
			this.tmrVolumeStrip.Enabled = false ; 
			this.panelVolume.Visible = false;
			if(m_BoolGoHomePage)
			{
				this.m_BoolGoHomePage = false;
				try
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					if(clsMessage.staticObjBranonorMusic != null)
					{
						clsMessage.staticObjBranonorMusic.FormClose();
						clsMessage.staticObjBranonorMusic = null;
					}
					if(clsMessage.staticObjBranonorMusicAlbum != null)
					{
						clsMessage.staticObjBranonorMusicAlbum.FormClose();
						clsMessage.staticObjBranonorMusicAlbum = null;
					}
					if(clsMessage.staticObjBranonorMusicSearch != null)
					{
						clsMessage.staticObjBranonorMusicSearch.FormClose();
						clsMessage.staticObjBranonorMusicSearch = null;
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
				{}
				finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				BackClick(false);
			}
		}
		#endregion
	}
}
