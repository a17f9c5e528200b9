/*
 * Runs a music browsing screen that talks to a web service through BranonorServiceService and
 * shows a paged list in seven clickable labels, switchable between now-playing items, albums,
 * artists, playlists and genres. Load lays out the controls and schedules a one-shot timer whose
 * callback marshals LoadAlbumFirstTime onto the UI thread. That method checks the connection, sets
 * the shared clsMessage.msg_boolConnectionStatus flag and, when connected, fills the list and
 * enables the menu. The menu and scroll handlers share _iStartingSongIndex, LastSelectedSource and
 * objPlayList, whose fill methods are handed the ImageLabels array and the start index;
 * Item_Click, Songs and Search open other forms and pass objPlayList on. A volume panel hides
 * itself on a two-second timer, and that timer's tick also closes the other registered forms and
 * this one after Home.
 */
namespace ZenviNex
{
    using System;
    using System.Windows.Forms;
    using ZenviNex.Classes;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using ZenviNex.BranonorWebReference;
    /// <summary>
    /// The form is a borderless, maximized 240 by 320 window. Keyboard navigation is tracked
    /// through each image button's Pressed flag, which OnKeyDown moves between the buttons itself,
    /// and the instance registers itself in clsMessage.staticObjBranonorMusic so other code can
    /// reach it.
    /// </summary>
    public class BranonorMusic : System.Windows.Forms.Form
    {
        #region "General Declarations"

        #region "General Variable Declarations"

        /// <summary>
        /// True while the arrow keys move through the item rows on the right, false while they move
        /// through the menu column on the left. Right and Item_Click set it; Left and the list menu
        /// handlers clear it.
        /// </summary>
        bool m_BoolRight = false;
        /// <summary>
        /// Set by imgHome_Click once the request has been started; the next volume-timer tick
        /// clears it, closes the other registered forms and then closes this one.
        /// </summary>
        bool m_BoolGoHomePage = false;
        /// <summary>
        /// Zero-based position, in the current list, of the item shown in the first row. Scrolling
        /// moves it in steps of ImageLabels.Length (7) and the wrap rules keep it a multiple of 7;
        /// the menu handlers reset it to 0.
        /// </summary>
        int _iStartingSongIndex = 0;
        /// <summary>
        /// Set by the menu handlers to "Album", "Artist", "Playlist" or "Genre"; the scroll
        /// handlers compare it upper-cased when LastSelectedSource is None.
        /// </summary>
        string _strParentItem = "";
        string m_strWebService;
        /// <summary>
        /// Read only in the SongSources.None branches of the scroll handlers, where it is passed to
        /// addSongsForAlbum or addSongsForArtist, or converted with Convert.ToInt32 for addSongs.
        /// </summary>
        string m_strParentName = "";
        /// <summary>
        /// Guards Dispose so its cleanup runs once, even though Closing, imgBack_Click and
        /// FormClose can each call Dispose(true) on the same form.
        /// </summary>
        bool disposed = false;

        /// <summary>
        /// Holds the list data: its m_iNoOfParentItems count drives paging and the page counter,
        /// and its add and metadata methods are handed ImageLabels to fill. It is passed by ref to
        /// the album form and disposed by Back, FormClose, Closing and Dispose.
        /// </summary>
        clsNewPlayList objPlayList = new clsNewPlayList();

        /// <summary>
        /// Which list the rows show now; it picks the loader used by the scroll handlers and the
        /// form opened by Item_Click. LoadAlbumFirstTime sets Recent, and the menu handlers set
        /// Album, Artist, PlayList or Genre, each only after its fill call has returned.
        /// </summary>
        private  SongSources LastSelectedSource;
        /// <summary>
        /// Proxy created in LoadAlbumFirstTime and set back to null when the connection check fails
        /// and on close; the volume and Home handlers test msg_boolConnectionStatus before calling
        /// through it.
        /// </summary>
        private BranonorServiceService BranonorWebService = null;

        /// <summary>
        /// The callback and the timer are both kept in fields: an unreferenced
        /// System.Threading.Timer can be collected before it fires, and imgBack_Click disposes the
        /// timer through this field.
        /// </summary>
        System.Threading.TimerCallback objLoadAlbumThreadCallBack;

        System.Threading.Timer objLoadAlbumTimerThread;

        #endregion "General Variable Declarations"

        #region General Declarations

        // Dock or expand the tray.
        private const uint SHFS_SHOWTASKBAR = 0x0001; //The taskbar is visible.
        private const uint SHFS_HIDETASKBAR = 0x0002; //The taskbar is hidden.
        private const uint SHFS_SHOWSIPBUTTON = 0x0004; //The SIP Button is visible.
        private const uint SHFS_HIDESIPBUTTON = 0x0008; //The SIP Button is hidden.
        private const uint SHFS_SHOWSTARTICON = 0x0010; //The Start Menu icon is visible.
        private const uint SHFS_HIDESTARTICON = 0x0020; //The Start Menu icon is hidden.

        /// <summary>
        /// Window handle read in Load while this form holds mouse capture, then passed to
        /// SHFullScreen to hide the taskbar, Start icon and input-panel button.
        /// </summary>
        private IntPtr hwnd;

        #endregion

        #region "Image Button Declarations"

        /// <summary>
        /// The seven menu buttons carry two separate flags: State 1 marks the list currently chosen
        /// (for Shuffle it means shuffle on), while Pressed marks the button the arrow keys point
        /// at.
        /// </summary>
        private ImageFourStateButton m_imgAlbums;
        private ImageFourStateButton m_imgArtists;
        private ImageFourStateButton m_imgPlaylists;
        private ImageFourStateButton m_imgSongs;
        private ImageFourStateButton m_imgSearch;
        private ImageFourStateButton m_imgGenres;
        private ImageFourStateButton m_imgShuffle;
        private ImageButton m_imgNetwork;
        private ImageButton m_imgScrollup;
        private ImageButton m_imgScrolldown;
        private ImageButton m_imgScrollFirst;
        private ImageButton m_imgScrollLast;
        private ImageButton m_imgBack;
        private ImageButton m_imgPower;
        private ImageButton m_imgVolumeUp;
        private ImageButton m_imgVolumeDown;
        private ImageButton m_imgHome;
        private ImageButton imgSpeaker;
        //Vol Strips of Speaker
        #endregion

        #region "Image Button Label Declarations"

        private ImageLabelButton m_imgLabel1;
        private ImageLabelButton m_imgLabel2;
        private ImageLabelButton m_imgLabel3;
        private ImageLabelButton m_imgLabel4;
        private ImageLabelButton m_imgLabel5;
        private ImageLabelButton m_imgLabel6;
        private ImageLabelButton m_imgLabel7;
        private ImageLabelButton m_imgLabel8;
        /// <summary>
        /// Page counter at the bottom left; DisplayCurrentPageNo writes its text, and Load disables
        /// it without wiring a Click handler.
        /// </summary>
        private ImageLabelButton m_imgNoLabel;

        #endregion

        #region "Image Declarations"

        private Image m_Imagebackground;
        private Image imgAlbum;
        private Image imgArtist;
        private Image imgPlaylist;
        private Image imgSongs;
        private Image imgRecent;
        private Image imgGenre;
        /// <summary>
        /// Volume-strip picture shown behind the volume buttons on panelVolume.
        /// </summary>
        private Image m_ImagePictureBox;

        #endregion

        #region "Group Declarations"

        /// <summary>
        /// The seven item rows in screen order, each row's Index equal to its slot. Its Length is
        /// the page size used by all paging arithmetic, and in the playlist case Item_Click adds a
        /// row's Index to _iStartingSongIndex to get the item's position in the list.
        /// </summary>
        private ImageLabelButton[] ImageLabels;

        #endregion

        #region "General Declarations"

        /// <summary>
        /// Title picture above the rows; Load starts it on the recent title and each list handler
        /// swaps in its own bitmap.
        /// </summary>
        private System.Windows.Forms.PictureBox pbTitle;

        #endregion "General Declarations"

        #region "Volume Control Declarations"

        /// <summary>
        /// Interval 2000 ms. Each tick switches the timer off, hides panelVolume and carries out a
        /// pending Home request; handlers that use the panel switch the timer off and on again so
        /// the two seconds restart.
        /// </summary>
        private System.Windows.Forms.Timer tmrVolumeStrip;
        /// <summary>
        /// Volume panel along the bottom edge, hidden until the speaker button is tapped; it
        /// carries the volume-down, Home and volume-up buttons over the strip picture.
        /// </summary>
        private System.Windows.Forms.Panel panelVolume;
        private System.Windows.Forms.PictureBox pbVolumeStrips;

        #endregion "Volume Declarations"

        #endregion "General Declarations"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region "Default Constructor"

        /// <summary>
        /// Creates every button and loads the shared bitmaps; the buttons' pictures, bounds,
        /// parents and Click handlers are assigned later in BranonorMusic_Load. InitializeComponent
        /// must run first because the code below uses panelVolume, pbVolumeStrips and
        /// tmrVolumeStrip, which it creates.
        /// </summary>
        public BranonorMusic()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Created after InitializeComponent; Dispose(true) disposes it.
            components = new System.ComponentModel.Container();

