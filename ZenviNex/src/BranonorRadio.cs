/*
 * Full-screen radio page of a handheld remote. The constructor connects to a server once, and only
 * on success does the page build the play, stop, scroll and volume controls plus a six-row station
 * list that objPlayer fills one page at a time. Connection state, the chosen station name and the
 * other open pages live in static fields of clsMessage: Item_Click writes the station that
 * imgPlay_Click later plays, and the home action closes those shared pages. Mouse clicks and the
 * arrow and Enter keys reach the same click handlers, and m_boolRight picks whether keys move
 * through the left-hand buttons or the station rows. Two timers run the UI: tmrRadio blinks a
 * status label and then hides it, while tmrVolumeStrip hides the volume strip two seconds after
 * the last volume action and, after Home, closes the pages and this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ZenviNex.Classes;
using System.Threading;


namespace ZenviNex
{ 
	public class BranonorRadio : System.Windows.Forms.Form
	{
        # region SHFullScreen
		/// <summary>
		/// SHFullScreen flag bits; BranonorRadio_Load passes the three HIDE values in separate
		/// calls, one flag per call.
		/// </summary>
		private const uint SHFS_SHOWTASKBAR           = 0x0001;
        private const uint SHFS_HIDETASKBAR           = 0x0002;
        private const uint SHFS_SHOWSIPBUTTON         = 0x0004;
        private const uint SHFS_HIDESIPBUTTON         = 0x0008;
        private const uint SHFS_SHOWSTARTICON         = 0x0010;
        private const uint SHFS_HIDESTARTICON         = 0x0020;
		/// <summary>
		/// Window handle of this form, read in BranonorRadio_Load while the form holds mouse
		/// capture, then passed to SHFullScreen.
		/// </summary>
		private IntPtr  hwnd;
		#endregion

        #region BranonorService WebReferences ForConnection
        /// <summary>
        /// Created in the constructor only when the connection check succeeds and null otherwise,
        /// which is why the handlers that use it sit behind msg_boolConnectionStatus or a try
        /// block.
        /// </summary>
        ZenviNex.BranonorWebReference.BranonorServiceService BranonorWebService;
        /// <summary>
        /// Reply text of clsConnection.ConnectServer; only the exact text "Connection Success",
        /// after trimming, counts as connected.
        /// </summary>
        string m_strWebService;
        /// <summary>
        /// Drives the blinking of imgResultLabel after Play; imgPlay_Click enables it and its own
        /// tick disables it.
        /// </summary>
        System.Windows.Forms.Timer tmrRadio;        
        #endregion

		#region RadioParameters
		private Image m_Imagebackground	= null;
		private ImageButton imgPower	= null;
		private ImageButton imgBack		= null;
		private ImageButton imgScrollUp = null;
		private ImageButton imgScrollDown = null;
		private ImageButton imgPlay = null;
		private ImageButton imgStop = null;

		private ImageButton imgVolumeUP	= null;
		private ImageButton imgVolumeDown = null;
		private ImageButton imgHome	= null;
		private ImageButton imgSpeaker = null;
		/// <summary>
		/// Created only on a successful connection. It receives the station rows and page start in
		/// GetRadioStations and a station name in PlayRadio, and its NoOfRadioStations bounds the
		/// downward paging.
		/// </summary>
		private clsNewPlayList objPlayer;	
        
		private ImageLabelButton imgLabel1 = null;
		private ImageLabelButton imgLabel2 = null;
		private ImageLabelButton imgLabel3 = null;
		private ImageLabelButton imgLabel4 = null;
		private ImageLabelButton imgLabel5 = null;
		private ImageLabelButton imgLabel6 = null;
		private ImageLabelButton imgResultLabel = null;
		/// <summary>
		/// The six station rows in screen order; each row's Index equals its position here, and the
		/// array length is the page size used by the scroll handlers. Stays null when not
		/// connected.
		/// </summary>
		private ImageLabelButton[] ImageLabels = null;
		/// <summary>
		/// Stays a multiple of ImageLabels.Length, because the scroll handlers only add or subtract
		/// the page size, clamp to zero, or snap to the start of the last page.
		/// </summary>
		private int m_startingRadioIndex = 0;
		/// <summary>
		/// Tick count for tmrRadio; the blink ends and the count resets once it passes 10.
		/// </summary>
		int intCtr = 0;

		//VolumeStrip
        private System.Windows.Forms.Panel panelVolume;
        /// <summary>
        /// Volume strip image filling the whole panel; the volume and home buttons are brought in
        /// front of it.
        /// </summary>
        private System.Windows.Forms.PictureBox pbVolumeStrips;
        /// <summary>
        /// Two-second timer: its tick hides panelVolume and, if Home was pressed, closes the shared
        /// pages and this form. Handlers turn it off and back on to restart the countdown.
        /// </summary>
        private System.Windows.Forms.Timer tmrVolumeStrip;
        Image m_ImagePictureBox = null;
		#endregion

		#region Other Variables
		/// <summary>
		/// Which column the arrow and Enter keys act on: false for Power, Back, Stop and Play, true
		/// for the station rows. Set by the Left and Right keys and by Item_Click.
		/// </summary>
		private bool m_boolRight = false;
		/// <summary>
		/// Set by imgHome_Click after it sends the Windows key request; the next tmrVolumeStrip
		/// tick reads and clears it, then closes the shared pages and this form.
		/// </summary>
		private bool m_BoolGoHomePage = false;
		#endregion

		#region Constructor
		public BranonorRadio() 
		{ 
			// Runs first so that panelVolume, pbVolumeStrips and both timers exist before the code
			// below uses them.
			InitializeComponent(); 
            try
            {             
                components = new System.ComponentModel.Container();
                
                // Background bitmap drawn by OnPaintBackground, loaded from an embedded resource.
                m_Imagebackground = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Radio.Radio.jpg"));
                
                //VolumeStrip
                m_ImagePictureBox = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
                pbVolumeStrips.Image = m_ImagePictureBox;
                panelVolume.Controls.Add(pbVolumeStrips);
                pbVolumeStrips.BringToFront();
                this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BranonorRadio_MouseMove);
                this.tmrVolumeStrip.Tick += new System.EventHandler(this.tmrVolumeStrip_Tick);               
            }
            catch
            {}

        

			// Button objects are created here for every state, but they get images and a position
			// and are added to the form only in BranonorRadio_Load, and only those that the
			// connection state calls for.
			try
			{
				imgPower		= new ImageButton();
				imgBack			= new ImageButton();
				imgPlay			= new ImageButton();
				imgStop			= new ImageButton();
				imgVolumeUP		= new ImageButton();
				imgVolumeDown	= new ImageButton();
				imgSpeaker		= new ImageButton();
				imgHome			= new ImageButton();
				imgScrollUp		= new ImageButton();
				imgScrollDown	= new ImageButton();

				imgResultLabel  = new ImageLabelButton();
				imgLabel1 = new ImageLabelButton();
				imgLabel2 = new ImageLabelButton();
				imgLabel3 = new ImageLabelButton();
				imgLabel4 = new ImageLabelButton();
                imgLabel5 = new ImageLabelButton();
                imgLabel6 = new ImageLabelButton();
			}
			catch
			{
			}

			try
			{
                ZenviNex.Classes.clsConnection objConnection = new ZenviNex.Classes.clsConnection();

                // The reply string, not an exception, tells success from failure; any exception
                // thrown here is also treated as no connection.
                m_strWebService = objConnection.ConnectServer(clsMessage.msg_strServerIpAddress.Trim(), clsMessage.msg_strServerPort.Trim(), "Hall");
                
                if (m_strWebService.Trim() == "Connection Success")
                {
                    // BranonorRadio_Load and the volume and home handlers read this static flag to
                    // decide whether to build or use the connected controls.
                    clsMessage.msg_boolConnectionStatus = true;
                    objPlayer = new clsNewPlayList();   
                 
                    // The endpoint is built from the HTTP scheme plus the stored address, port and
                    // service name.
                    BranonorWebService = new ZenviNex.BranonorWebReference.BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Synchronous calls such as Stop and VolumeDown hold the UI thread until the
                    // server answers, for at most three seconds.
                    BranonorWebService.Timeout = 3000;
                }
                else
                {
                    clsMessage.msg_boolConnectionStatus = false;
                }
			}
            catch
            {
                clsMessage.msg_boolConnectionStatus = false;
            }
        }
		#endregion;

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// Runs when imgBack_Click and FormClose call it directly before Close, as well as on
			// the normal disposal path.
			if(components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);

			GC.SuppressFinalize(this);
			GC.Collect();
		}
		#endregion

		#region OnPaintBackground
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Draws the background bitmap at the top-left corner in place of the BackColor fill,
			// without scaling it.
			e.Graphics.DrawImage(m_Imagebackground,0,0);
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Sets up a 240 by 320 client area and a hidden 240 by 24 volume panel at y 296, so the
		/// panel ends flush with the bottom edge.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BranonorRadio));
            this.tmrRadio = new System.Windows.Forms.Timer();
            this.panelVolume = new System.Windows.Forms.Panel();
            this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
            this.tmrVolumeStrip = new System.Windows.Forms.Timer();
            this.tmrRadio.Tick += new System.EventHandler(this.tmrRadio_Tick);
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
            // BranonorRadio
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(189)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelVolume);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new System.EventHandler(this.BranonorRadio_Load);

		}
		#endregion

		#region BranonorRadio_Load

		private void BranonorRadio_Load(object sender, System.EventArgs e)
		{
            // Taking mouse capture makes this form the capture window, so GetCapture returns its
            // handle; capture is released straight after.
            Capture = true;
            hwnd = ZenviNex.ZenviNexService.GetCapture();
            Capture = false;
            
            // Hides the taskbar, Start icon and input panel button for this window so that the
            // form covers the whole screen.
            ZenviNex.ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
            ZenviNex.ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
            ZenviNex.ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);

			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ControlBox = false;
			this.Menu = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Location = new System.Drawing.Point(0,0);
			
			try
			{
                // Back, Power and the first station row are built in both states; offline, the
                // first row carries the no-connection message. Each loader returns its argument so
                // that Click can be hooked in the same statement.
                LoadImageButton(imgBack, "Back_0.jpg", "Back_1.jpg", 172, 286, 60, 27).Click += new EventHandler(imgBack_Click);
				LoadImageButton(imgPower, "Power_0.jpg","Power_1.jpg",8,8,30,28).Click += new EventHandler(imgPower_Click);
				imgLabel1 = LoadImageLabelButton(imgLabel1, "Label_0.jpg", "Label_1.jpg", 65, 65, 157, 23);
				imgLabel1.Click += new EventHandler(Item_Click);
			
                if (clsMessage.msg_boolConnectionStatus)
                {
				    // Play, Stop, the scroll buttons and the volume panel exist only when
				    // connected, since their handlers use objPlayer or BranonorWebService.
				    LoadImageButton(imgPlay, "Play_0.jpg", "Play_1.jpg", 93, 243, 23, 29).Click += new EventHandler(imgPlay_Click);
				    LoadImageButton(imgStop, "Stop_0.jpg", "Stop_1.jpg", 137, 246, 20, 23).Click += new EventHandler(imgStop_Click);
                    LoadImageButton(imgScrollUp, "Top_0.jpg", "Top_1.jpg", 92, 284, 28, 28).Click += new EventHandler(imgScrollUp_Click);
                    LoadImageButton(imgScrollDown, "Down_0.jpg", "Down_1.jpg", 131, 284, 28, 28).Click += new EventHandler(imgScrollDown_Click);
					
                    LoadImageButtonToPanel(imgVolumeDown, "VolumeDown_0.jpg", "VolumeDown_1.jpg", 6, 2, 30, 20).Click += new EventHandler(imgVolumeDown_Click);
                    LoadImageButtonToPanel(imgVolumeUP, "VolumeUp_0.jpg", "VolumeUp_1.jpg", 203, 2, 30, 20).Click += new EventHandler(imgVolumeUp_Click);
                    LoadImageButtonToPanel(imgHome, "Home_0.jpg", "Home_1.jpg", 103, 2, 31, 20).Click += new EventHandler(imgHome_Click);

					// Speaker is built inline because its images come from the MainScreen folder,
					// yet it is added to the form itself rather than to the volume panel.
					imgSpeaker.Type				= ImageButton.ButtonType.Button;
                    imgSpeaker.ImageButtonUp    = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen" + "." + "Speaker_0.jpg"));
                    imgSpeaker.ImageButtonDown  = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen" + "." + "Speaker_1.jpg"));
					imgSpeaker.Location			= new Point(43, 9);
					imgSpeaker.Size				= new Size(28, 26);
					imgSpeaker.BackColor		= this.BackColor;
					Controls.Add(imgSpeaker);
					imgSpeaker.Click			+= new EventHandler(imgSpeaker_Click);

					imgLabel2 = LoadImageLabelButton(imgLabel2, "Label_0.jpg", "Label_1.jpg", 65, 90, 157, 23);
					imgLabel2.Click += new EventHandler(Item_Click);

					imgLabel3 = LoadImageLabelButton(imgLabel3, "Label_0.jpg", "Label_1.jpg", 65, 115, 157, 23);
					imgLabel3.Click += new EventHandler(Item_Click);

					imgLabel4 = LoadImageLabelButton(imgLabel4, "Label_0.jpg", "Label_1.jpg", 65, 140, 157, 23);
					imgLabel4.Click += new EventHandler(Item_Click);

					imgLabel5 = LoadImageLabelButton(imgLabel5, "Label_0.jpg", "Label_1.jpg", 65, 165, 157, 23);
					imgLabel5.Click += new EventHandler(Item_Click);

					imgLabel6 = LoadImageLabelButton(imgLabel6, "Label_0.jpg", "Label_1.jpg", 65, 190, 157, 23);
					imgLabel6.Click += new EventHandler(Item_Click);

					// Status line that Play shows and tmrRadio blinks; it is disabled so that it
					// takes no clicks.
					imgResultLabel = LoadImageLabelButton(imgResultLabel,"Result_Label.jpg","Result_Label.jpg",65, 222, 156, 21);
					imgResultLabel.Visible  = false;
					imgResultLabel.Enabled = false;
					imgResultLabel.Text = "        Playing Radio";
					imgResultLabel.Refresh();
   					
					// Rows 2 to 6 start hidden, and the keyboard code treats a hidden row as the
					// end of the list.
					imgLabel2.Visible = false;
					imgLabel3.Visible = false;
					imgLabel4.Visible = false;
                    imgLabel5.Visible = false;
                    imgLabel6.Visible = false;					
					
					imgLabel1.Index = 0;
					imgLabel2.Index = 1;
					imgLabel3.Index = 2;
					imgLabel4.Index = 3;
                    imgLabel5.Index = 4;
                    imgLabel6.Index = 5;
					ImageLabels = new ImageLabelButton[6];
					ImageLabels[0] = imgLabel1;
					ImageLabels[1] = imgLabel2;
					ImageLabels[2] = imgLabel3;
					ImageLabels[3] = imgLabel4;					
					ImageLabels[4] = imgLabel5;
					ImageLabels[5] = imgLabel6;

					// Fills the first page from m_startingRadioIndex, which is still 0 here.
					GetRadioStations();
                }
                else
                {
                    // Offline, the first row becomes a disabled message and no other rows are
                    // built, so ImageLabels stays null.
                    imgLabel1.ForeColor = Color.White;
                    imgLabel1.Text = "No Connection Established";
                    imgLabel1.Refresh();
                    imgLabel1.Enabled = false;
                    imgLabel1.Visible = true;
                }
            }
            catch
            {
            }
            finally
            {
				// Started in every case; its first tick finds panelVolume already hidden and
				// m_BoolGoHomePage false, so it only turns itself off.
				tmrVolumeStrip.Enabled = true;
            }
		}
		#endregion

		#region OnKeyDown
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Placeholder sender for the left-column handlers, none of which reads it.
			object sender = new object();
			System.EventArgs EventArg = new System.EventArgs();

			// Takes focus so that later key presses keep arriving here rather than at a child
			// button.
			if(!this.Focused)
			{
				this.Focus();
			}
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.Left:
					m_boolRight = false;
					break;
				case System.Windows.Forms.Keys.Right:
					m_boolRight = true;
					break;
				case System.Windows.Forms.Keys.Up:

					#region KeyUp
					// Left column, Up: Power goes to Back, Back to Stop, Stop to Play and Play
					// back to Power. With no button pressed, nothing happens.
					try
					{
						if(m_boolRight == false)
						{
							if(imgPower.Pressed == true)
							{
								imgPower.Pressed = false;
								imgBack.Pressed	= true;
							}
							else if(imgBack.Pressed == true)
							{
								imgBack.Pressed = false;
								imgStop.Pressed = true;
							}
							else if(imgStop.Pressed == true)
							{
								imgStop.Pressed = false;
								imgPlay.Pressed	= true;
							}
							else if(imgPlay.Pressed == true)
							{
								imgPlay.Pressed		= false;
								imgPower.Pressed	= true;
							}
						}
						else
						{
                            // Right column, Up: row 1 wraps to the last visible row, checked from
                            // row 6 downward, and any other row moves up one. With none pressed,
                            // row 1 is chosen if visible. Example: with rows 1 to 4 visible and
                            // row 1 pressed, row 4 becomes pressed.
                            if (imgLabel1.Pressed == true)
							{
								imgLabel1.Pressed = false;
                                if (imgLabel6.Visible == true)
								{
                                    imgLabel6.Pressed = true;
                                }
								else if (imgLabel5.Visible == true)
								{
									imgLabel5.Pressed = true;
								}
								else if (imgLabel4.Visible == true)
								{
									imgLabel4.Pressed = true;
								}
								else if (imgLabel3.Visible == true)
								{
									imgLabel3.Pressed = true;
								}
								else if(imgLabel2.Visible == true)
								{
									imgLabel2.Pressed = true;
								}
								else
								{
									imgLabel1.Pressed = true;
								}
							}
							else if(imgLabel2.Pressed == true)
							{
								imgLabel2.Pressed = false;
								imgLabel1.Pressed = true;
							}
							else  if(imgLabel3.Pressed == true)
							{
								imgLabel3.Pressed = false;
								imgLabel2.Pressed = true;
							}
							else  if(imgLabel4.Pressed == true)
							{
								imgLabel4.Pressed = false;
								imgLabel3.Pressed = true;
							}
							else  if(imgLabel5.Pressed == true)
							{
								imgLabel5.Pressed = false;
								imgLabel4.Pressed = true;
							}
                            else if (imgLabel6.Pressed == true)
                            {
                                imgLabel6.Pressed = false;
                                imgLabel5.Pressed = true;
                            }
							else if(imgLabel1.Visible == true)
							{
								imgLabel1.Pressed = true;
							}
						}
					}
					catch(Exception)
					{
					}
					#endregion

					break;
				case System.Windows.Forms.Keys.Down:

					#region KeyDown
					try
					{
						// Left column, Down runs the Up cycle in reverse (Power, Play, Stop, Back,
						// Power), and with nothing pressed it starts at Play.
						if(m_boolRight == false)
						{
							if(imgPower.Pressed == true)
							{
								imgPower.Pressed	= false;
								imgPlay.Pressed		= true;
							}
							else if(imgBack.Pressed == true)
							{
								imgBack.Pressed		= false;
								imgPower.Pressed	= true;
							}
							else if(imgStop.Pressed == true)
							{
								imgStop.Pressed		= false;
								imgBack.Pressed		= true;
							}
							else if(imgPlay.Pressed == true)
							{
								imgPlay.Pressed		= false;
								imgStop.Pressed		= true;
							}
							else
							{
								imgPlay.Pressed = true;
							}
						}
						else
						{
							// Right column, Down: moves to the next row if it is visible and
							// otherwise wraps to row 1, while row 6 always wraps. Example: with
							// rows 1 to 3 visible and row 3 pressed, row 4 is hidden, so row 1
							// becomes pressed.
							if(imgLabel1.Pressed == true)
							{
								imgLabel1.Pressed = false;
								if(imgLabel2.Visible == true)
								{
									imgLabel2.Pressed = true;
								}
								else
								{
									imgLabel1.Pressed = true;
								}
							}
							else if(imgLabel2.Pressed == true)
							{
								imgLabel2.Pressed = false;
								if(imgLabel3.Visible == true)
								{
									imgLabel3.Pressed = true;
								}
								else
								{
									imgLabel1.Pressed = true;
								}
							}
							else if(imgLabel3.Pressed == true)
							{
								imgLabel3.Pressed = false;
								if(imgLabel4.Visible == true)
								{
									imgLabel4.Pressed = true;
								}
								else
								{
									imgLabel1.Pressed = true;
								}
							}
							else if(imgLabel4.Pressed == true)
							{
								imgLabel4.Pressed = false;
								if(imgLabel5.Visible == true)
								{
									imgLabel5.Pressed = true;
								}
								else
								{
									imgLabel1.Pressed = true;
								}
							}
							else if(imgLabel5.Pressed == true)
							{
								imgLabel5.Pressed = false;
								if(imgLabel6.Visible == true)
								{
									imgLabel6.Pressed = true;
								}
								else
								{
									imgLabel1.Pressed = true;
								}
							} 
							else if(imgLabel6.Pressed == true)
							{
								imgLabel6.Pressed = false;
								imgLabel1.Pressed = true;
							} 						
							else if(imgLabel1.Visible == true)
							{
								imgLabel1.Pressed = true;
							}
						}
					}
					catch(Exception)
					{
					}
					#endregion

					break;
				case System.Windows.Forms.Keys.Enter:

 					#region KeyEnter
					try
					{
						// Enter calls the click handler of whichever button is pressed in the
						// active column; with none pressed it does nothing.
						if(m_boolRight == false)
						{
							if(imgPower.Pressed == true)
							{
								imgPower_Click(sender,e);
							}
							else if(imgBack.Pressed == true)
							{
								imgBack_Click(sender, e);
							}
							else if(imgStop.Pressed == true)
							{
								imgStop_Click(sender,e);
							}
							else if(imgPlay.Pressed == true)
							{
								imgPlay_Click(sender,e);
							}
						}
						else
						{
							if(imgLabel1.Pressed == true)
							{
								// The row itself is passed as sender because Item_Click casts
								// sender to ImageLabelButton.
								Item_Click(imgLabel1, EventArg);
							}
							else if(imgLabel2.Pressed == true)
							{
								Item_Click(imgLabel2, EventArg);
							}
							else if(imgLabel3.Pressed == true)
							{
								Item_Click(imgLabel3, EventArg);
							}
							else if(imgLabel4.Pressed == true)
							{
								Item_Click(imgLabel4, EventArg);
							}
							else if(imgLabel5.Pressed == true)
							{
								Item_Click(imgLabel5, EventArg);
							}
							else if(imgLabel6.Pressed == true)
							{
								Item_Click(imgLabel6, EventArg);
							}
						}
					}
					catch(Exception)
					{
					}
					#endregion

					break;
			}

			// Forwards the key so that KeyDown subscribers still receive it.
			base.OnKeyDown (e);
		}
		#endregion

		#region GetRadioStations
		/// <summary>
		/// The wait cursor covers the player call; any failure is swallowed, and the cursor is
		/// reset in finally.
		/// </summary>
		private void GetRadioStations()
		{

			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				objPlayer.GetRadioStations(ImageLabels, m_startingRadioIndex);
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;	
			}
		}
		#endregion

		#region imgBackClick
		private void imgBack_Click(object sender, System.EventArgs e)
		{
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // The volume timer is stopped and released first because its tick can itself call
                // imgBack_Click.
                tmrVolumeStrip.Enabled = false; tmrVolumeStrip.Dispose();

                this.Dispose(true);
                this.Close();
            }
            catch
            { }
		}
        /// <summary>
        /// Same teardown as imgBack_Click but callable from outside; the two try blocks let
        /// disposal and Close run even when the timer teardown throws.
        /// </summary>
        public void FormClose()
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                tmrVolumeStrip.Enabled = false; tmrVolumeStrip.Dispose();
            }
            catch
            { }
            try
            {
                this.Dispose(true);
                this.Close();
            }
            catch
            { }
        }
		#endregion

		#region imgPowerClick
		private void imgPower_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
				// Opens the log-off form on top of this one without closing or hiding this form.
				BranonorLogOff objBranonorLogOff = new BranonorLogOff();
				objBranonorLogOff.BringToFront();
				objBranonorLogOff.Visible = true;
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion

		#region imgScrollUpClick
		private void imgScrollUp_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				// Pages back by six rows and clamps at 0. Example: 12 goes to 6, then 0, then
				// stays at 0.
				m_startingRadioIndex -= ImageLabels.Length;
				if(m_startingRadioIndex < 0)
				{
					m_startingRadioIndex = 0;
				}
				GetRadioStations();
			}
			catch
			{
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion

		#region imgScrollDownClick
		private void imgScrollDown_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				m_startingRadioIndex += ImageLabels.Length;
				// Past the end, the index snaps to the start of the last page. Example with 14
				// stations: 0, 6, 12, then 18 is too far, the remainder is 2, so 14 minus 2 gives
				// 12 again. With 12 stations: 6, then 12 is too far, the remainder is 0, so 12
				// minus 6 gives 6.
				if(m_startingRadioIndex >= objPlayer.NoOfRadioStations)
				{
					int remainder = objPlayer.NoOfRadioStations % ImageLabels.Length;
					if(remainder == 0)
					{
						m_startingRadioIndex = objPlayer.NoOfRadioStations - ImageLabels.Length;
					}
					else
					{
						m_startingRadioIndex = objPlayer.NoOfRadioStations - remainder; 
					}

				}
				GetRadioStations();
			}
			catch
			{
			}
		}
		#endregion

		#region imgStopClick
		private void imgStop_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Synchronous call; a timeout or service error is swallowed and nothing is shown.
				BranonorWebService.Stop();
			}
			catch
			{
			}
		}
		#endregion

		#region imgPlayClick
		private void imgPlay_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Plays the station whose caption Item_Click last stored in clsMessage.
                if (clsMessage.m_strRadioStation.Trim() != null)
                {
                    objPlayer.PlayRadio(clsMessage.m_strRadioStation.Trim());			
                }
			
				// Reached only when PlayRadio returns without throwing; starts the blink sequence
				// of the status label.
				imgResultLabel.Visible		= true;
			    tmrRadio.Enabled		= true;
			}
			catch
			{
			}
		}
		#endregion

		#region ItemClick
		private void Item_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A tap on a row also moves keyboard navigation to the station column, so the
				// arrow keys continue from this row.
				m_boolRight = true;
				if(imgPower.Pressed == true)
				{
					imgPower.Pressed = false;
				}

				if(imgBack.Pressed == true)
				{
					imgBack.Pressed = false;
				}
				if(imgStop.Pressed == true)
				{
					imgStop.Pressed = false;
				}
				if(imgPlay.Pressed == true)
				{
					imgPlay.Pressed = false;
				}
				if(imgLabel1.Pressed == true)
				{
					imgLabel1.Pressed = false;
				}
				if(imgLabel2.Pressed == true)
				{
					imgLabel2.Pressed = false;
				}
				if(imgLabel3.Pressed == true)
				{
					imgLabel3.Pressed = false;
				}
				if(imgLabel4.Pressed == true)
				{
					imgLabel4.Pressed = false;
				}
				if(imgLabel5.Pressed == true)
				{
					imgLabel5.Pressed = false;
				}
				if(imgLabel6.Pressed == true)
				{
					imgLabel6.Pressed = false;
				}

				// Exactly one row ends up pressed; its trimmed caption becomes the shared station
				// name that imgPlay_Click plays.
				ImageLabelButton imgClicked = (ImageLabelButton)sender;
				imgClicked.Pressed = true;
                clsMessage.m_strRadioStation = imgClicked.Caption.Trim();
			}
			catch
			{
			}
		}
		#endregion

		#region imgVolumeDownClick
		private void imgVolumeDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// The timer is off during the blocking call and turned back on in finally, so the
				// strip stays visible for two seconds after the action ends.
				tmrVolumeStrip.Enabled = false;

				if(clsMessage.msg_boolConnectionStatus)
				{
					BranonorWebService.VolumeDown();
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				tmrVolumeStrip.Enabled = true;
			}
		}
		#endregion

		#region imgVolumeUpClick
		private void imgVolumeUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				tmrVolumeStrip.Enabled = false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					// Asynchronous call with no callback: the handler returns at once, and the
					// result or any error is never read.
					BranonorWebService.BeginVolumeup(null,null);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				tmrVolumeStrip.Enabled = true;
			}
		}
		#endregion

		#region imgHomeClick
		private void imgHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
				tmrVolumeStrip.Enabled = false;
				if(clsMessage.msg_boolConnectionStatus)
				{
					// The home request is sent asynchronously, and the flag makes the next tick
					// close the pages and this form, two seconds after finally restarts the timer.
					BranonorWebService.BeginWindowsKey(null,null);
					m_BoolGoHomePage = true;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No Connection Established","Branonor Pocket Remote");
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				tmrVolumeStrip.Enabled = true;
			}
		}
		#endregion

		#region Load ImageButton
		/// <summary>
		/// Images come from the Radio resource folder; the button is placed on the form, and the
		/// same instance is returned so that the caller can hook Click.
		/// </summary>
		private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth, int iHeight)
		{
			ImgButtonName.Type				= ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Radio" + "." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Radio" + "." + StrFileButtDown));
			ImgButtonName.Location			= new Point(iX, iY);
			ImgButtonName.Size				= new Size(iWidth, iHeight);
			ImgButtonName.BackColor			= this.BackColor;
			Controls.Add(ImgButtonName);

			return ImgButtonName;
		}
		#endregion

		#region Load ImageButton
		/// <summary>
		/// Like LoadImageButton, except that the images come from MainScreen and the button goes on
		/// panelVolume, in front of the strip image.
		/// </summary>
		private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth, int iHeight)
		{
			ImgButtonName.Type				= ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen" + "." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen" + "." + StrFileButtDown));
			ImgButtonName.Location			= new Point(iX, iY);
			ImgButtonName.Size				= new Size(iWidth, iHeight);
			ImgButtonName.BackColor			= this.BackColor;            
            panelVolume.Controls.Add(ImgButtonName);
            ImgButtonName.BringToFront();
			return ImgButtonName;
		}
		#endregion

		#region Load ImageLabelButton
		private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, string StrFileButtUp, string StrFileButtDown,int iX, int iY, int iWidth, int iHeight)
		{
			// ToggleButton type, so the row keeps its pressed look; the keyboard code and
			// Item_Click rely on Pressed to track the selected station.
			ImgButtonName.Type				= ImageLabelButton.ButtonType.ToggleButton;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Radio" + "." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Radio" + "." + StrFileButtDown));
			ImgButtonName.Location			= new Point(iX, iY);
			ImgButtonName.Size				= new Size(iWidth, iHeight);
			ImgButtonName.BackColor			= this.BackColor;
			Controls.Add (ImgButtonName);
			
			return ImgButtonName;
		}
		#endregion

		#region tmrRadio_Tick
		private void tmrRadio_Tick(object sender, System.EventArgs e)
		{
			intCtr ++;

			// Flips between black and light yellow on each tick.
			if(imgResultLabel.ForeColor == Color.Black)
			{
				imgResultLabel.ForeColor = Color.LightYellow;
			}
			else
			{
				imgResultLabel.ForeColor = Color.Black;
			}

			// After the 11th tick the blink stops, the count resets and the label stays hidden
			// until the next Play.
			if(intCtr > 10)
			{
				intCtr = 0;
				tmrRadio.Enabled = false;
				imgResultLabel.Visible = false;
			}
		}
		#endregion

		#region imgSpeaker_Click volume level
		private void imgSpeaker_Click(object sender, System.EventArgs e)
		{
			// Shows the volume panel; the timer hides it two seconds later unless a volume button
			// restarts the countdown.
			panelVolume.Visible = true;
			tmrVolumeStrip.Enabled = true;
		}
		#endregion

		#region Mouse Events
		private void BranonorRadio_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		#endregion

		#region GoHomePage
		private void tmrVolumeStrip_Tick(object sender, System.EventArgs e)
		{
			// The timer is one-shot: each tick hides the panel and turns itself off.
			panelVolume.Visible = false;
			tmrVolumeStrip.Enabled = false;
			if(m_BoolGoHomePage == true)
			{
				m_BoolGoHomePage = false;
				try
				{
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// Closes each shared page that is open and clears its static reference, so
					// that later code sees it as closed.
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
					if(clsMessage.staticObjBranonorNowPlaying != null)
					{
						clsMessage.staticObjBranonorNowPlaying.FormClose();
						clsMessage.staticObjBranonorNowPlaying = null;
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
				}
				catch
				{
				}
				finally
				{
					Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				// Closes this page last, with the same teardown as Back.
				this.imgBack_Click( sender,  e);
			}
		}
		#endregion		

		/// <summary>
		/// Assigned a fresh container in the constructor; Dispose disposes it when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
	}
}
