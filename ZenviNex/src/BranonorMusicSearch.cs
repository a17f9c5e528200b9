/*
 * Runs a full-screen music search screen that pages server results into six list rows. The user
 * types text and presses Find. The shared playlist object then reports a match count and fills the
 * current page of rows, and the up and down buttons move that page with wraparound. Choosing a
 * row, by tap or by arrow keys and Enter, splits the row's caption on ':' and opens a
 * BranonorMusicAlbum form for the artist, genre, album or song it names. A hidden volume strip at
 * the bottom sends volume and home requests to the web service built in the constructor, and a
 * two-second timer hides the strip again. After a home request, that timer also closes every music
 * form registered in clsMessage, this one included.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using ZenviNex.BranonorWebReference;


namespace ZenviNex
{
    /// <summary>
    /// Summary description for BranonorMusicSearch.
    /// </summary>
    public class BranonorMusicSearch : System.Windows.Forms.Form
    {
        #region local variables
        /// <summary>
        /// Platform import used by the search box, the Find button and the keyboard button; every
        /// caller passes boolCtr, so the argument always matches that field after the call.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern bool SipShowIM(bool dwFlag);
        /// <summary>
        /// Last on/off value sent to SipShowIM: focusing the search box sets it true, Find sets it
        /// false, and the keyboard button flips it.
        /// </summary>
        bool boolCtr = false;
        /// <summary>
        /// Flag values for SHFullScreen; the Load handler sends the three HIDE values, each in a
        /// call of its own rather than OR-ed together.
        /// </summary>
        private const UInt32 SHFS_SHOWTASKBAR = 0x0001;
        private const UInt32 SHFS_HIDETASKBAR = 0x0002;
        private const UInt32 SHFS_SHOWSIPBUTTON = 0x0004;
        private const UInt32 SHFS_HIDESIPBUTTON = 0x0008;
        private const UInt32 SHFS_SHOWSTARTICON = 0x0010;
        private const UInt32 SHFS_HIDESTARTICON = 0x0020;
        private const int SIPF_ON = 0x00000001;
        private const int SIPF_OFF = 0x00000000;
        
        /// <summary>
        /// Set by imgHome_Click once the home request has been sent; the next volume-strip timer
        /// tick reads it, clears it and closes the music forms.
        /// </summary>
        bool m_BoolGoHomePage = false;
        /// <summary>
        /// Which side arrow-key focus is on: true means the six result rows, false means the
        /// Back/Power column. Left sets it false, and Right sets it true only when the first row is
        /// visible.
        /// </summary>
        bool m_BoolRight = true;

        /// <summary>
        /// A 240x24 strip at y 296 holding the volume-down, home and volume-up buttons; it is
        /// hidden until the speaker button is clicked.
        /// </summary>
        private System.Windows.Forms.Panel panelVolume;
        private System.Windows.Forms.PictureBox pbVolumeStrips;
        /// <summary>
        /// Ticks after 2000 ms; the speaker button starts it, and the volume and home handlers
        /// restart it, so the strip hides two seconds after the last click.
        /// </summary>
        private System.Windows.Forms.Timer tmrVolumeStrip;
        /// <summary>
        /// Window handle of this form, obtained in the Load handler and passed to SHFullScreen.
        /// </summary>
        private IntPtr hwnd = new IntPtr();
        /// <summary>
        /// Service proxy built in the constructor; the volume and home handlers replace it with a
        /// new instance on every click, built from m_strWebService.
        /// </summary>
        BranonorServiceService BranonorWebService;

        string m_strWebService = null;
        ImageButton
            m_imgScrollup = null,
            m_imgScrolldown = null,
            m_imgBack = null,
            m_imgPower = null,
            m_imgFind = null,
            m_imgKeyboard = null,
            m_imgVolumeUp = null,
            m_imgVolumeDown = null,
            m_imgHome = null,
            imgSpeaker = null;

        /// <summary>
        /// The six list rows, plus m_imgResultLabel for the flashing status text and m_imgNoLabel
        /// for the "shown of total" count.
        /// </summary>
        ImageLabelButton
            m_imgTitle,
            m_imgLabel1 = null,
            m_imgLabel2 = null,
            m_imgLabel3 = null,
            m_imgLabel4 = null,
            m_imgLabel5 = null,
            m_imgLabel6 = null,
            m_imgResultLabel = null,
            m_imgNoLabel = null;

        /// <summary>
        /// Drawn at the origin by OnPaintBackground in place of the default background fill.
        /// </summary>
        Image m_Imagebackground = null;
        Image m_ImagePictureBox = null;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Timer tmrMsg;
        /// <summary>
        /// The six rows in screen order; array position equals each row's Index, and the array
        /// length (6) is the page size for all paging arithmetic.
        /// </summary>
        ImageLabelButton[] ImageLabels = null;

        /// <summary>
        /// Title images, one per result type, handed by reference to the album form that Item_Click
        /// opens.
        /// </summary>
        Image
            imgAlbum;
        Image
            imgArtist;
        Image
            imgSongs;
        Image
            imgGenre;
        /// <summary>
        /// Status text shown on m_imgResultLabel while tmrMsg flashes it after songs are queued or
        /// played.
        /// </summary>
        string m_msgAddingSongs = "Adding Songs";
        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: InitializeComponent creates the text box, panel and timers, and the
        /// button and label objects are created next because InitControls configures those
        /// instances. Only then can the volume strip image go behind the panel buttons.
        /// </summary>
        public BranonorMusicSearch()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // A new container is assigned after designer setup; Dispose disposes whatever this
            // field holds before calling the base class.
            this.components = new System.ComponentModel.Container();
            // Moving over the search box re-enables it, because Find disables it during a search.
            this.txtSearch.MouseMove += new MouseEventHandler(txtSearch_MouseMove);


            #region Image Buttons
            m_imgPower = new ImageButton();
            m_imgScrollup = new ImageButton();
            m_imgScrolldown = new ImageButton();
            m_imgKeyboard = new ImageButton();
            m_imgBack = new ImageButton();
            m_imgFind = new ImageButton();
            m_imgVolumeUp = new ImageButton();
            m_imgVolumeDown = new ImageButton();
            m_imgHome = new ImageButton();
            this.imgSpeaker = new ImageButton();
            m_imgLabel1 = new ImageLabelButton();
            m_imgLabel2 = new ImageLabelButton();
            m_imgLabel3 = new ImageLabelButton();
            m_imgLabel4 = new ImageLabelButton();
            m_imgLabel5 = new ImageLabelButton();
            m_imgLabel6 = new ImageLabelButton();
            m_imgResultLabel = new ImageLabelButton();
            m_imgNoLabel = new ImageLabelButton();

            // Each title image is read from an embedded resource once per form instance.
            imgAlbum = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Albums_Title.jpg"));
            imgArtist = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Artists_Title.jpg"));
            imgSongs = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Songs_Title.jpg"));
            imgGenre = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Genres_Title.jpg"));
            // Background picture for the volume strip panel.
            m_ImagePictureBox = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
            m_imgTitle = new ImageLabelButton();


            // Needs the button and label instances created above and panelVolume from
            // InitializeComponent, because the panel buttons are added to it.
            InitControls();

            #endregion
            // The volume strip image fills the whole 240x24 panel. InitControls has already put
            // the volume and home buttons there, so the strip goes behind them.
            pbVolumeStrips.Image = m_ImagePictureBox;
            panelVolume.Controls.Add(pbVolumeStrips);
            pbVolumeStrips.SendToBack();
            tmrVolumeStrip.Tick += new EventHandler(tmrVolumeStrip_Tick);

            // Background image for the whole screen, used by OnPaintBackground.
            m_Imagebackground = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MusicAlbum.Search.jpg"));
            
            // If building the address or the proxy throws, msg_boolConnectionStatus is set false;
            // the volume and home handlers check that flag and show a message instead of calling
            // the service.
            try
            {
                #region Web Service Connections
                m_strWebService = "http://" + ZenviNex.Classes.clsMessage.msg_strServerIpAddress.Trim() + ":" + ZenviNex.Classes.clsMessage.msg_strServerPort.Trim() + "/" + ZenviNex.Classes.clsMessage.msg_strServerService.Trim();
                BranonorWebService = new BranonorServiceService(m_strWebService);
                // Shared flag in clsMessage that the volume and home handlers read before each
                // service call.
                ZenviNex.Classes.clsMessage.msg_boolConnectionStatus = true;
                #endregion
            }
            catch (Exception ex)
            {
                ex.ToString();
                ZenviNex.Classes.clsMessage.msg_boolConnectionStatus = false;
            }
            // Registers this form in clsMessage; imgBack_Click and FormClose set the slot back to
            // null.
            ZenviNex.Classes.clsMessage.staticObjBranonorMusicSearch = this;

            
        }
        #endregion
        // declarations
        public int m_ParentItems = 0;

        /// <summary>
        /// Supplies match counts, fills the rows for each page, queues songs, and is passed by
        /// reference to each album form opened from a row.
        /// </summary>
        clsNewPlayList objPlayList = new clsNewPlayList();
        /// <summary>
        /// Zero-based index of the first result shown in row one; paging moves it in steps of six,
        /// starting from 0 after every Find.
        /// </summary>
        int _iStartingSongIndex = 0;
        /// <summary>
        /// This overload leaves every field at its declared initializer: no designer setup,
        /// controls, images or service proxy are created.
        /// </summary>
        public BranonorMusicSearch(int intClose)
        {
        }
        #region dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container assigned in the constructor, then lets the base form release
            // the rest.
            if( components != null )
                components.Dispose();
            
            base.Dispose( disposing );
        }
        #endregion
        #region Designer Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        bool m_BoolPriority = true;

        #endregion
        #region InitializeComponent

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.tmrMsg = new System.Windows.Forms.Timer();
            this.panelVolume = new System.Windows.Forms.Panel();
            this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
            this.tmrVolumeStrip = new System.Windows.Forms.Timer();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(79, 36);
            this.txtSearch.Size = new System.Drawing.Size(103, 22);
            this.txtSearch.Text = "";
            this.txtSearch.Visible = false;
            // 
            // tmrMsg
            // 
            this.tmrMsg.Tick += new System.EventHandler(this.tmrMsg_Tick);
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
            this.tmrVolumeStrip.Tick += new System.EventHandler(this.tmrVolumeStrip_Tick);
            // 
            // BranonorMusicSearch
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(8)), ((System.Byte)(97)), ((System.Byte)(189)));
            this.ControlBox = false;
            this.Controls.Add(this.panelVolume);
            this.Controls.Add(this.txtSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BranonorMusic_Closing);
            this.Load += new System.EventHandler(this.BranonorMusicSearch_Load);

        }

        #endregion
        #region Custom InitializeComponent
        /// <summary>
        /// Places every control on the 240x340 layout. Plain buttons come from the MusicAlbum
        /// resource folder, while the volume strip buttons and the speaker come from MainScreen.
        /// </summary>
        private void InitControls()
        {
            // Button config
            LoadImageButton(m_imgPower, "Power_0.jpg", "Power_1.jpg", 8, 8, 30, 28).Click += new EventHandler(this.imgPower_Click);
            // Page up and page down sit on the bottom row at y 284, next to the count label.
            LoadImageButton(m_imgScrollup, "Top_0.jpg", "Top_1.jpg", 92, 284, 28, 28).Click += new EventHandler(this.imgScrollUp_Click);
            LoadImageButton(m_imgScrolldown, "Down_0.jpg", "Down_1.jpg", 131, 284, 28, 28).Click += new EventHandler(this.imgScrollDown_Click);
            LoadImageButton(m_imgBack, "Back_0.jpg", "Back_1.jpg", 172, 286, 57, 28).Click += new EventHandler(this.imgBack_Click);
            LoadImageButton(m_imgFind, "Search_0.jpg", "Search_1.jpg", 182, 36, 53, 22).Click += new EventHandler(this.imgFind_Click);
            LoadImageButton(m_imgKeyboard, "Keyboard_0.jpg", "Keyboard_1.jpg", 88, 70, 28, 18).Click += new EventHandler(this.KeyboardButton_Click);

            // These coordinates are relative to panelVolume, not to the form.
            LoadImageButtonToPanel(m_imgVolumeDown, "VolumeDown_0.jpg", "VolumeDown_1.jpg", 6, 2, 30, 20).Click += new EventHandler(this.imgVolumeDown_Click);
            LoadImageButtonToPanel(m_imgVolumeUp, "VolumeUp_0.jpg", "VolumeUp_1.jpg", 203, 2, 30, 20).Click += new EventHandler(this.imgVolumeUp_Click);
            LoadImageButtonToPanel(m_imgHome, "Home_0.jpg", "Home_1.jpg", 103, 2, 31, 20).Click += new EventHandler(this.imgHome_Click);

            // Built inline rather than through LoadImageButton because its images come from the
            // MainScreen folder while it is still placed on the form itself.
            imgSpeaker.Type = ImageButton.ButtonType.Button;
            imgSpeaker.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MainScreen.Speaker_0.jpg")); ;
            imgSpeaker.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MainScreen.Speaker_1.jpg")); ;
            imgSpeaker.Location = new System.Drawing.Point(43, 9);
            imgSpeaker.Size = new System.Drawing.Size(28, 26);
            imgSpeaker.BackColor = this.BackColor;
            this.Controls.Add(imgSpeaker);
            imgSpeaker.Click += new EventHandler(this.imgSpeaker_Click);

            // Search TextBox
            this.txtSearch.GotFocus += new EventHandler(this.txtSearch_GotFocus);

            //Results Header
            m_imgResultLabel = this.LoadImageLabelButton(m_imgResultLabel, "Result_Label.jpg", "Result_Label.jpg", 82, 263, 150, 17);
            // Disabled so that it cannot be tapped; it becomes visible only while tmrMsg flashes
            // it.
            m_imgResultLabel.Enabled = false;
            m_imgResultLabel.Text = "";
            m_imgResultLabel.Visible = false;
            m_imgResultLabel.ForeColor = Color.LightYellow;
            m_imgResultLabel.Refresh();

            //Count Display
            m_imgNoLabel = this.LoadImageLabelButton(m_imgNoLabel, "No_Label.jpg", "No_Label.jpg", 4, 284, 87, 25);
            // Filled by DisplayCurrentPageNo with text such as "12 of 14".
            m_imgNoLabel.Text = "";
            m_imgNoLabel.ForeColor = Color.LightYellow;
            m_imgNoLabel.Refresh();
            m_imgNoLabel.Visible = true;
            m_imgNoLabel.Enabled = false;

            // Item List Display
            m_imgLabel1 = this.LoadImageLabelButton(m_imgLabel1, "Label_0.jpg", "Label_1.jpg", 79, 92, 156, 23);
            m_imgLabel1.Click += new EventHandler(Item_Click);
            // This line also starts the second row's setup after the first row's text limit.
            m_imgLabel1.MaxLengthOfText = 22; m_imgLabel2 = this.LoadImageLabelButton(m_imgLabel2, "Label_0.jpg", "Label_1.jpg", 79, 117, 156, 23);
            m_imgLabel2.Click += new EventHandler(Item_Click);
            m_imgLabel2.MaxLengthOfText = 22;
            m_imgLabel3 = this.LoadImageLabelButton(m_imgLabel3, "Label_0.jpg", "Label_1.jpg", 79, 142, 156, 23);
            m_imgLabel3.Click += new EventHandler(Item_Click);
            m_imgLabel3.MaxLengthOfText = 22;
            m_imgLabel4 = this.LoadImageLabelButton(m_imgLabel4, "Label_0.jpg", "Label_1.jpg", 79, 167, 156, 23);
            m_imgLabel4.Click += new EventHandler(Item_Click);
            m_imgLabel4.MaxLengthOfText = 22;
            m_imgLabel5 = this.LoadImageLabelButton(m_imgLabel5, "Label_0.jpg", "Label_1.jpg", 79, 192, 156, 23);
            m_imgLabel5.Click += new EventHandler(Item_Click);
            m_imgLabel5.MaxLengthOfText = 22;
            m_imgLabel6 = this.LoadImageLabelButton(m_imgLabel6, "Label_0.jpg", "Label_1.jpg", 79, 217, 156, 23);
            m_imgLabel6.Click += new EventHandler(Item_Click);
            m_imgLabel6.MaxLengthOfText = 22;

            // The rows stay hidden until a search fills them; the Load handler hides them again.
            m_imgLabel1.Visible = m_imgLabel2.Visible = m_imgLabel3.Visible = m_imgLabel4.Visible = m_imgLabel5.Visible = m_imgLabel6.Visible = false;

            m_imgTitle.Visible = false;

            // Set Label Index
            m_imgLabel1.Index = 0;
            m_imgLabel2.Index = 1;
            m_imgLabel3.Index = 2;
            m_imgLabel4.Index = 3;
            m_imgLabel5.Index = 4;
            m_imgLabel6.Index = 5;

            // Every loop, page calculation and key handler that walks the rows goes through this
            // array.
            ImageLabels = new ImageLabelButton[6];
            ImageLabels[0] = m_imgLabel1;
            ImageLabels[1] = m_imgLabel2;
            ImageLabels[2] = m_imgLabel3;
            ImageLabels[3] = m_imgLabel4;
            ImageLabels[4] = m_imgLabel5;
            ImageLabels[5] = m_imgLabel6; 
        }
        #endregion

        /// <summary>
        /// Leaves e.Cancel untouched, so closing always goes ahead.
        /// </summary>
        private void BranonorMusic_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
        }

        /// <summary>
        /// Draws the background bitmap at (0,0) and does not call the base method, so no default
        /// fill is painted first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.DrawImage(m_Imagebackground, 0, 0);
        }

        /// <summary>
        /// Fixes the form at 240x340, takes over the whole screen, shows the search box and hides
        /// the list rows.
        /// </summary>
        private void BranonorMusicSearch_Load( object sender, EventArgs e )
        {
            //--------------------------------------------------------
            // Set form size to (240,340), please donot change this
            //--------------------------------------------------------
            this.Width = 240;
            this.Height = 340;
            // Capture is held only for the GetCapture call, so the handle read back belongs to
            // this form; it is released right after.
            this.Capture = true;
            hwnd = ZenviNex.ZenviNexService.GetCapture();
            this.Capture = false;
            // One call per hide flag, on the handle taken above.
            ZenviNex.ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
            ZenviNex.ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
            ZenviNex.ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);
            this.WindowState = FormWindowState.Maximized;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Location = new Point(0, 0);
            // The search box is invisible in the designer setup and is shown only once the form
            // has loaded.
            this.txtSearch.BringToFront();
            this.txtSearch.Visible = true;
            //-------------

            
            for (int i = 0; i < ImageLabels.Length; i++)
            {
                ImageLabels[i].Visible = false;
            }
        }

        /// <summary>
        /// Drives selection with the arrow keys and Enter by moving the Pressed state among the
        /// rows or between Back and Power. The placeholder sender and arguments are passed straight
        /// to the click handlers.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            object sender = new object();
            EventArgs ee = new EventArgs();
            // Takes focus back from the search box so that later key presses arrive here.
            if (!this.Focused)
            {
                this.Focus();
            }
            switch (e.KeyCode)
            {
                // On the left side, Up swaps Back and Power. On the right, it moves the pressed
                // row up one, wrapping from row one to the lowest visible row. For example, with
                // four rows visible and row one pressed, row four becomes pressed.
                case Keys.Up:
                    #region Up Key Pressed
                    try
                    {
                        // A break inside this try leaves the switch directly.
                        if (m_BoolRight == false)
                        {
                            if (m_imgBack.Pressed == true)
                            {
                                m_imgBack.Pressed = false;
                                m_imgPower.Pressed = true;
                                break;
                            }
                            else
                                if (m_imgPower.Pressed)
                                {
                                    m_imgPower.Pressed = false;
                                    m_imgBack.Pressed = true;
                                }
                        }
                        else
                        {
                            // Wraparound checks rows six down to two for visibility; if none is
                            // visible, row one stays pressed.
                            if (m_imgLabel1.Pressed == true)
                            {
                                m_imgLabel1.Pressed = false;
                                if (m_imgLabel6.Visible == true)
                                {
                                    m_imgLabel6.Pressed = true;
                                }
                                else
                                    if (m_imgLabel5.Visible == true)
                                    {
                                        m_imgLabel5.Pressed = true;
                                    }
                                    else
                                        if (m_imgLabel4.Visible == true)
                                        {
                                            m_imgLabel4.Pressed = true;
                                        }
                                        else
                                            if (m_imgLabel3.Visible == true)
                                            {
                                                m_imgLabel3.Pressed = true;
                                            }
                                            else
                                                if (m_imgLabel2.Visible == true)
                                                {
                                                    m_imgLabel2.Pressed = true;
                                                }
                                                else
                                                    m_imgLabel1.Pressed = true;
                            }
                            else
                                if (m_imgLabel2.Pressed == true)
                                {
                                    m_imgLabel2.Pressed = false;
                                    m_imgLabel1.Pressed = true;
                                }
                                else
                                    if (m_imgLabel3.Pressed == true)
                                    {
                                        m_imgLabel3.Pressed = false;
                                        m_imgLabel2.Pressed = true;
                                    }
                                    else
                                        if (m_imgLabel4.Pressed == true)
                                        {
                                            m_imgLabel4.Pressed = false;
                                            m_imgLabel3.Pressed = true;
                                        }
                                        else
                                            if (m_imgLabel5.Pressed == true)
                                            {
                                                m_imgLabel5.Pressed = false;
                                                m_imgLabel4.Pressed = true;
                                            }
                                            else
                                                if (m_imgLabel6.Pressed == true)
                                                {
                                                    m_imgLabel6.Pressed = false;
                                                    m_imgLabel5.Pressed = true;
                                                }
                                                else
                                                {
                                                    // With no row pressed, Up selects row one, but only
                                                    // if a search has shown it.
                                                    if (m_imgLabel1.Visible == true)
                                                        m_imgLabel1.Pressed = true;
                                                }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                    break;

                // Down mirrors Up on the left side. On the right, row n moves to n+1 if that row
                // is visible, otherwise to row one; for example, with three rows visible and row
                // three pressed, row four is hidden, so row one becomes pressed.
                case Keys.Down:
                    #region Down Key Pressed
                    try
                    {
                        if (m_BoolRight == false)
                        {
                            if (m_imgBack.Pressed == true)
                            {
                                m_imgBack.Pressed = false;
                                m_imgPower.Pressed = true;
                                break;
                            }
                            else
                                if (m_imgPower.Pressed == true)
                                {
                                    m_imgPower.Pressed = false;
                                    m_imgBack.Pressed = true;
                                    break;
                                }
                        }
                        else
                        {
                            if (m_imgLabel1.Pressed == true)
                            {
                                m_imgLabel1.Pressed = false;
                                if (m_imgLabel2.Visible == true)
                                {
                                    m_imgLabel2.Pressed = true;
                                }
                                else
                                {
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else
                                if (m_imgLabel2.Pressed == true)
                                {
                                    m_imgLabel2.Pressed = false;
                                    if (m_imgLabel3.Visible == true)
                                    {
                                        m_imgLabel3.Pressed = true;
                                    }
                                    else
                                    {
                                        m_imgLabel1.Pressed = true;
                                    }
                                }
                                else
                                    if (m_imgLabel3.Pressed == true)
                                    {
                                        m_imgLabel3.Pressed = false;
                                        if (m_imgLabel4.Visible == true)
                                        {
                                            m_imgLabel4.Pressed = true;
                                        }
                                        else
                                        {
                                            m_imgLabel1.Pressed = true;
                                        }
                                    }
                                    else
                                        if (m_imgLabel4.Pressed == true)
                                        {
                                            m_imgLabel4.Pressed = false;
                                            if (m_imgLabel5.Visible == true)
                                            {
                                                m_imgLabel5.Pressed = true;
                                            }
                                            else
                                            {
                                                m_imgLabel1.Pressed = true;
                                            }
                                        }
                                        else
                                            if (m_imgLabel5.Pressed == true)
                                            {
                                                m_imgLabel5.Pressed = false;
                                                if (m_imgLabel6.Visible == true)
                                                {
                                                    m_imgLabel6.Pressed = true;
                                                }
                                                else
                                                {
                                                    m_imgLabel1.Pressed = true;
                                                }
                                            }
                                            else
                                                if (m_imgLabel6.Pressed == true)
                                                {
                                                    m_imgLabel6.Pressed = false;
                                                    m_imgLabel1.Pressed = true;
                                                }
                                                else
                                                {
                                                    // With no row pressed, Down also starts at row one
                                                    // when it is visible.
                                                    if (m_imgLabel1.Visible == true)
                                                        m_imgLabel1.Pressed = true;
                                                }
                        }

                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                    break;

                // Clears the first pressed row found, top to bottom.
                case Keys.Left:
                    #region Left Key Pressed
                    try
                    {
                        if (m_imgLabel1.Pressed == true)
                            m_imgLabel1.Pressed = false;
                        else
                            if (m_imgLabel2.Pressed == true)
                                m_imgLabel2.Pressed = false;
                            else
                                if (m_imgLabel3.Pressed == true)
                                    m_imgLabel3.Pressed = false;
                                else
                                    if (m_imgLabel4.Pressed == true)
                                        m_imgLabel4.Pressed = false;
                                    else
                                        if (m_imgLabel5.Pressed == true)
                                            m_imgLabel5.Pressed = false;
                                        else
                                            if (m_imgLabel6.Pressed == true)
                                                m_imgLabel6.Pressed = false;

                        {
                            // This braced block is not part of the else chain, so every Left press
                            // selects Back and moves focus to the left column, even when no row
                            // was pressed.
                            m_imgBack.Pressed = true;
                            m_BoolRight = false;
                        }

                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                    break;

                // Right moves focus to the rows only when row one is visible, that is after a
                // search has produced results.
                case Keys.Right:
                    #region Right Key Pressed
                    try
                    {
                        if (m_imgLabel1.Visible == true)
                        {
                            m_imgLabel1.Pressed = true;
                            m_BoolRight = true;
                        }

                    }
                    catch (Exception)
                    {
                    }

                    #endregion
                    break;

                // Enter runs the handler for whatever is pressed on the current side; with nothing
                // pressed it does nothing.
                case Keys.Enter:
                    #region Enter Key Pressed
                    try
                    {
                        if (m_BoolRight == false)
                        {
                            if (m_imgBack.Pressed == true)
                                this.imgBack_Click(sender, ee);
                            else
                                if (m_imgPower.Pressed == true)
                                    this.imgPower_Click(sender, ee);
                        }
                        else
                        {
                            try
                            {
                                // The first pressed row from the top is the one opened; it is
                                // passed as the sender because Item_Click casts its sender to
                                // ImageLabelButton.
                                if (m_imgLabel1.Pressed)
                                    this.Item_Click(m_imgLabel1, ee);
                                else
                                    if (m_imgLabel2.Pressed)
                                        this.Item_Click(m_imgLabel2, ee);
                                    else
                                        if (m_imgLabel3.Pressed)
                                            this.Item_Click(m_imgLabel3, ee);
                                        else
                                            if (m_imgLabel4.Pressed)
                                                this.Item_Click(m_imgLabel4, ee);
                                            else
                                                if (m_imgLabel5.Pressed)
                                                    this.Item_Click(m_imgLabel5, ee);
                                                else
                                                    if (m_imgLabel6.Pressed)
                                                        this.Item_Click(m_imgLabel6, ee);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                    break;
            }
            // The base handler runs after the custom handling for every key.
            base.OnKeyDown(e);
        }

        #endregion

        #region Local Methods
        /// <summary>
        /// Disables all six rows in one pass over ImageLabels.
        /// </summary>
        private void DisableLabels()
        {
            foreach (ImageLabelButton imglblbtn in ImageLabels)
                imglblbtn.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Sets boolCtr to true before showing the input panel so the keyboard button's next toggle
        /// starts from the right state.
        /// </summary>
        private void txtSearch_GotFocus(object sender, EventArgs e)
        {
            try
            {
                boolCtr = true;
                SipShowIM(boolCtr);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The passed button is replaced by a new instance before setup, so only the returned
        /// object is on the panel. It is brought to the front so that it stays above the strip
        /// picture.
        /// </summary>
        private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName = new ImageButton();
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MainScreen." + StrFileButtUp)); ;
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MainScreen." + StrFileButtDown)); ;
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            panelVolume.Controls.Add(ImgButtonName);
            ImgButtonName.BringToFront();
            return ImgButtonName;
        }

        /// <summary>
        /// Configures the given instance in place from MusicAlbum resources, adds it to the form,
        /// and returns that same instance so the caller can attach Click in one expression.
        /// </summary>
        private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtUp)); ;
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtDown)); ;
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// Same setup as LoadImageButton, plus a third image for the pressed state.
        /// </summary>
        private ImageThreeStateButton LoadImagePressButton(ImageThreeStateButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, string StrFileButtPress, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageThreeStateButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtDown));
            ImgButtonName.ImageButtonPress = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtPress));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// Unlike the plain buttons, these are set to the ToggleButton type and use the MusicAlbum
        /// folder for both images.
        /// </summary>
        private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageLabelButton.ButtonType.ToggleButton;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"ZenviNex.Images.MusicAlbum." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        #region Event Handlers

        /// <summary>
        /// Opens a new BranonorLogOff form on top; this form stays open. The wait cursor is reset
        /// in finally even if creating the form throws.
        /// </summary>
        private void imgPower_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                    BranonorLogOff objBranonorLogOff = new BranonorLogOff();
                    objBranonorLogOff.BringToFront();
                    objBranonorLogOff.Visible = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the service to go to now playing, opens a BranonorQueue form and then disposes this
        /// form; any exception leaves this form in place.
        /// </summary>
        private void cmdView_Click(object sender, EventArgs e)
        {
            try
            {
                m_BoolRight = false;
                Cursor.Current = Cursors.WaitCursor;
                BranonorWebService.GoToNowPlaying();
                BranonorQueue objBranonorQueue = new BranonorQueue();
                objBranonorQueue.Visible = true;
                objBranonorQueue.BringToFront();
                Cursor.Current = Cursors.Default;
                this.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves back one page. When that goes below zero it wraps to the start of the last page:
        /// for 14 items the remainder is 2, giving start 12, and for 12 items the remainder is 0,
        /// giving start 6.
        /// </summary>
        private void imgScrollUp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                #region ImageScrollUp
                _iStartingSongIndex = _iStartingSongIndex - ImageLabels.Length;
                if (_iStartingSongIndex < 0)
                {
                    int iChkRemainder = (objPlayList.m_iNoOfParentItems % ImageLabels.Length);
                    if (iChkRemainder == 0)
                    {
                        _iStartingSongIndex = objPlayList.m_iNoOfParentItems - ImageLabels.Length;
                    }
                    else
                    {
                        _iStartingSongIndex = objPlayList.m_iNoOfParentItems - iChkRemainder;
                    }

                }
                // Refills the six rows for the new start index from the current search text, then
                // updates the count and selection highlights.
                objPlayList.addSongsBySearch(ImageLabels, this.txtSearch.Text, _iStartingSongIndex);
                DisplayCurrentPageNo();
                #endregion
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Moves forward one page and wraps to the first page at the end: for 14 items, start 12
        /// plus 6 gives 18, which is at least 14, so it goes back to 0.
        /// </summary>
        private void imgScrollDown_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                #region Page Down
                _iStartingSongIndex = _iStartingSongIndex + ImageLabels.Length;
                if (_iStartingSongIndex >= objPlayList.m_iNoOfParentItems)
                {
                    _iStartingSongIndex = 0;
                }
                objPlayList.addSongsBySearch(ImageLabels, this.txtSearch.Text, _iStartingSongIndex);
                DisplayCurrentPageNo();
                #endregion
            }
            catch (Exception)
            {
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the playlist's search data, restores the opener's item count, removes the
        /// registration in clsMessage and closes the form; exceptions are swallowed, so a failure
        /// can leave the form open.
        /// </summary>
        private void imgBack_Click(object sender, EventArgs e)
        {
            try
            {
                objPlayList.clearMusicInfo();
                objPlayList.m_iNoOfParentItems = m_ParentItems;
                ZenviNex.Classes.clsMessage.staticObjBranonorMusicSearch = null;
                this.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Public close path used by other screens. Cleanup and dispose/close sit in separate try
        /// blocks, so the form is still disposed when cleanup throws.
        /// </summary>
        public void FormClose()
        {
            try
            {
                objPlayList.clearMusicInfo();
                objPlayList.m_iNoOfParentItems = m_ParentItems;
                ZenviNex.Classes.clsMessage.staticObjBranonorMusicSearch = null;
            }
            catch
            {
            }
            try
            {
                this.Dispose();
                this.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// The row caption is split on ':' into name, type and, for songs, an index. For example,
        /// "Blue:ALBUM" opens the album view for "Blue", and "Name:SONG:42" opens song 42. A
        /// caption without a second part throws, which the outer catch absorbs.
        /// </summary>
        private void Item_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;            // Changes the cursor to the hour glasses           
            try
            {
                ImageLabelButton imgbtn = (ImageLabelButton)sender;
                string[] strCaption = imgbtn.Caption.Split(":".ToCharArray());

                // Clears the highlight before the new form opens.
                imgbtn.Pressed = false;

                // The type is compared in upper case, so its case in the caption does not matter;
                // an unknown type opens nothing.
                switch (strCaption[1].ToUpper())
                {
                    case "ARTIST":
                        try
                        {
                            // Each case makes a new album form and passes it the current item
                            // count, the shared playlist by reference, and the matching title
                            // image.
                            BranonorMusicAlbum objMusicAlbum = new BranonorMusicAlbum();
                            objMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;
                            objMusicAlbum.LoadSongsForArtist(strCaption[0], ref objPlayList, ref imgArtist);
                            objMusicAlbum.BringToFront();
                            objMusicAlbum.Show();
                        }
                        catch { }
                        break;

                    case "GENRE":
                        try
                        {
                            BranonorMusicAlbum objMusicAlbum = new BranonorMusicAlbum();
                            objMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;
                            objMusicAlbum.LoadSongsForGenre(strCaption[0], ref objPlayList, ref imgGenre);
                            objMusicAlbum.BringToFront();
                            objMusicAlbum.Show();
                        }
                        catch { }
                        break;

                    case "ALBUM":
                        try
                        {
                            BranonorMusicAlbum objMusicAlbum = new BranonorMusicAlbum();
                            objMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;
                            objMusicAlbum.LoadSongsForAlbum(strCaption[0], ref objPlayList, ref imgAlbum);
                            objMusicAlbum.BringToFront();
                            objMusicAlbum.Show();
                        }
                        catch { }
                        break;

                    case "SONG":
                        try
                        {
                            BranonorMusicAlbum objMusicAlbum = new BranonorMusicAlbum();
                            objMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;
                            // A third part that is missing or not numeric throws inside this
                            // case's try, so no song form is shown.
                            objMusicAlbum.SearchSongIndex = Convert.ToInt32(strCaption[2]);
                            objMusicAlbum.SelectedForm = "SONG";
                            objMusicAlbum.LoadSongForSearch(ref objPlayList, ref imgSongs);
                            objMusicAlbum.BringToFront();
                            objMusicAlbum.Show();
                        }
                        catch { }
                        break;
                }
            }
            catch (Exception)
            {
            }

            finally
            {
                Cursor.Current = Cursors.Default;       // Sets the mouse cursor back to its regular state
            }
        }
		#endregion

        #region Song Selection
        /// <summary>
        /// Only when something is selected: starts the status flash, clears all row highlights,
        /// then sends the selected absolute indexes to the playlist as an int array and empties the
        /// selection.
        /// </summary>
        private void cmdQueue_Click( object sender, EventArgs e )
        {
            try
            {
                if ( objSelectedSongs.Count > 0 )
                {
                    m_imgResultLabel.Text = m_msgAddingSongs;
                    m_imgResultLabel.Refresh();
                    tmrMsg.Enabled = true;
                    for ( int i = 0; i < ImageLabels.Length; i++ )
                    {
                        ImageLabels[i].Pressed = false;
                    }
                    int[] SelectedSongsArr = new int[objSelectedSongs.Count];
                    // ArrayList.CopyTo into an int[] requires every stored element to be a boxed
                    // int.
                    objSelectedSongs.CopyTo(SelectedSongsArr);
                    
                    objPlayList.AddAListOfSongs(SelectedSongsArr);
                    SelectedSongsArr = null;
                    objSelectedSongs.Clear();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Queues every result of the current search text in "SEARCH" mode, then flashes the status
        /// and drops any individual selection.
        /// </summary>
        private void cmdAddAll_Click( object sender, EventArgs e )
        {
            try
            {
                objPlayList.AddAListOfSongs(this.txtSearch.Text, "SEARCH");
                m_imgResultLabel.Text = m_msgAddingSongs;
                m_imgResultLabel.Refresh();
                tmrMsg.Enabled = true;
                objSelectedSongs.Clear();
            }
            catch { }
        }

        /// <summary>
        /// The strip timer is stopped during the call so the panel cannot hide mid-request; finally
        /// restarts it, so the strip hides two seconds after the last click.
        /// </summary>
        private void imgVolumeDown_Click( object sender, EventArgs e ){
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                if ( ZenviNex.Classes.clsMessage.msg_boolConnectionStatus )
                {
                    BranonorWebService = new BranonorServiceService( m_strWebService );
                    // This call waits for the service, unlike the Begin calls used for volume up
                    // and home.
                    BranonorWebService.VolumeDown();
                }
                else
                {
                    MessageBox.Show("No Connection Established","Branonor Pocket Remote");
                }
            }
            catch ( Exception ex )
            { }
            finally
            {
                Cursor.Current = Cursors.Default;
                tmrVolumeStrip.Enabled = true;
            }
        }

        private void imgVolumeUp_Click( object sender, EventArgs e )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                if ( ZenviNex.Classes.clsMessage.msg_boolConnectionStatus )
                {
                    BranonorWebService = new BranonorServiceService( m_strWebService );
                    // Asynchronous call with no callback or state; the handler does not wait for
                    // its result.
                    BranonorWebService.BeginVolumeup( null, null );
                }
                else
                {
                    MessageBox.Show("No Connection Established","Branonor Pocket Remote");
                }
            }
            catch ( Exception ex )
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tmrVolumeStrip.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the home request asynchronously and sets m_BoolGoHomePage, so the next strip timer
        /// tick closes the music screens.
        /// </summary>
        private void imgHome_Click( object sender, EventArgs e )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                if ( ZenviNex.Classes.clsMessage.msg_boolConnectionStatus )
                {
                    BranonorWebService = new BranonorServiceService( m_strWebService );
                    BranonorWebService.BeginWindowsKey( null, null );
                    m_BoolGoHomePage = true;
                }
                else
                {
                    MessageBox.Show("No Connection Established","Branonor Pocket Remote");
                }
            }
            catch ( Exception ex )
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tmrVolumeStrip.Enabled = true;
            }
            
        }

        /// <summary>
        /// When a selection exists, adds and plays the song at SelectedSongIndex and flashes the
        /// status; the selection is cleared in every case.
        /// </summary>
        private void CmdPlay_Click( object sender, EventArgs e )
        {
            try
            {
                if ( objSelectedSongs.Count > 0 )
                {
                    objPlayList.AddAndPlayASong( SelectedSongIndex );
                    m_imgResultLabel.Text = m_msgAddingSongs;
                    m_imgResultLabel.Refresh();
                    tmrMsg.Enabled = true;
                    for ( int i = 0; i < ImageLabels.Length; i++ )
                    {
                        ImageLabels[i].Pressed = false;
                    }
                }
                objSelectedSongs.Clear();
            }
            catch
            { }
        }

        /// <summary>
        /// Shows how far the list goes on this page. The count is the start plus six, capped at the
        /// total: start 12 with 14 items gives "14 of 14", and start 0 gives "6 of 14". It then
        /// syncs each row's highlight with objSelectedSongs.
        /// </summary>
        private void DisplayCurrentPageNo()
        {
            int iDisplayCount = _iStartingSongIndex + ImageLabels.Length;
            if ( iDisplayCount >= objPlayList.m_iNoOfParentItems )
                iDisplayCount = objPlayList.m_iNoOfParentItems;
            m_imgNoLabel.Text = iDisplayCount + " of " + objPlayList.m_iNoOfParentItems;
            m_imgNoLabel.Refresh();
            m_imgNoLabel.Visible = true;
            for ( int i = 0; i < ImageLabels.Length; i++ )
            {
                // Turns a row position into the absolute result index so that selections survive
                // paging.
                int iindex = _iStartingSongIndex + i;
                // ArrayList.Contains compares with Equals, so a boxed int matches the same numeric
                // index.
                if ( objSelectedSongs.Contains( iindex ) )
                {
                    ImageLabels[i].Pressed = true;
                    ImageLabels[i].Refresh();
                }else if ( ImageLabels[i].Pressed == true )
                {
                    ImageLabels[i].Pressed = false;
                    ImageLabels[i].Refresh();
                }
            }
        }
        /// <summary>
        /// Absolute result indexes picked by the user, stored as boxed ints; cleared after each
        /// queue, play or add-all.
        /// </summary>
        ArrayList objSelectedSongs = new ArrayList();
        /// <summary>
        /// Index passed to AddAndPlayASong by the play handler.
        /// </summary>
        int SelectedSongIndex = 0;


        #endregion

        #region imageFind
        /// <summary>
        /// Hides the input panel, then runs a search only if text was entered. The search hides the
        /// rows, clears old results, resets to the first page, fetches the count, shows it, and
        /// either fills page one or shows "No Match".
        /// </summary>
        private void imgFind_Click( object sender, EventArgs e )
        {
            try
            {
                boolCtr = false;
                SipShowIM(boolCtr);
                Cursor.Current = Cursors.WaitCursor;
                if ( this.txtSearch.Text.Length != 0 )
                {
                    // Disabled while the search runs; finally always re-enables it.
                    this.txtSearch.Enabled = false;
                    HideLabels();
                    objPlayList.clearMusicInfo();
                    _iStartingSongIndex = 0;
                    objPlayList.GetNoOfSongsBySearch( this.txtSearch.Text );
                    DisplayCurrentPageNo();
                    // The match check uses m_noOfSongs, while the paging code uses
                    // m_iNoOfParentItems.
                    if ( objPlayList.m_noOfSongs <= 0 )
                    {
                        // Only row one is shown, carrying the no-match text.
                        ImageLabels[0].Text = "No Match";
                        ImageLabels[0].Refresh();
                        ImageLabels[0].Visible = true;
                    }
                    else
                    {
                        objPlayList.addSongsBySearch( ImageLabels, this.txtSearch.Text, 0 );
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.txtSearch.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Hides all six rows before a new search fills them again.
        /// </summary>
        private void HideLabels()
        {
            foreach (ImageLabelButton lblbtn in ImageLabels)
            {
                lblbtn.Visible = false;
            }
        }
        #endregion
        #region Message Timer

        /// <summary>
        /// Flashes the status label by swapping black and light yellow on each tick. The count
        /// starts at 0 and rises on each tick, and the eighth tick reaches 8, so the label hides
        /// and the count resets. The timer is stopped at entry and turned on again only while the
        /// flash continues.
        /// </summary>
        private void tmrMsg_Tick(object sender, EventArgs e)
        {
            tmrMsg.Enabled = false;
            if (m_iMsgStatus <= 8)
            {
                if (m_imgResultLabel.ForeColor == Color.Black)
                {
                    m_imgResultLabel.ForeColor = Color.LightYellow;
                }
                else
                {
                    m_imgResultLabel.ForeColor = Color.Black;
                }
                m_imgResultLabel.Visible = true;
                m_iMsgStatus++;
            }
            if (m_iMsgStatus >= 8)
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
        /// <summary>
        /// Number of flash ticks done in the current run; reset to 0 when the run ends.
        /// </summary>
        int m_iMsgStatus = 0;
        #endregion

        /// <summary>
        /// Flips boolCtr and sends the new value, so each press alternates the input panel between
        /// on and off.
        /// </summary>
        private void KeyboardButton_Click(object sender, EventArgs e)
        {
            boolCtr = !boolCtr;
            SipShowIM(boolCtr);
        }

        /// <summary>
        /// Re-enables the search box when the pointer moves over it.
        /// </summary>
        private void txtSearch_MouseMove(object sender, MouseEventArgs e)
        {
            this.txtSearch.Enabled = true;
        }

        /// <summary>
        /// Shows the volume strip and starts the timer that hides it two seconds later.
        /// </summary>
        private void imgSpeaker_Click(object sender, EventArgs e)
        {
            panelVolume.Visible = true;
            tmrVolumeStrip.Enabled = true;
        }

        /// <summary>
        /// Always hides the strip and stops the timer. After a home request it closes every
        /// registered music, album, now-playing, queue and radio form, clearing each slot, then
        /// closes this form through the Back path. The closes share one try, so an exception skips
        /// the remaining ones.
        /// </summary>
        private void tmrVolumeStrip_Tick(object sender, EventArgs e)
        {
            panelVolume.Visible = false;
            tmrVolumeStrip.Enabled = false;
            if (m_BoolGoHomePage == true)
            {
                m_BoolGoHomePage = false;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (ZenviNex.Classes.clsMessage.staticObjBranonorMusic != null)
                    {
                        ZenviNex.Classes.clsMessage.staticObjBranonorMusic.FormClose();
                        ZenviNex.Classes.clsMessage.staticObjBranonorMusic = null;
                    }
                    if (ZenviNex.Classes.clsMessage.staticObjBranonorMusicAlbum != null)
                    {
                        ZenviNex.Classes.clsMessage.staticObjBranonorMusicAlbum.FormClose();
                        ZenviNex.Classes.clsMessage.staticObjBranonorMusicAlbum = null;
                    }
                    if (ZenviNex.Classes.clsMessage.staticObjBranonorNowPlaying != null)
                    {
                        ZenviNex.Classes.clsMessage.staticObjBranonorNowPlaying.FormClose();
                        ZenviNex.Classes.clsMessage.staticObjBranonorNowPlaying = null;
                    }
                    if (ZenviNex.Classes.clsMessage.staticObjBranonorQueue != null)
                    {
                        ZenviNex.Classes.clsMessage.staticObjBranonorQueue.FormClose();
                        ZenviNex.Classes.clsMessage.staticObjBranonorQueue = null;
                    }
                    if (ZenviNex.Classes.clsMessage.staticObjBranonorRadio != null)
                    {
                        ZenviNex.Classes.clsMessage.staticObjBranonorRadio.FormClose();
                        ZenviNex.Classes.clsMessage.staticObjBranonorRadio = null;
                    }
                }
                catch { }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                // Reuses the Back handler so the playlist is reset and this form is unregistered
                // and closed.
                this.imgBack_Click(sender, e);
            }
        }
	}
}