            // Any failure here, such as a missing manifest resource making a Bitmap constructor
            // throw, is swallowed and leaves every field after the failing line unset.
            try
            {
                #region "Image Button"

                m_imgAlbums = new ImageFourStateButton();
                m_imgArtists = new ImageFourStateButton();
                m_imgPlaylists = new ImageFourStateButton();
                m_imgSongs = new ImageFourStateButton();
                m_imgShuffle = new ImageFourStateButton();
                m_imgSearch = new ImageFourStateButton();
                m_imgGenres = new ImageFourStateButton();
                m_imgPower = new ImageButton();
                m_imgScrollup = new ImageButton();
                m_imgScrolldown = new ImageButton();
                m_imgScrollFirst = new ImageButton();
                m_imgScrollLast = new ImageButton();
                m_imgBack = new ImageButton();
                m_imgNetwork = new ImageButton();
                m_imgVolumeDown = new ImageButton();
                m_imgVolumeUp = new ImageButton();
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
                m_imgNoLabel = new ImageLabelButton();
                #endregion

                #region "Images"

                //Open Image
                m_Imagebackground = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.MusicScreen.jpg"));
                // Title bitmaps for each list: pbTitle.Image is switched between them, and
                // imgSongs_Click and Item_Click pass them by ref to the album form.
                imgAlbum = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Albums_Title.jpg"));
                imgArtist = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Artists_Title.jpg"));
                imgPlaylist = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Playlists_Title.jpg"));
                imgSongs = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Songs_Title.jpg"));
                imgRecent = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Recent_Title.jpg"));
                imgGenre = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music.Genres_Title.jpg"));
                m_ImagePictureBox = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
                #endregion

                #region "PictureBox"
                
                // Sits at y 39 with height 23, just above the first item row at y 65.
                pbTitle = new System.Windows.Forms.PictureBox();
                pbTitle.Top = 39;
                pbTitle.Left = 82;
                pbTitle.Width = 156;
                pbTitle.Height = 23;
                this.Controls.Add(pbTitle);  
              
                #endregion

                m_imgNetwork.Enabled = false;
                m_ImagePictureBox = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
                // The strip picture fills panelVolume, both being 240 by 24;
                // LoadImageButtonToPanel later brings each panel button in front of it.
                pbVolumeStrips.Image = m_ImagePictureBox;
                panelVolume.Controls.Add(pbVolumeStrips);
                pbVolumeStrips.BringToFront();
                // MouseMove and Tick are wired here rather than in InitializeComponent; the Tick
                // handler is what hides the volume panel and carries out Home.
                this.MouseMove += new MouseEventHandler(BranonorMusic_MouseMove);
                tmrVolumeStrip.Tick += new EventHandler(tmrVolumeStrip_Tick);
              
            }
            catch { }
            // Outside the try, so the form is registered in the shared slot even when the setup
            // above failed; imgBack_Click and FormClose clear the slot again.
            clsMessage.staticObjBranonorMusic = this;
        }

        /// <summary>
        /// Builds a bare Form: InitializeComponent and all field setup are skipped and intClose is
        /// not read, so the controls, timers and images used by the handlers stay null on an
        /// instance made this way.
        /// </summary>
        public BranonorMusic(Int32 intClose)
        {
        }

        #endregion

        #region "Dispose"

        /// <summary>
        /// The proxy is dropped and objPlayList disposed on the first call whether disposing is
        /// true or false; base.Dispose, SuppressFinalize and a full collection run in finally, so
        /// they happen even when the cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }
                    BranonorWebService = null;
                    objPlayList.Dispose();
                    // Set only after the cleanup succeeds, so if objPlayList.Dispose throws, a
                    // later call to Dispose runs the cleanup again.
                    disposed = true;
                }
                catch { }
                finally
                {
                    base.Dispose(disposing);
                    GC.SuppressFinalize(this);
                    GC.Collect();
                }
            }
        }

        #endregion

        #region "Component Designer Generated Code"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region "Windows Form Designer Code"

            this.panelVolume = new System.Windows.Forms.Panel();
            this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
            this.tmrVolumeStrip = new System.Windows.Forms.Timer();

            this.panelVolume.Controls.Add(this.pbVolumeStrips);

            this.panelVolume.Location = new System.Drawing.Point(0, 296);
            this.panelVolume.Size = new System.Drawing.Size(240, 24);
            this.panelVolume.Visible = false;

            this.pbVolumeStrips.Size = new System.Drawing.Size(240, 24);

            tmrVolumeStrip.Interval = 2000;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = System.Drawing.Color.FromArgb(16, 130, 198);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            
            this.Controls.Add(this.panelVolume);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BranonorMusic_Closing);
            this.Load += new System.EventHandler(this.BranonorMusic_Load);

            #endregion

        }
        #endregion

        /// <summary>
        /// Releases the proxy and the list and then disposes the form while it closes; when the
        /// form was already disposed, the disposed flag turns the Dispose(true) call into a no-op.
        /// </summary>
        private void BranonorMusic_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                BranonorWebService = null;
                objPlayList.Dispose();
                this.Dispose(true);
            }
            catch { }
        }

        /// <summary>
        /// Draws the screen bitmap at the top-left corner in place of the default background fill;
        /// base is not called, so the form's BackColor is not painted underneath.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawImage(m_Imagebackground, 0, 0);
        }

        #region "Form Load"

        #region "On Form Load"

        /// <summary>
        /// Lays out and wires all controls, leaves every service action disabled and the first row
        /// reading "Connecting ...", then schedules the connection check on a one-shot timer so
        /// Load returns before any service call is made.
        /// </summary>
        private void BranonorMusic_Load(System.Object sender, System.EventArgs e)
        {
            // Collapse the tray
            this.Capture = true;

            // While this form holds capture, GetCapture is read to obtain the handle for
            // SHFullScreen; capture is released right after so the form does not go on receiving
            // all mouse input.
            hwnd = ZenviNexService.GetCapture();

            this.Capture = false;

            // One flag per call: the taskbar first, then the Start icon, then the input-panel
            // button.
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);
            
            // Repeats the designer settings, drops any menu bar and pins the form at the origin
            // after the tray has been hidden.
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ControlBox = false;
            this.Menu = null;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Location = new Point(0, 0);

            // The outer try exists for its finally: the volume timer is enabled even when building
            // the controls fails.
            try
            {
                try
                {

                    #region "Images"

                    //Image Title
                    pbTitle.Image = imgRecent;

                    #endregion

                    #region "ImageButton"

                    //Button- Volume
                    imgSpeaker.Type = ImageButton.ButtonType.Button;
                    // The speaker button opens the volume panel; like the other service buttons it
                    // stays disabled until the connection check succeeds.
                    imgSpeaker.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_0.jpg"));
                    imgSpeaker.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_1.jpg"));
                    imgSpeaker.Location = new System.Drawing.Point(43, 9);
                    imgSpeaker.Size = new System.Drawing.Size(28, 26);
                    imgSpeaker.BackColor = this.BackColor;
                    this.Controls.Add(imgSpeaker);
                    imgSpeaker.Click += new EventHandler(imgSpeaker_Click);

                    #endregion

                    #region "Image Button"

                    // Menu column at x 4, one button every 30 pixels from y 53 to y 233, each 64
                    // by 22; the helper returns its argument so Click is wired in the same
                    // statement.
                    LoadImagePressDownButton(m_imgAlbums, "Albums_0.jpg", "Albums_1.jpg", "Albums_2.jpg", "Albums_3.jpg", 4, 53, 64, 22).Click += new EventHandler(imgAlbums_Click);
                    LoadImagePressDownButton(m_imgArtists, "Artists_0.jpg", "Artists_1.jpg", "Artists_2.jpg", "Artists_3.jpg", 4, 83, 64, 22).Click += new EventHandler(imgArtists_Click);
                    LoadImagePressDownButton(m_imgPlaylists, "Playlists_0.jpg", "Playlists_1.jpg", "Playlists_2.jpg", "Playlists_3.jpg", 4, 113, 64, 22).Click += new EventHandler(imgPlayLists_Click);
                    LoadImagePressDownButton(m_imgSongs, "Songs_0.jpg", "Songs_1.jpg", "Songs_2.jpg", "Songs_3.jpg", 4, 143, 64, 22).Click += new EventHandler(imgSongs_Click);
                    LoadImagePressDownButton(m_imgGenres, "Genres_0.jpg", "Genres_1.jpg", "Genres_2.jpg", "Genres_3.jpg", 4, 173, 64, 22).Click += new EventHandler(imgGenre_Click);
                    LoadImagePressDownButton(m_imgSearch, "Search_0.jpg", "Search_1.jpg", "Search_2.jpg", "Search_3.jpg", 4, 203, 64, 22).Click += new EventHandler(imgSearch_Click);
                    LoadImagePressDownButton(m_imgShuffle, "Shuffle_0.jpg", "Shuffle_1.jpg", "Shuffle_2.jpg", "Shuffle_3.jpg", 4, 233, 64, 22).Click += new EventHandler(imgShuffle_Click);
                    // Power sits at the top left beside the speaker; scroll-up, scroll-down and
                    // Back share the bottom row at y 284 to 286, to the right of the page counter.
                    LoadImageButton(m_imgPower, "Power_0.jpg", "Power_1.jpg", 9, 8, 30, 28).Click += new EventHandler(imgPower_Click);
                    LoadImageButton(m_imgScrollup, "Top_0.jpg", "Top_1.jpg", 92, 284, 28, 28).Click += new EventHandler(imgScrollUp_Click);
                    LoadImageButton(m_imgScrolldown, "Down_0.jpg", "Down_1.jpg", 131, 284, 28, 28).Click += new EventHandler(imgScrollDown_Click);
                    LoadImageButton(m_imgBack, "Back_0.jpg", "Back_1.jpg", 178, 286, 57, 28).Click += new EventHandler(imgBack_Click);

                    // These three go on panelVolume rather than on the form, so they can only be
                    // reached while the panel is shown.
                    LoadImageButtonToPanel(m_imgVolumeDown, "VolumeDown_0.jpg", "VolumeDown_1.jpg", 6, 2, 30, 20).Click += new EventHandler(imgVolumeDown_Click);
                    LoadImageButtonToPanel(m_imgVolumeUp, "VolumeUp_0.jpg", "VolumeUp_1.jpg", 203, 2, 30, 20).Click += new EventHandler(imgVolumeUp_Click);
                    LoadImageButtonToPanel(m_imgHome, "Home_0.jpg", "Home_1.jpg", 103, 2, 31, 20).Click += new EventHandler(imgHome_Click);
                    // Use to Make Button Indicate the state of the server connect to PDA

                    m_imgPower.Enabled = false;
                    // Everything that needs the service is disabled until LoadAlbumFirstTime
                    // confirms the connection; Back is not disabled here, so it works while
                    // connecting and offline.
                    imgSpeaker.Enabled = false;
                    m_imgAlbums.Enabled = false;
                    m_imgArtists.Enabled = false;
                    m_imgPlaylists.Enabled = false;
                    m_imgSongs.Enabled = false;
                    m_imgGenres.Enabled = false;
                    m_imgSearch.Enabled = false;
                    
                    m_imgScrolldown.Enabled = false;
                    m_imgScrollup.Enabled = false;

                    m_imgShuffle.Enabled = false;
                    #endregion

                    // The counter uses the same image for both states; DisplayCurrentPageNo fills
                    // in its text later.
                    m_imgNoLabel = LoadImageLabelButton(m_imgNoLabel, "No_Label.jpg", "No_Label.jpg", 4, 284, 87, 25);
                    m_imgNoLabel.Text = "";

                    m_imgNoLabel.ForeColor = Color.LightYellow;
                    m_imgNoLabel.Refresh();
                    m_imgNoLabel.Enabled = false;

                    // The first row is 157 wide, one more than the others, and shows status text
                    // until the list loads; it gets its MaxLengthOfText only on the successful
                    // path of LoadAlbumFirstTime.
                    m_imgLabel1 = LoadImageLabelButton(m_imgLabel1, "Label_0.jpg", "Label_1.jpg", 82, 65, 157, 23);
                    m_imgLabel1.Click += new EventHandler(Item_Click);                 
                    
                    m_imgLabel1.Text = "Connecting " + ZenviNex.Classes.clsMessage.msg_strServerRoom.Trim() + "...";
                    m_imgLabel1.ForeColor = Color.LightYellow;

                    m_imgLabel2 = LoadImageLabelButton(m_imgLabel2, "Label_0.jpg", "Label_1.jpg", 82, 90, 156, 23);
                    m_imgLabel2.Click += new EventHandler(Item_Click);
                    // Rows 2 to 7 follow at 25-pixel steps down to y 215, each with
                    // MaxLengthOfText 22.
                    m_imgLabel2.MaxLengthOfText = 22;

                    m_imgLabel3 = LoadImageLabelButton(m_imgLabel3, "Label_0.jpg", "Label_1.jpg", 82, 115, 156, 23);
                    m_imgLabel3.Click += new EventHandler(Item_Click);
                    m_imgLabel3.MaxLengthOfText = 22;

                    m_imgLabel4 = LoadImageLabelButton(m_imgLabel4, "Label_0.jpg", "Label_1.jpg", 82, 140, 156, 23);
                    m_imgLabel4.Click += new EventHandler(Item_Click);
                    m_imgLabel4.MaxLengthOfText = 22;

                    m_imgLabel5 = LoadImageLabelButton(m_imgLabel5, "Label_0.jpg", "Label_1.jpg", 82, 165, 156, 23);
                    m_imgLabel5.Click += new EventHandler(Item_Click);
                    m_imgLabel5.MaxLengthOfText = 22;

                    m_imgLabel6 = LoadImageLabelButton(m_imgLabel6, "Label_0.jpg", "Label_1.jpg", 82, 190, 156, 23);
                    m_imgLabel6.Click += new EventHandler(Item_Click);
                    m_imgLabel6.MaxLengthOfText = 22;

                    m_imgLabel7 = LoadImageLabelButton(m_imgLabel7, "Label_0.jpg", "Label_1.jpg", 82, 215, 156, 23);
                    m_imgLabel7.Click += new EventHandler(Item_Click);
                    m_imgLabel7.MaxLengthOfText = 22;

                    // Rows 2 to 7 stay hidden until a list fills them; OnKeyDown and Item_Click
                    // test Visible to tell which rows are in use.
                    m_imgLabel2.Visible = false;
                    m_imgLabel3.Visible = false;
                    m_imgLabel4.Visible = false;
                    m_imgLabel5.Visible = false;
                    m_imgLabel6.Visible = false;
                    m_imgLabel7.Visible = false;

                    // Zero-based slot of each row; in the playlist case Item_Click adds it to
                    // _iStartingSongIndex, so slot 2 on the page starting at 14 gives item 16.
                    m_imgLabel1.Index = 0;
                    m_imgLabel2.Index = 1;
                    m_imgLabel3.Index = 2;
                    m_imgLabel4.Index = 3;
                    m_imgLabel5.Index = 4;
                    m_imgLabel6.Index = 5;
                    m_imgLabel7.Index = 6;

                    // Seven rows, so every page holds at most seven items and the paging code
                    // steps by 7.
                    ImageLabels = new ImageLabelButton[7];
                    ImageLabels[0] = m_imgLabel1;
                    ImageLabels[1] = m_imgLabel2;
                    ImageLabels[2] = m_imgLabel3;
                    ImageLabels[3] = m_imgLabel4;
                    ImageLabels[4] = m_imgLabel5;
                    ImageLabels[5] = m_imgLabel6;
                    ImageLabels[6] = m_imgLabel7;

                }
                catch { }
            }
            finally
            {
                // The first tick arrives 2000 ms later; with the panel still hidden and no Home
                // request, it only switches the timer off again.
                tmrVolumeStrip.Enabled = true;
            }
            try
            {
                #region "Create Verify thread objects"

                // The check is moved out of Load; the callback runs on a thread-pool thread, so
                // all it does is forward the work to the UI thread.
                objLoadAlbumThreadCallBack = new TimerCallback(CallLoadAlbum);
                //Start after 500 milli seconds and no repeat
                objLoadAlbumTimerThread = new System.Threading.Timer(objLoadAlbumThreadCallBack, null, 500, Timeout.Infinite);

                #endregion

            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; Invoke blocks it until LoadAlbumFirstTime has run on the
        /// form's UI thread, where controls may be touched. The method is wrapped as an
        /// EventHandler to match its signature.
        /// </summary>
        private void CallLoadAlbum(object state)
        {
            base.Invoke(new EventHandler(LoadAlbumFirstTime));
        }

        /// <summary>
        /// Checks the service and, when it answers, loads the now-playing list and enables the
        /// controls. Both failure paths, a false ConnectionCheck or an exception, leave the proxy
        /// null, the shared status false and the first row disabled with a message; the second
        /// block then does nothing, because it runs only when the status is true.
        /// </summary>
        private void LoadAlbumFirstTime(System.Object sender, System.EventArgs e)
        {
            try
            {
                //Service Check
                m_strWebService = "http://" + ZenviNex.Classes.clsMessage.msg_strServerIpAddress.Trim()
                    + ":" + ZenviNex.Classes.clsMessage.msg_strServerPort.Trim() + "/"
                    + ZenviNex.Classes.clsMessage.msg_strServerService.Trim();

                BranonorWebService = new BranonorServiceService(m_strWebService);
                // Set before ConnectionCheck, the first call made through this proxy, so that call
                // is bounded by this limit and not by the proxy default.
                BranonorWebService.Timeout = 3000;
                if (BranonorWebService.ConnectionCheck() == true)
                {
                    clsMessage.msg_boolConnectionStatus = true;
                }
                else
                {
                    try
                    {
                        // Abort has its own try so a failure there still lets the status and the
                        // row message be set below.
                        BranonorWebService.Abort();
                    }
                    catch { }
                    clsMessage.msg_boolConnectionStatus = false;
                    this.ImageLabels[0].Enabled = false;
                    this.ImageLabels[0].Text = "No Connection Established";
                    this.ImageLabels[0].Refresh();
                    BranonorWebService = null;
                }
            }
            catch 
            {
                // Same outcome as a false check; any exception above ends here, including a null
                // setting reaching Trim.
                clsMessage.msg_boolConnectionStatus = false;
                this.ImageLabels[0].Enabled = false;
                this.ImageLabels[0].Text = "No Connection Established";
                this.ImageLabels[0].Refresh();
                BranonorWebService = null;
            }
            try
            {
                // Runs only when the check above succeeded; this is the shared flag that the other
                // handlers also read.
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    _iStartingSongIndex = 0;
                    // A failure of the count call is swallowed, so m_iNoOfParentItems keeps
                    // whatever value clearMusicInfo left in it.
                    objPlayList.clearMusicInfo();
                    try
                    {
                        objPlayList.GetNoOfSongsInNowPlaying();
                    }
                    catch
                    {
                    }

                    // With items, the counter is written first and the rows are then filled from
                    // index 0; with none, only the first row shows a message.
                    if (objPlayList.m_iNoOfParentItems > 0)
                    {
                        DisplayCurrentPageNo();
                        objPlayList.GetNowPlayingMetaData(this.ImageLabels, _iStartingSongIndex);
                    }
                    else
                    {
                        this.ImageLabels[0].Enabled = false;
                        this.ImageLabels[0].Text = "No Media Items Present";
                        this.ImageLabels[0].Refresh();
                    }
                    // The first row gets the same 22-character limit as the others once it stops
                    // showing connection text.
                    this.ImageLabels[0].MaxLengthOfText = 22;
                    // Menu, scroll, shuffle, power and speaker become usable only on this
                    // successful path; offline they stay disabled for the life of the form.
                    m_imgAlbums.Enabled = true;
                    m_imgArtists.Enabled = true;
                    m_imgPlaylists.Enabled = true;
                    m_imgSongs.Enabled = true;
                    m_imgGenres.Enabled = true;
                    m_imgSearch.Enabled = true;

                    m_imgScrolldown.Enabled = true;
                    m_imgScrollup.Enabled = true;
                    
                    m_imgShuffle.Enabled = true;
                    m_imgPower.Enabled = true;
                    imgSpeaker.Enabled = true;

                    // Rows stay disabled for the now-playing list; Item_Click has no Recent case
                    // either, so choosing a row there opens nothing.
                    LastSelectedSource = SongSources.Recent;
                    DisableLabels();
                    // Shuffle's State mirrors the server setting, 1 for on and 0 for off;
                    // imgShuffle_Click flips it.
                    if (objPlayList.GetShuffleStatus())
                    {
                        m_imgShuffle.State = 1;
                    }
                    else
                    {
                        m_imgShuffle.State = 0;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #endregion

        #region "Key Down - Search"

        /// <summary>
        /// Arrow-key navigation: m_BoolRight decides whether Up and Down move the Pressed highlight
        /// through the menu column or through the item rows, Left and Right switch between the two,
        /// and Enter runs the highlighted control by calling its click handler directly. Each key's
        /// branch has its own try, so a failure cancels only that key's move.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Placeholder handler arguments; none of the handlers called from here reads sender
            // except Item_Click, which is given the row itself.
            object sender = new object();
            EventArgs eArgs = new EventArgs();

            // Takes focus back so that later key presses reach OnKeyDown.
            if (!this.Focused)
            {
                this.Focus();
            }

            switch (e.KeyCode)
            {
                case Keys.Up:
                    //To Move Up in Entire Screen
                    try
                    {
                        // Up in the menu column walks Albums, Power, Back, scroll-down, scroll-up,
                        // Shuffle, Search, Genres, Songs, Playlists, Artists and round to Albums;
                        // with nothing highlighted it starts on Albums. Home and the volume
                        // buttons are outside this cycle.
                        if (m_BoolRight == false)
                        {
                            if (m_imgAlbums.Pressed == true)
                            {
                                m_imgAlbums.Pressed = false;
                                m_imgPower.Pressed = true;
                            }
                            else if (m_imgArtists.Pressed == true)
                            {
                                m_imgArtists.Pressed = false;
                                m_imgAlbums.Pressed = true;
                            }
                            else if (m_imgPlaylists.Pressed == true)
                            {
                                m_imgPlaylists.Pressed = false;
                                m_imgArtists.Pressed = true;
                            }
                            else if (m_imgSongs.Pressed == true)
                            {
                                m_imgSongs.Pressed = false;
                                m_imgPlaylists.Pressed = true;
                            }
                            else if (m_imgGenres.Pressed == true)
                            {
                                m_imgGenres.Pressed = false;
                                m_imgSongs.Pressed = true;
                            }
                            else if (m_imgSearch.Pressed == true)
                            {
                                m_imgSearch.Pressed = false;
                                m_imgGenres.Pressed = true;
                            }
                            else if (m_imgShuffle.Pressed == true)
                            {
                                m_imgShuffle.Pressed = false;
                                m_imgSearch.Pressed = true;
                            }
                            else if (m_imgScrollup.Pressed == true)
                            {
                                m_imgScrollup.Pressed = false;
                                m_imgShuffle.Pressed = true;
                            }
                            else if (m_imgScrolldown.Pressed == true)
                            {
                                m_imgScrolldown.Pressed = false;
                                m_imgScrollup.Pressed = true;
                            }
                            else if (m_imgBack.Pressed == true)
                            {
                                m_imgBack.Pressed = false;
                                m_imgScrolldown.Pressed = true;
                            }
                            else if (m_imgPower.Pressed == true)
                            {
                                m_imgPower.Pressed = false;
                                m_imgBack.Pressed = true;
                            }
                            else
                            {
                                m_imgAlbums.Pressed = true;
                            }
                        }
                        else if (m_imgLabel1.Pressed == true)
                        {
                            // Up from the first row pages back instead of moving, and the
                            // highlight stays on the first row; from the first page it wraps to
                            // the last one.
                            imgScrollUp_Click(sender, e);
                        }
                        else if (m_imgLabel2.Pressed == true)
                        {
                            m_imgLabel2.Pressed = false;
                            m_imgLabel1.Pressed = true;
                        }
                        else if (m_imgLabel3.Pressed == true)
                        {
                            m_imgLabel3.Pressed = false;
                            m_imgLabel2.Pressed = true;
                        }
                        else if (m_imgLabel4.Pressed == true)
                        {
                            m_imgLabel4.Pressed = false;
                            m_imgLabel3.Pressed = true;
                        }
                        else if (m_imgLabel5.Pressed == true)
                        {
                            m_imgLabel5.Pressed = false;
                            m_imgLabel4.Pressed = true;
                        }
                        else if (m_imgLabel6.Pressed == true)
                        {
                            m_imgLabel6.Pressed = false;
                            m_imgLabel5.Pressed = true;
                        }
                        else if (m_imgLabel7.Pressed == true)
                        {
                            m_imgLabel7.Pressed = false;
                            m_imgLabel6.Pressed = true;
                        }
                        else if (m_imgLabel1.Visible == true)
                        {
                            // No row highlighted: start on the first row if it is visible.
                            m_imgLabel1.Pressed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    break;

                case Keys.Down:
                    //To Move Down in Entire Screen
                    //To Move Down
                    try
                    {
                        // Down walks the same menu cycle in the reverse order of Up, wrapping from
                        // Power to Albums.
                        if (m_BoolRight == false)
                        {
                            if (m_imgAlbums.Pressed == true)
                            {
                                m_imgAlbums.Pressed = false;
                                m_imgArtists.Pressed = true;
                            }
                            else if (m_imgArtists.Pressed == true)
                            {
                                m_imgArtists.Pressed = false;
                                m_imgPlaylists.Pressed = true;
                            }
                            else if (m_imgPlaylists.Pressed == true)
                            {
                                m_imgPlaylists.Pressed = false;
                                m_imgSongs.Pressed = true;
                            }
                            else if (m_imgSongs.Pressed == true)
                            {
                                m_imgSongs.Pressed = false;
                                m_imgGenres.Pressed = true;
                            }
                            else if (m_imgGenres.Pressed == true)
                            {
                                m_imgGenres.Pressed = false;
                                m_imgSearch.Pressed = true;
                            }
                            else if (m_imgSearch.Pressed == true)
                            {
                                m_imgSearch.Pressed = false;
                                m_imgShuffle.Pressed = true;
                            }
                            else if (m_imgShuffle.Pressed == true)
                            {
                                m_imgShuffle.Pressed = false;
                                m_imgScrollup.Pressed = true;
                            }
                            else if (m_imgScrollup.Pressed == true)
                            {
                                m_imgScrollup.Pressed = false;
                                m_imgScrolldown.Pressed = true;
                            }
                            else if (m_imgScrolldown.Pressed == true)
                            {
                                m_imgScrolldown.Pressed = false;
                                m_imgBack.Pressed = true;
                            }
                            else if (m_imgBack.Pressed == true)
                            {
                                m_imgBack.Pressed = false;
                                m_imgPower.Pressed = true;
                            }
                            else if (m_imgPower.Pressed == true)
                            {
                                m_imgPower.Pressed = false;
                                m_imgAlbums.Pressed = true;
                            }
                            else
                            {
                                m_imgAlbums.Pressed = true;
                            }
                        }
                        else
                        {
                            // In the rows, Down moves to the next row when it is visible;
                            // otherwise it pages forward and lands on the first row. For example,
                            // with 23 items the last page starts at 21 and shows rows 1 and 2;
                            // Down from row 2 wraps the start to 0 and highlights row 1.
                            if (m_imgLabel1.Pressed == true)
                            {
                                m_imgLabel1.Pressed = false;
                                if (m_imgLabel2.Visible == true)
                                {
                                    m_imgLabel2.Pressed = true;
                                }
                                else
                                {
                                    this.imgScrollDown_Click(sender, e);
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else if (m_imgLabel2.Pressed == true)
                            {
                                m_imgLabel2.Pressed = false;
                                if (m_imgLabel3.Visible == true)
                                {
                                    m_imgLabel3.Pressed = true;
                                }
                                else
                                {
                                    this.imgScrollDown_Click(sender, e);
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else if (m_imgLabel3.Pressed == true)
                            {
                                m_imgLabel3.Pressed = false;
                                if (m_imgLabel4.Visible == true)
                                {
                                    m_imgLabel4.Pressed = true;
                                }
                                else
                                {
                                    this.imgScrollDown_Click(sender, e);
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else if (m_imgLabel4.Pressed == true)
                            {
                                m_imgLabel4.Pressed = false;
                                if (m_imgLabel5.Visible == true)
                                {
                                    m_imgLabel5.Pressed = true;
                                }
                                else
                                {
                                    this.imgScrollDown_Click(sender, e);
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else if (m_imgLabel5.Pressed == true)
                            {
                                m_imgLabel5.Pressed = false;
                                if (m_imgLabel6.Visible == true)
                                {
                                    m_imgLabel6.Pressed = true;
                                }
                                else
                                {
                                    this.imgScrollDown_Click(sender, e);
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else if (m_imgLabel6.Pressed == true)
                            {
                                m_imgLabel6.Pressed = false;
                                if (m_imgLabel7.Visible == true)
                                {
                                    m_imgLabel7.Pressed = true;
                                }
                                else
                                {
                                    this.imgScrollDown_Click(sender, e);
                                    m_imgLabel1.Pressed = true;
                                }
                            }
                            else if (m_imgLabel7.Pressed == true)
                            {
                                m_imgLabel7.Pressed = false;
                                // Row 7 is the last slot, so Down from it always pages forward.
                                this.imgScrollDown_Click(sender, e);
                                m_imgLabel1.Pressed = true;
                            }
                            else if (m_imgLabel1.Visible == true)
                            {
                                m_imgLabel1.Pressed = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    break;

                //To Move Left
                case Keys.Left:
                    //To Move Left in Entire Screen
                    try
                    {
                        // Left clears the highlight on any row and on the list menu buttons, then
                        // puts it on Albums and returns arrow control to the menu column.
                        if (m_imgLabel1.Pressed == true)
                        {
                            m_imgLabel1.Pressed = false;
                        }
                        else if (m_imgLabel2.Pressed == true)
                        {
                            m_imgLabel2.Pressed = false;
                        }
                        else if (m_imgLabel3.Pressed == true)
                        {
                            m_imgLabel3.Pressed = false;
                        }
                        else if (m_imgLabel4.Pressed == true)
                        {
                            m_imgLabel4.Pressed = false;
                        }
                        else if (m_imgLabel5.Pressed == true)
                        {
                            m_imgLabel5.Pressed = false;
                        }
                        else if (m_imgLabel6.Pressed == true)
                        {
                            m_imgLabel6.Pressed = false;
                        }
                        else if (m_imgLabel7.Pressed == true)
                        {
                            m_imgLabel7.Pressed = false;
                        }

                        if (m_imgArtists.Pressed == true)
                        {
                            m_imgArtists.Pressed = false;
                        }
                        else if (m_imgPlaylists.Pressed == true)
                        {
                            m_imgPlaylists.Pressed = false;
                        }
                        else if (m_imgSongs.Pressed  == true)
                        {
                            m_imgSongs.Pressed = false;
                        }
                        else if (m_imgGenres.Pressed == true)
                        {
                            m_imgGenres.Pressed = false;
                        }
                        else if (m_imgShuffle.Pressed == true)
                        {
                            m_imgShuffle.Pressed = false;
                        }
                        else if (m_imgSearch.Pressed == true)
                        {
                            m_imgSearch.Pressed = false;
                        }

                        m_imgAlbums.Pressed = true;
                        m_BoolRight = false;
                    }
                    catch (Exception ex)
                    {
                    }
                    break;

                case Keys.Right:
                    //To Move Right
                    try
                    {
                        // Right enters the rows only when the first row is visible; otherwise the
                        // key does nothing.
                        if (m_imgLabel1.Visible == true)
                        {
                            m_imgLabel1.Pressed = true;
                            m_BoolRight = true;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
                //
                //To go to next menu
                case Keys.Enter:
                    //To enter in selected Link
                    try
                    {
                        // Enter runs the highlighted menu button's click handler; if none is
                        // highlighted, nothing happens.
                        if (m_BoolRight == false)
                        {
                            if (m_imgAlbums.Pressed == true)
                            {
                                imgAlbums_Click(sender, eArgs);
                            }
                            else if (m_imgArtists.Pressed == true)
                            {
                                imgArtists_Click(sender, eArgs);
                            }
                            else if (m_imgPlaylists.Pressed == true)
                            {
                                imgPlayLists_Click(sender, eArgs);
                            }
                            else if (m_imgSongs.Pressed  == true)
                            {
                                imgSongs_Click(sender, eArgs);
                            }
                            else if (m_imgShuffle.Pressed == true)
                            {
                                imgShuffle_Click(sender, eArgs);
                            }
                            else if (m_imgGenres.Pressed == true)
                            {
                                imgGenre_Click(sender, eArgs);
                            }
                            else if (m_imgSearch.Pressed == true)
                            {
                                imgSearch_Click(sender, eArgs);
                            }
                            else if (m_imgBack.Pressed == true)
                            {
                                imgBack_Click(sender, eArgs);
                            }
                            else if (m_imgPower.Pressed == true)
                            {
                                imgPower_Click(sender, eArgs);
                            }
                            else if (m_imgScrolldown.Pressed == true)
                            {
                                imgScrollDown_Click(sender, eArgs);
                            }
                            else if (m_imgScrollup.Pressed == true)
                            {
                                imgScrollUp_Click(sender, eArgs);
                            }
                        }
                        else
                        {
                            try
                            {
                                // Item_Click casts sender to ImageLabelButton, so the highlighted
                                // row itself is passed as sender.
                                if (m_imgLabel1.Pressed == true)
                                {
                                    Item_Click(m_imgLabel1, eArgs);
                                }
                                else if (m_imgLabel2.Pressed == true)
                                {
                                    Item_Click(m_imgLabel2, eArgs);
                                }
                                else if (m_imgLabel3.Pressed == true)
                                {
                                    Item_Click(m_imgLabel3, eArgs);
                                }
                                else if (m_imgLabel4.Pressed == true)
                                {
                                    Item_Click(m_imgLabel4, eArgs);
                                }
                                else if (m_imgLabel5.Pressed == true)
                                {
                                    Item_Click(m_imgLabel5, eArgs);
                                }
                                else if (m_imgLabel6.Pressed == true)
                                {
                                    Item_Click(m_imgLabel6, eArgs);
                                }
                                else if (m_imgLabel7.Pressed == true)
                                {
                                    Item_Click(m_imgLabel7, eArgs);
                                }
                                else if (m_imgLabel8.Pressed == true)
                                {
                                    Item_Click(m_imgLabel8, eArgs);
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
            }

            // Passed on so the base class still raises KeyDown for any subscribers.
            base.OnKeyDown(e);
        }

        #endregion "Key Down - Search"

        #region "Functions used in GUI Handling"

        /// <summary>
        /// Used for the now-playing list, whose rows are shown but disabled.
        /// </summary>
        private void DisableLabels()
        {
            for (int i = 0; i < ImageLabels.Length; i++)
            {
                ImageLabels[i].Enabled = false;
            }
        }

        /// <summary>
        /// Rows hidden this way are skipped by the Down and Right keys and ignored by Item_Click,
        /// which all test Visible.
        /// </summary>
        private void HideLabels()
        {
            for (int i = 0; i < ImageLabels.Length; i++)
            {
                ImageLabels[i].Visible = false;
            }
        }

        #endregion

        #region "Volume Control Click Events"

        #region "Volume Down"

        /// <summary>
        /// Starts the volume-down request with the asynchronous Begin call and no callback, so the
        /// handler does not wait for the result. The volume timer is stopped during the call and
        /// enabled again in finally, which restarts its two-second countdown and keeps the panel
        /// open while the user keeps pressing.
        /// </summary>
        private void imgVolumeDown_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    this.BranonorWebService.BeginVolumeDown(null, null);
                }
                else
                {
                    // Offline, a message box appears instead; BranonorWebService is null in that
                    // state.
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tmrVolumeStrip.Enabled = true;
            }
        }
        #endregion

        #region "Volume Up"

        /// <summary>
        /// Same steps as imgVolumeDown_Click, using BeginVolumeup; the same timer restart keeps the
        /// panel open.
        /// </summary>
        private void imgVolumeUp_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    this.BranonorWebService.BeginVolumeup(null, null);
                }
                else
                {
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tmrVolumeStrip.Enabled = true;
            }
        }
        #endregion

        #region "Home"

        /// <summary>
        /// Starts the Windows-key request asynchronously and only flags the return home;
        /// tmrVolumeStrip_Tick acts on the flag two seconds later by closing the other registered
        /// forms and then this one.
        /// </summary>
        private void imgHome_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    this.BranonorWebService.BeginWindowsKey(null, null);
                    // Set only when the request was started; offline, or if the Begin call throws,
                    // nothing is flagged.
                    m_BoolGoHomePage = true;
                }
                else
                {
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tmrVolumeStrip.Enabled = true;
            }
        }

        #endregion
        #endregion

        #region "Functions used to Create Buttons on the screen"

        /// <summary>
        /// Loads the up and down images from the "ZenviNex.Images.Music." resources and adds the
        /// button to the form. A name with no embedded resource makes the Bitmap constructor throw,
        /// which the caller's catch swallows. Returns its argument for chaining.
        /// </summary>
        private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// Same as LoadImageButton, but reads "ZenviNex.Images.MainScreen." resources. It places
        /// the button on panelVolume in front of the strip picture that fills the panel.
        /// </summary>
        private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            panelVolume.Controls.Add(ImgButtonName);
            ImgButtonName.BringToFront();
            return ImgButtonName;
        }

        /// <summary>
        /// Three-image variant for ImageThreeStateButton: up, down and press pictures from the
        /// Music resources, placed on the form and returned for chaining.
        /// </summary>
        private ImageThreeStateButton LoadImagePressButton(ImageThreeStateButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, string StrFileButtPress, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageThreeStateButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtDown));
            ImgButtonName.ImageButtonPress = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtPress));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// Four-image variant used for the menu column: it adds a press-down picture to the three,
        /// all read from "ZenviNex.Images.Music." resources, and returns the button so Click can be
        /// chained.
        /// </summary>
        private ImageFourStateButton LoadImagePressDownButton(ImageFourStateButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, string StrFileButtPress, string StrFileButtPressDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageFourStateButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtDown));
            ImgButtonName.ImageButtonPress = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtPress));
            ImgButtonName.ImageButtonPressDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtPressDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// Variant for the item rows and the page counter: two pictures from the Music resources,
        /// added to the form and returned so the caller can store it.
        /// </summary>
        private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageLabelButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Music." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }
        #endregion

        #region "Menu Options"

        #region "Power"

        /// <summary>
        /// Opens the log-off form on top; nothing here closes this form, so it stays open
        /// underneath.
        /// </summary>
        private void imgPower_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                BranonorLogOff objBranonorLogOff = new BranonorLogOff();
                objBranonorLogOff.BringToFront();
                objBranonorLogOff.Visible = true;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        #endregion

        #region "Albums"

        /// <summary>
        /// Switches the list to albums. Three steps come before the load: the previous menu
        /// selection's State is cleared and Albums gets State 1, the keyboard highlight moves to
        /// Albums, and any row highlight is dropped. Each chain clears at most one button, which is
        /// enough as long as only one button holds the flag.
        /// </summary>
        private void imgAlbums_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            #region "Change the state of the buttons based on the menu"

            if (m_imgArtists.State == 1)
            {
                m_imgArtists.State = 0;
            }
            else if (m_imgPlaylists.State == 1)
            {
                m_imgPlaylists.State = 0;
            }
            else if (m_imgSongs.State == 1)
            {
                m_imgSongs.State = 0;
            }
            else if (m_imgGenres.State == 1)
            {
                m_imgGenres.State = 0;
            }
            else if (m_imgSearch.State == 1)
            {
                m_imgSearch.State = 0;
            }
            m_imgAlbums.State = 1;
            #endregion

            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgArtists.Pressed == true)
            {
                m_imgArtists.Pressed = false;
            }
            else if (m_imgPlaylists.Pressed == true)
            {
                m_imgPlaylists.Pressed = false;
            }
            else if (m_imgSongs.Pressed == true)
            {
                m_imgSongs.Pressed = false;
            }
            else if (m_imgGenres.Pressed == true)
            {
                m_imgGenres.Pressed = false;
            }
            else if (m_imgSearch.Pressed == true)
            {
                m_imgSearch.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            // Set after the clearing, so a mouse click also leaves the keyboard highlight on
            // Albums.
            m_imgAlbums.Pressed = true;
            #endregion

            #region "Change the state of the Song Labels"

            if (m_imgLabel1.Pressed == true)
            {
                m_imgLabel1.Pressed = false;
            }
            else if (m_imgLabel2.Pressed == true)
            {
                m_imgLabel2.Pressed = false;
            }
            else if (m_imgLabel3.Pressed == true)
            {
                m_imgLabel3.Pressed = false;
            }
            else if (m_imgLabel4.Pressed == true)
            {
                m_imgLabel4.Pressed = false;
            }
            else if (m_imgLabel5.Pressed == true)
            {
                m_imgLabel5.Pressed = false;
            }
            else if (m_imgLabel6.Pressed == true)
            {
                m_imgLabel6.Pressed = false;
            }
            else if (m_imgLabel7.Pressed == true)
            {
                m_imgLabel7.Pressed = false;
            }
            #endregion

            try
            {
                // The title and _strParentItem change even offline; the list itself is reloaded
                // only when connected.
                _strParentItem = "Album";
                pbTitle.Image = imgAlbum;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    // Order matters: the start is reset so the first page is fetched, and the
                    // count is fetched before DisplayCurrentPageNo so the counter shows the new
                    // total. LastSelectedSource is set last, so if a step fails the scroll
                    // handlers keep paging the old source.
                    _iStartingSongIndex = 0;
                    objPlayList.clearMusicInfo();
                    objPlayList.GetNoOfAlbum();
                    DisplayCurrentPageNo();
                    objPlayList.addAlbums(ImageLabels, _iStartingSongIndex);
                    LastSelectedSource = SongSources.Album;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // Cleared in finally so arrow control returns to the menu column even when loading
                // fails.
                m_BoolRight = false;
            }
        }

        #endregion

        #region "Artists"

        /// <summary>
        /// Same three steps and the same reload as imgAlbums_Click, for artists.
        /// </summary>
        private void imgArtists_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            #region "Change the state of the buttons based on the menu"

            if (m_imgAlbums.State == 1)
            {
                m_imgAlbums.State = 0;
            }
            else if (m_imgPlaylists.State == 1)
            {
                m_imgPlaylists.State = 0;
            }
            else if (m_imgSongs.State == 1)
            {
                m_imgSongs.State = 0;
            }
            else if (m_imgGenres.State == 1)
            {
                m_imgGenres.State = 0;
            }
            else if (m_imgSearch.State == 1)
            {
                m_imgSearch.State = 0;
            }
            m_imgArtists.State = 1;
            #endregion

            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgAlbums.Pressed == true)
            {
                m_imgAlbums.Pressed = false;
            }
            else if (m_imgPlaylists.Pressed == true)
            {
                m_imgPlaylists.Pressed = false;
            }
            else if (m_imgSongs.Pressed == true)
            {
                m_imgSongs.Pressed = false;
            }
            else if (m_imgGenres.Pressed == true)
            {
                m_imgGenres.Pressed = false;
            }
            else if (m_imgSearch.Pressed == true)
            {
                m_imgSearch.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            m_imgArtists.Pressed = true;
            #endregion

            #region "Change the state of the Song Labels"

            if (m_imgLabel1.Pressed == true)
            {
                m_imgLabel1.Pressed = false;
            }
            else if (m_imgLabel2.Pressed == true)
            {
                m_imgLabel2.Pressed = false;
            }
            else if (m_imgLabel3.Pressed == true)
            {
                m_imgLabel3.Pressed = false;
            }
            else if (m_imgLabel4.Pressed == true)
            {
                m_imgLabel4.Pressed = false;
            }
            else if (m_imgLabel5.Pressed == true)
            {
                m_imgLabel5.Pressed = false;
            }
            else if (m_imgLabel6.Pressed == true)
            {
                m_imgLabel6.Pressed = false;
            }
            else if (m_imgLabel7.Pressed == true)
            {
                m_imgLabel7.Pressed = false;
            }
            #endregion

            try
            {
                _strParentItem = "Artist";
                pbTitle.Image = imgArtist;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    _iStartingSongIndex = 0;
                    objPlayList.clearMusicInfo();
                    objPlayList.GetNoOfArtist();
                    DisplayCurrentPageNo();
                    objPlayList.addArtists(ImageLabels, _iStartingSongIndex);
                    LastSelectedSource = SongSources.Artist;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                m_BoolRight = false;
            }
        }

        #endregion

        #region "PlayLists"

        /// <summary>
        /// Same pattern as imgAlbums_Click, for playlists; for this source Item_Click passes the
        /// item's absolute position as well as its caption.
        /// </summary>
        private void imgPlayLists_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            #region "Change the state of the buttons based on the menu"

            if (m_imgAlbums.State == 1)
            {
                m_imgAlbums.State = 0;
            }
            else if (m_imgArtists.State == 1)
            {
                m_imgArtists.State = 0;
            }
            else if (m_imgSongs.State == 1)
            {
                m_imgSongs.State = 0;
            }
            else if (m_imgGenres.State == 1)
            {
                m_imgGenres.State = 0;
            }
            else if (m_imgSearch.State == 1)
            {
                m_imgSearch.State = 0;
            }
            m_imgPlaylists.State = 1;
            #endregion

            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgAlbums.Pressed == true)
            {
                m_imgAlbums.Pressed = false;
            }
            else if (m_imgArtists.Pressed == true)
            {
                m_imgArtists.Pressed = false;
            }
            else if (m_imgSongs.Pressed == true)
            {
                m_imgSongs.Pressed = false;
            }
            else if (m_imgGenres.Pressed == true)
            {
                m_imgGenres.Pressed = false;
            }
            else if (m_imgSearch.Pressed == true)
            {
                m_imgSearch.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            m_imgPlaylists.Pressed = true;
            #endregion

            #region "Change the state of the Song Labels"

            if (m_imgLabel1.Pressed == true)
            {
                m_imgLabel1.Pressed = false;
            }
            else if (m_imgLabel2.Pressed == true)
            {
                m_imgLabel2.Pressed = false;
            }
            else if (m_imgLabel3.Pressed == true)
            {
                m_imgLabel3.Pressed = false;
            }
            else if (m_imgLabel4.Pressed == true)
            {
                m_imgLabel4.Pressed = false;
            }
            else if (m_imgLabel5.Pressed == true)
            {
                m_imgLabel5.Pressed = false;
            }
            else if (m_imgLabel6.Pressed == true)
            {
                m_imgLabel6.Pressed = false;
            }
            else if (m_imgLabel7.Pressed == true)
            {
                m_imgLabel7.Pressed = false;
            }
            #endregion

            try
            {
                _strParentItem = "Playlist";
                pbTitle.Image = imgPlaylist;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    _iStartingSongIndex = 0;
                    objPlayList.clearMusicInfo();
                    objPlayList.GetNoOfPlayList();
                    DisplayCurrentPageNo();
                    objPlayList.addPlayLists(ImageLabels, _iStartingSongIndex);
                    LastSelectedSource = SongSources.PlayList;
                }
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                m_BoolRight = false;
            }
        }

        #endregion

        #region "Songs"

        /// <summary>
        /// Highlights Songs and opens the album form with every song instead of refilling the rows;
        /// LastSelectedSource is not changed, so scrolling afterwards still pages the previous
        /// list.
        /// </summary>
        private void imgSongs_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            #region "Change the state of the buttons based on the menu"

            if (m_imgAlbums.State == 1)
            {
                m_imgAlbums.State = 0;
            }
            else if (m_imgArtists.State == 1)
            {
                m_imgArtists.State = 0;
            }
            else if (m_imgPlaylists.State == 1)
            {
                m_imgPlaylists.State = 0;
            }
            else if (m_imgGenres.State == 1)
            {
                m_imgGenres.State = 0;
            }
            else if (m_imgSearch.State == 1)
            {
                m_imgSearch.State = 0;
            }
            m_imgSongs.State = 1;
            #endregion

            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgAlbums.Pressed == true)
            {
                m_imgAlbums.Pressed = false;
            }
            else if (m_imgArtists.Pressed == true)
            {
                m_imgArtists.Pressed = false;
            }
            else if (m_imgPlaylists.Pressed == true)
            {
                m_imgPlaylists.Pressed = false;
            }
            else if (m_imgGenres.Pressed == true)
            {
                m_imgGenres.Pressed = false;
            }
            else if (m_imgSearch.Pressed == true)
            {
                m_imgSearch.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            m_imgSongs.Pressed = true;
            m_BoolRight = false;
            #endregion

            #region "Change the state of the Song Labels"

            if (m_imgLabel1.Pressed == true)
            {
                m_imgLabel1.Pressed = false;
            }
            else if (m_imgLabel2.Pressed == true)
            {
                m_imgLabel2.Pressed = false;
            }
            else if (m_imgLabel3.Pressed == true)
            {
                m_imgLabel3.Pressed = false;
            }
            else if (m_imgLabel4.Pressed == true)
            {
                m_imgLabel4.Pressed = false;
            }
            else if (m_imgLabel5.Pressed == true)
            {
                m_imgLabel5.Pressed = false;
            }
            else if (m_imgLabel6.Pressed == true)
            {
                m_imgLabel6.Pressed = false;
            }
            else if (m_imgLabel7.Pressed == true)
            {
                m_imgLabel7.Pressed = false;
            }
            #endregion
            try
            {
                // m_ParentItems is taken from the current list's count before loading; objPlayList
                // and imgSongs go by ref, so the album form may replace this form's references.
                BranonorMusicAlbum objBranonorMusicAlbum = new BranonorMusicAlbum();
                objBranonorMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;
                objBranonorMusicAlbum.LoadAllSongs(ref objPlayList, ref imgSongs);
                objBranonorMusicAlbum.BringToFront();
                objBranonorMusicAlbum.Show();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region "Shuffle"

        /// <summary>
        /// Toggles shuffle on the server. The highlight moves to Shuffle, but no other button's
        /// State is cleared, because Shuffle's State means on or off and not the current list.
        /// </summary>
        private void imgShuffle_Click(System.Object sender, System.EventArgs e)
        {
            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgAlbums.Pressed == true)
            {
                m_imgAlbums.Pressed = false;
            }
            else if (m_imgArtists.Pressed == true)
            {
                m_imgArtists.Pressed = false;
            }
            else if (m_imgPlaylists.Pressed == true)
            {
                m_imgPlaylists.Pressed = false;
            }
            else if (m_imgSongs.Pressed == true)
            {
                m_imgSongs.Pressed = false;
            }
            else if (m_imgGenres.Pressed == true)
            {
                m_imgGenres.Pressed = false;
            }
            else if (m_imgSearch.Pressed == true)
            {
                m_imgSearch.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            m_imgShuffle.Pressed = true;
            m_BoolRight = false;
            #endregion

            try
            {
                // The server call comes first, so if SetShuffleStatus throws, the button keeps its
                // old State.
                if (m_imgShuffle.State == 1)
                {
                    objPlayList.SetShuffleStatus(false);
                    m_imgShuffle.State = 0;
                }
                else
                {
                    objPlayList.SetShuffleStatus(true);
                    m_imgShuffle.State = 1;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region "Search"

        /// <summary>
        /// Marks Search as the current menu and opens the search form; the rows and
        /// LastSelectedSource are left unchanged.
        /// </summary>
        private void imgSearch_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            #region "Change the state of the buttons based on the menu"

            if (m_imgAlbums.State == 1)
            {
                m_imgAlbums.State = 0;
            }
            else if (m_imgArtists.State == 1)
            {
                m_imgArtists.State = 0;
            }
            else if (m_imgPlaylists.State == 1)
            {
                m_imgPlaylists.State = 0;
            }
            else if (m_imgSongs.State == 1)
            {
                m_imgSongs.State = 0;
            }
            else if (m_imgGenres.State == 1)
            {
                m_imgGenres.State = 0;
            }
            m_imgSearch.State = 1;
            #endregion

            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgAlbums.Pressed == true)
            {
                m_imgAlbums.Pressed = false;
            }
            else if (m_imgArtists.Pressed == true)
            {
                m_imgArtists.Pressed = false;
            }
            else if (m_imgPlaylists.Pressed == true)
            {
                m_imgPlaylists.Pressed = false;
            }
            else if (m_imgSongs.Pressed == true)
            {
                m_imgSongs.Pressed = false;
            }
            else if (m_imgGenres.Pressed == true)
            {
                m_imgGenres.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            m_imgSearch.Pressed = true;
            m_BoolRight = false;
            #endregion

            #region "Change the state of the Song Labels"

            if (m_imgLabel1.Pressed == true)
            {
                m_imgLabel1.Pressed = false;
            }
            else if (m_imgLabel2.Pressed == true)
            {
                m_imgLabel2.Pressed = false;
            }
            else if (m_imgLabel3.Pressed == true)
            {
                m_imgLabel3.Pressed = false;
            }
            else if (m_imgLabel4.Pressed == true)
            {
                m_imgLabel4.Pressed = false;
            }
            else if (m_imgLabel5.Pressed == true)
            {
                m_imgLabel5.Pressed = false;
            }
            else if (m_imgLabel6.Pressed == true)
            {
                m_imgLabel6.Pressed = false;
            }
            else if (m_imgLabel7.Pressed == true)
            {
                m_imgLabel7.Pressed = false;
            }
            #endregion

            try
            {
                BranonorMusicSearch objBranonorMusicSearch = new BranonorMusicSearch();
                objBranonorMusicSearch.BringToFront();
                objBranonorMusicSearch.Show();
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region "Genre"
        /// <summary>
        /// Same pattern as imgAlbums_Click, for genres; here m_BoolRight is cleared along with the
        /// highlight rather than in finally.
        /// </summary>
        private void imgGenre_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            #region "Change the state of the buttons based on the menu"

            if (m_imgAlbums.State == 1)
            {
                m_imgAlbums.State = 0;
            }
            else if (m_imgArtists.State == 1)
            {
                m_imgArtists.State = 0;
            }
            else if (m_imgPlaylists.State == 1)
            {
                m_imgPlaylists.State = 0;
            }
            else if (m_imgSongs.State == 1)
            {
                m_imgSongs.State = 0;
            }
            else if (m_imgSearch.State == 1)
            {
                m_imgSearch.State = 0;
            }
            m_imgGenres.State = 1;
            #endregion

            #region "Change the Pressed state of the buttons based on the menu"

            if (m_imgAlbums.Pressed == true)
            {
                m_imgAlbums.Pressed = false;
            }
            else if (m_imgArtists.Pressed == true)
            {
                m_imgArtists.Pressed = false;
            }
            else if (m_imgPlaylists.Pressed == true)
            {
                m_imgPlaylists.Pressed = false;
            }
            else if (m_imgSongs.Pressed == true)
            {
                m_imgSongs.Pressed = false;
            }
            else if (m_imgSearch.Pressed == true)
            {
                m_imgSearch.Pressed = false;
            }
            else if (m_imgScrolldown.Pressed == true)
            {
                m_imgScrolldown.Pressed = false;
            }
            else if (m_imgScrollup.Pressed == true)
            {
                m_imgScrollup.Pressed = false;
            }
            m_imgGenres.Pressed = true;
            m_BoolRight = false;
            #endregion

            #region "Change the state of the Song Labels"

            if (m_imgLabel1.Pressed == true)
            {
                m_imgLabel1.Pressed = false;
            }
            else if (m_imgLabel2.Pressed == true)
            {
                m_imgLabel2.Pressed = false;
            }
            else if (m_imgLabel3.Pressed == true)
            {
                m_imgLabel3.Pressed = false;
            }
            else if (m_imgLabel4.Pressed == true)
            {
                m_imgLabel4.Pressed = false;
            }
            else if (m_imgLabel5.Pressed == true)
            {
                m_imgLabel5.Pressed = false;
            }
            else if (m_imgLabel6.Pressed == true)
            {
                m_imgLabel6.Pressed = false;
            }
            else if (m_imgLabel7.Pressed == true)
            {
                m_imgLabel7.Pressed = false;
            }
            #endregion

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                _strParentItem = "Genre";
                pbTitle.Image = imgGenre;
                if (clsMessage.msg_boolConnectionStatus == true)
                {
                    _iStartingSongIndex = 0;
                    objPlayList.clearMusicInfo();
                    objPlayList.GetNoOfGenres();
                    DisplayCurrentPageNo();
                    objPlayList.addGenres(ImageLabels, _iStartingSongIndex);
                    LastSelectedSource = SongSources.Genre;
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

        #endregion

        #region "Scroll Up"

        /// <summary>
        /// Pages back by one screen and wraps from the first page to the last, then refills the
        /// rows from the current source and updates the counter.
        /// </summary>
        private void imgScrollUp_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _iStartingSongIndex -= ImageLabels.Length;

                if (_iStartingSongIndex < 0)
                {
                    // Worked example with 7 rows and 23 items: from 0 the start becomes -7; 23 % 7
                    // is 2, so the last page starts at 21 and shows items 21 and 22. With 21 items
                    // the remainder is 0, so the last page starts at 21 - 7 = 14.
                    int rData = objPlayList.m_iNoOfParentItems % ImageLabels.Length;

                    if (rData == 0)
                    {
                        _iStartingSongIndex = objPlayList.m_iNoOfParentItems - ImageLabels.Length;
                    }
                    else
                    {
                        _iStartingSongIndex = objPlayList.m_iNoOfParentItems - rData;
                    }
                }
                // The refill uses the source recorded by the last successful load, so paging works
                // on whatever list the rows show.
                switch (LastSelectedSource)
                {
                    case SongSources.PlayList:
                        objPlayList.addPlayLists(ImageLabels, _iStartingSongIndex);
                        break;
                    case SongSources.Artist:
                        objPlayList.addArtists(ImageLabels, _iStartingSongIndex);
                        break;
                    case SongSources.Album:
                        // For now always Add the Albums
                        objPlayList.addAlbums(ImageLabels, _iStartingSongIndex);
                        break;

                    case SongSources.Genre:
                        objPlayList.addGenres(ImageLabels, _iStartingSongIndex);
                        break;

                    case SongSources.Recent:
                        objPlayList.GetNowPlayingMetaData(this.ImageLabels, _iStartingSongIndex);
                        // Disabled again after every refill so the now-playing rows stay disabled.
                        DisableLabels();
                        break;
                    case SongSources.None:
                        // For None the rows list the songs of one parent, chosen by
                        // _strParentItem; Genre has no case here, so nothing is refilled for it.
                        switch (_strParentItem.ToUpper())
                        {
                            case "ALBUM":
                                objPlayList.addSongsForAlbum(ImageLabels, m_strParentName, _iStartingSongIndex);
                                break;
                            case "ARTIST":
                                objPlayList.addSongsForArtist(ImageLabels, m_strParentName, _iStartingSongIndex);
                                break;
                            case "PLAYLIST":
                                // Convert.ToInt32 throws on a non-numeric name; the outer catch
                                // then skips the refill and the counter update, while
                                // _iStartingSongIndex has already moved.
                                objPlayList.addSongs(ImageLabels, Convert.ToInt32(m_strParentName), _iStartingSongIndex);
                                break;
                        }
                        break;
                }
                // Runs after the refill and reads the new _iStartingSongIndex.
                DisplayCurrentPageNo();
            }
            catch { }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region "Scroll Down"

        /// <summary>
        /// Pages forward by one screen and wraps to the first page once the start reaches the item
        /// count. Example with 23 items: 0, 7, 14, 21, then 28 is not below 23, so it returns to 0.
        /// With no items the start is reset to 0 every time.
        /// </summary>
        private void imgScrollDown_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                _iStartingSongIndex += ImageLabels.Length;

                if (_iStartingSongIndex >= objPlayList.m_iNoOfParentItems)
                {
                    _iStartingSongIndex = 0;
                }
                // Same dispatch as in imgScrollUp_Click.
                switch (LastSelectedSource)
                {
                    case SongSources.PlayList:
                        objPlayList.addPlayLists(ImageLabels, _iStartingSongIndex);
                        break;
                    case SongSources.Artist:
                        objPlayList.addArtists(ImageLabels, _iStartingSongIndex);
                        break;
                    case SongSources.Album:
                        // For now Always Add the Albums
                        objPlayList.addAlbums(ImageLabels, _iStartingSongIndex);
                        break;
                    case SongSources.Genre:
                        objPlayList.addGenres(ImageLabels, _iStartingSongIndex);
                        break;
                    case SongSources.Recent:
                        objPlayList.GetNowPlayingMetaData(this.ImageLabels, _iStartingSongIndex);
                        DisableLabels();
                        break;
                    case SongSources.None:
                        switch (_strParentItem.ToUpper())
                        {
                            case "ALBUM":
                                objPlayList.addSongsForAlbum(ImageLabels, m_strParentName, _iStartingSongIndex);
                                break;
                            case "ARTIST":
                                objPlayList.addSongsForArtist(ImageLabels, m_strParentName, _iStartingSongIndex);
                                break;
                            case "PLAYLIST":
                                objPlayList.addSongs(ImageLabels, Convert.ToInt32(m_strParentName), _iStartingSongIndex);
                                break;
                        }
                        break;
                }
                DisplayCurrentPageNo();
            }
            catch { }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region "Back"

        /// <summary>
        /// Closes this form; tmrVolumeStrip_Tick also calls it after Home. Each stage has its own
        /// try so one failure does not skip the rest: the list and volume timer are released, then
        /// the one-shot load timer, then the shared slot is cleared before the form disposes and
        /// closes itself.
        /// </summary>
        private void imgBack_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.Default;
                if (objPlayList != null)
                {
                    objPlayList.Dispose();
                }
                tmrVolumeStrip.Enabled = false;
                tmrVolumeStrip.Dispose();
            }
            catch { }

            try
            {
                // Disposing the one-shot timer cancels the connection check if Back comes before
                // the timer has fired.
                if (objLoadAlbumTimerThread != null)
                {
                    objLoadAlbumTimerThread.Dispose();                    
                }

            }
            catch
            {
            }
            try
            {
                // Cleared before disposal so code reading clsMessage.staticObjBranonorMusic no
                // longer finds this form.
                clsMessage.staticObjBranonorMusic = null;
                this.Dispose(true);
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public close, callable from outside this class; same steps as imgBack_Click, except that
        /// the one-shot load timer is not disposed.
        /// </summary>
        public void FormClose()
        {
            try
            {
                Cursor.Current = Cursors.Default;
                if (objPlayList != null)
                {
                    objPlayList.Dispose();
                }
                tmrVolumeStrip.Enabled = false;
                tmrVolumeStrip.Dispose();
            }
            catch
            {
            }
            try
            {
                clsMessage.staticObjBranonorMusic = null;
                this.Dispose(true);
                this.Close();
            }
            catch
            {
            }
        }

        #endregion

        #region "Image Labels"

        /// <summary>
        /// Handles a tap on a row or Enter on it: switches arrow control to the rows, moves the
        /// highlight to the sender and, if the row is visible, opens the album form for the chosen
        /// playlist, artist, genre or album. For Recent and None no case matches, so only the
        /// highlight changes.
        /// </summary>
        private void Item_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                m_BoolRight = true;
                if (m_imgLabel1.Pressed == true)
                {
                    m_imgLabel1.Pressed = false;
                }
                else if (m_imgLabel2.Pressed == true)
                {
                    m_imgLabel2.Pressed = false;
                }
                else if (m_imgLabel3.Pressed == true)
                {
                    m_imgLabel3.Pressed = false;
                }
                else if (m_imgLabel4.Pressed == true)
                {
                    m_imgLabel4.Pressed = false;
                }
                else if (m_imgLabel5.Pressed == true)
                {
                    m_imgLabel5.Pressed = false;
                }
                else if (m_imgLabel6.Pressed == true)
                {
                    m_imgLabel6.Pressed = false;
                }
                else if (m_imgLabel7.Pressed == true)
                {
                    m_imgLabel7.Pressed = false;
                }
                else if (m_imgLabel8.Pressed == true)
                {
                    m_imgLabel8.Pressed = false;
                }
                // sender must be an ImageLabelButton; any other sender makes the cast throw, and
                // the catch skips the rest.
                ImageLabelButton objImage = (ImageLabelButton)sender;
                objImage.Pressed = true;
                if (objImage.Visible == true)
                {
                    switch (LastSelectedSource)
                    {
                        case SongSources.PlayList:
                            try
                            {
                                BranonorMusicAlbum objBranonorMusicAlbum = new BranonorMusicAlbum();
                                objBranonorMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;                                
                                // Only the playlist case passes a position: the row's Index plus
                                // the page start, so the third row (Index 2) on the page starting
                                // at 14 is item 16. The other cases pass only the caption.
                                objBranonorMusicAlbum.LoadSongsForPlayList(objImage.Caption, objImage.Index + this._iStartingSongIndex, ref objPlayList, ref imgPlaylist);
                                objBranonorMusicAlbum.BringToFront();
                                objBranonorMusicAlbum.Show();
                            }
                            catch { }
                            break;
                        case SongSources.Artist:
                            try
                            {
                                BranonorMusicAlbum objBranonorMusicAlbum = new BranonorMusicAlbum();
                                objBranonorMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;                                
                                objBranonorMusicAlbum.LoadSongsForArtist(objImage.Caption, ref objPlayList, ref imgArtist);
                                objBranonorMusicAlbum.BringToFront();
                                objBranonorMusicAlbum.Show();
                            }
                            catch { }
                            break;
                        case SongSources.Genre:
                            try
                            {
                                BranonorMusicAlbum objBranonorMusicAlbum = new BranonorMusicAlbum();
                                objBranonorMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;                                
                                objBranonorMusicAlbum.LoadSongsForGenre(objImage.Caption, ref objPlayList, ref imgGenre);
                                objBranonorMusicAlbum.BringToFront();
                                objBranonorMusicAlbum.Show();
                            }
                            catch { }
                            break;
                        case SongSources.Album:
                            try
                            {
                                BranonorMusicAlbum objBranonorMusicAlbum = new BranonorMusicAlbum();
                                objBranonorMusicAlbum.m_ParentItems = objPlayList.m_iNoOfParentItems;                                
                                objBranonorMusicAlbum.LoadSongsForAlbum(objImage.Caption, ref objPlayList, ref imgAlbum);
                                objBranonorMusicAlbum.BringToFront();
                                objBranonorMusicAlbum.Show();

                            }
                            catch { }
                            break;
                    }
                }
                objImage.Pressed = true;
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region "Functions used to retrieve Query Result"

        /// <summary>
        /// Writes "last item on this page of total" into the page counter. Example with 23 items:
        /// start 14 gives 14 + 7 = 21, shown as "21 of 23"; start 21 gives 28, capped to "23 of
        /// 23". With no items the cap gives "0 of 0".
        /// </summary>
        private void DisplayCurrentPageNo()
        {
            try
            {
                int iNoOfPagesDone = _iStartingSongIndex + ImageLabels.Length;
                if (iNoOfPagesDone >= objPlayList.m_iNoOfParentItems)
                {
                    iNoOfPagesDone = objPlayList.m_iNoOfParentItems;
                }
                m_imgNoLabel.Text = iNoOfPagesDone + " of " + objPlayList.m_iNoOfParentItems;
                m_imgNoLabel.Refresh();
            }
            catch { }
        }

        #endregion 

        #endregion

        /// <summary>
        /// Shows the volume panel and enables the timer whose tick hides the panel again two
        /// seconds later.
        /// </summary>
        private void imgSpeaker_Click(System.Object sender, System.EventArgs e)
        {
            panelVolume.Visible = true;
            tmrVolumeStrip.Enabled = true;
        }

        private void BranonorMusic_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// One tick per showing: the timer is switched off first, then the panel is hidden. When
        /// Home was pressed, the flag is consumed, each other form registered in clsMessage is
        /// closed through its FormClose and its slot cleared, and imgBack_Click then closes this
        /// form.
        /// </summary>
        private void tmrVolumeStrip_Tick(System.Object sender, System.EventArgs e)
        {
            
            tmrVolumeStrip.Enabled = false;
            panelVolume.Visible = false;
            if (m_BoolGoHomePage == true)
            {
                m_BoolGoHomePage = false;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;                    
                    // Each slot is checked and cleared on its own and an empty slot is skipped;
                    // because all five share one try, a failure stops the closes that follow it.
                    if (clsMessage.staticObjBranonorMusicSearch != null)
                    {
                        clsMessage.staticObjBranonorMusicSearch.FormClose();
                        clsMessage.staticObjBranonorMusicSearch = null;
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
                    if (clsMessage.staticObjBranonorQueue != null)
                    {
                        clsMessage.staticObjBranonorQueue.FormClose();
                        clsMessage.staticObjBranonorQueue = null;
                    }
                    if (clsMessage.staticObjBranonorRadio != null)
                    {
                        clsMessage.staticObjBranonorRadio.FormClose();
                        clsMessage.staticObjBranonorRadio = null;
                    }
                }
                catch { }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }  
                // Runs after the finally, so this form closes even when closing another form
                // threw.
                imgBack_Click(sender, e);  
                
            }
            
        }
    }
}
