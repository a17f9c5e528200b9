/*
 * Builds a full-screen 240-by-320 touch remote whose buttons send commands to a server through the
 * BranonorServiceService proxy. Five same-sized pages sit in one row, and the page at Left 0 fills
 * the form. The arrow buttons rotate the pages' Left values to move between them, and a sixth
 * compact page can be shown on top of them. The constructor lays out the pages and the first
 * page's buttons, and a one-shot thread-pool timer later moves to the UI thread to build the rest.
 * The Load handler hides the shell's taskbar, checks the server and sets m_boolConnectionStatus,
 * which each command handler reads before it calls the proxy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ZenviNex.Classes;
using ZenviNex.BranonorWebReference;
using System.Reflection;

namespace ZenviNex
{
    /// <summary>
    /// Summary description for ZenviNexForm.
    /// </summary>
    public class ZenviNexForm : Form
    {
        /// <summary>
        /// Flag bits for the shell's SHFullScreen call. Each pair shows or hides one shell element:
        /// the taskbar, the input-panel button or the Start icon. Only the three HIDE flags are
        /// passed, one per call, in ZenviNexForm_Load.
        /// </summary>
        private const uint SHFS_SHOWTASKBAR = 0x0001;
        private const uint SHFS_HIDETASKBAR = 0x0002;
        private const uint SHFS_SHOWSIPBUTTON = 0x0004;
        private const uint SHFS_HIDESIPBUTTON = 0x0008;
        private const uint SHFS_SHOWSTARTICON = 0x0010;
        private const uint SHFS_HIDESTARTICON = 0x0020;

        /// <summary>
        /// This form's window handle, read in ZenviNexForm_Load while the form holds mouse capture,
        /// and passed to each SHFullScreen call.
        /// </summary>
        private IntPtr hwnd;
        /// <summary>
        /// The value sent by NumericOffOn. It starts false and is flipped before each send, so the
        /// first press of a numeric toggle sends true. The paged toggle and the single-screen
        /// toggle share this one flag.
        /// </summary>
        private bool m_BoolNumericOff = false;

        /// <summary>
        /// The remote's pages. Panels 1 to 5 share one row and are paged by swapping their Left
        /// values. BranonorPanel6 is the compact single-screen remote; it is kept at Left 0 and
        /// hidden until it is asked for.
        /// </summary>
        private Panel BranonorPanel2;
        private Panel BranonorPanel1;
        private Panel BranonorPanel3;
        private Panel BranonorPanel4;
        private Panel BranonorPanel5;
        private Panel BranonorPanel6;

        /// <summary>
        /// Full-page background pictures, one per panel. Each is added to its panel before that
        /// panel's buttons, which is why every button loader calls BringToFront.
        /// </summary>
        private PictureBox pbScreen1;
        private PictureBox pbScreen2;
        private PictureBox pbScreen3;
        private PictureBox pbScreen4;
        private PictureBox pbScreen5;
        private PictureBox pbScreen6;

        /// <summary>
        /// The constructor replaces this with a fresh Container, and Dispose disposes it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only in the Load handler. Every touch and key handler checks it before using
        /// BranonorWebService.
        /// </summary>
        private bool m_boolConnectionStatus = false;
        /// <summary>
        /// Proxy for the remote service. ZenviNexForm_Load builds it only when the connection check
        /// succeeds, using the same address and port as the check, and gives it a three-second
        /// timeout.
        /// </summary>
        private BranonorServiceService BranonorWebService;
        /// <summary>
        /// Reply text from clsConnection.ConnectServer. Both sides are trimmed before it is
        /// compared with clsMessage.m_MsgServerConnectionSuccess to decide whether the proxy is
        /// created.
        /// </summary>
        String m_strWebService;

        /// <summary>
        /// left screen
        /// </summary>
        ImageButton m_img_1_Button = null;
        /// <summary>
        /// Digit keys for BranonorPanel5's keypad, made in InitializeSingleRemote. Each digit's
        /// handler is shared with the matching key on the single screen.
        /// </summary>
        ImageButton m_img_2_Button = null;
        ImageButton m_img_3_Button = null;
        ImageButton m_img_4_Button = null;
        ImageButton m_img_5_Button = null;
        ImageButton m_img_6_Button = null;
        ImageButton m_img_7_Button = null;
        ImageButton m_img_8_Button = null;
        ImageButton m_img_9_Button = null;
        ImageButton m_img_0_Button = null;

        /// <summary>
        /// Numeric is a toggle button on the keypad page, and Clear sits beside 0 there. Enter and
        /// Back are among the common buttons that AddToPanel gives each page.
        /// </summary>
        ImageButton m_img_Numeric_Button = null;
        ImageButton m_img_Enter_Button = null;
        ImageButton m_img_Back_Button = null;
        ImageButton m_img_Clear_Button = null;

        /// <summary>
        /// Navigation buttons for BranonorPanel2 and transport buttons for BranonorPanel3. All of
        /// them are created only after the two-second timer fires.
        /// </summary>
        ImageButton m_img_RecTv_Button = null;
        ImageButton m_img_UP_Button =null;
        ImageButton m_img_Down_Button = null;
        ImageButton m_img_Guide_Button = null;
        ImageButton m_img_DVDMenu_Button = null;
        ImageButton m_img_LiveTv_Button = null;
        ImageButton m_img_Left_Button = null;
        ImageButton m_img_Right_Button =null;
        ImageButton m_img_MoreInfo_Button = null;
        /// <summary>
        /// OK1 is the large centre key on page 2. It is wired to OKButton_Click, which sends the
        /// same Enter command as EnterButton_Click.
        /// </summary>
        ImageButton m_img_OK1_Button = null;
        ImageButton m_img_Fscreen_Button = null;
        ImageButton m_img_Stop_Button = null;
        ImageButton m_img_Rec_Button = null;
        ImageButton m_img_Rewind_Button = null;
        ImageButton m_img_Play_Button = null;
        ImageButton m_img_Forward_Button = null;
        ImageButton m_img_Previous_Button = null;
        ImageButton m_img_Pause_Button = null;
        ImageButton m_img_Next_Button = null;
        /// <summary>
        /// Power, Home, Windows, LeftArrow, RightArrow and SingleRemote are reassigned once for
        /// every page that AddToPanel or AddToPanel1 fills. After construction each field refers to
        /// the copy on BranonorPanel5, the last page filled. The earlier copies live on only as
        /// children of their panels.
        /// </summary>
        ImageButton m_img_Power_Button = null;
        ImageButton m_img_Home_Button = null;
        ImageButton m_img_Windows_Button = null;
        ImageButton m_img_LeftArrow_Button = null;
        ImageButton m_img_RightArrow_Button = null;
        ImageButton m_img_SingleRemote_Button = null;
        /// <summary>
        /// The large media-library buttons on BranonorPanel1. They are the only page buttons made
        /// directly in the constructor.
        /// </summary>
        ImageButton m_img_MyPicture_Button = null;
        ImageButton m_img_MyVideo_Button = null;
        ImageButton m_img_MyMusic_Button = null;
        /// <summary>
        /// Volume, mute and channel keys, placed on BranonorPanel4.
        /// </summary>
        ImageButton m_img_ChannelUP_Button = null;
        ImageButton m_img_ChannelDown_Button = null;
        ImageButton m_img_Mute_Button = null;
        ImageButton m_img_VolumeUP_Button = null;
        ImageButton m_img_VolumeDown_Button = null;

        /// <summary>
        /// single remote control
        /// </summary>
        ImageButton s_img_1_Button = null;
        /// <summary>
        /// The single-screen fields are each set once, all on BranonorPanel6. Their images come
        /// from the SingleRemote resource folder instead of NewRemote.
        /// </summary>
        ImageButton s_img_2_Button = null;
        ImageButton s_img_3_Button = null;
        ImageButton s_img_4_Button = null;
        ImageButton s_img_5_Button = null;
        ImageButton s_img_6_Button = null;
        ImageButton s_img_7_Button = null;
        ImageButton s_img_8_Button = null;
        ImageButton s_img_9_Button = null;
        ImageButton s_img_0_Button = null;

        ImageButton s_img_Numeric_Button = null;
        ImageButton s_img_Enter_Button = null;
        ImageButton s_img_Back_Button = null;
        /// <summary>
        /// Close and Closeme both run CloseSingleScreen_Click, which only hides BranonorPanel6 and
        /// leaves the form open.
        /// </summary>
        ImageButton s_img_Close_Button = null;
        ImageButton s_img_Clear_Button = null;

        ImageButton s_img_RecTv_Button = null;
        ImageButton s_img_UP_Button = null;
        ImageButton s_img_Down_Button = null;
        ImageButton s_img_Guide_Button = null;
        ImageButton s_img_DVDMenu_Button = null;
        ImageButton s_img_LiveTv_Button = null;
        ImageButton s_img_Left_Button = null;
        ImageButton s_img_Right_Button = null;
        /// <summary>
        /// This small OK key is wired to EnterButton_Click rather than OKButton_Click, but both
        /// send the Enter command.
        /// </summary>
        ImageButton s_img_OK_Button = null;

        ImageButton s_img_MoreInfo_Button = null;
        ImageButton s_img_Fscreen_Button = null;
        ImageButton s_img_Stop_Button = null;
        ImageButton s_img_Rec_Button = null;
        ImageButton s_img_Rewind_Button = null;
        ImageButton s_img_Play_Button = null;
        ImageButton s_img_Forward_Button = null;
        ImageButton s_img_Previous_Button = null;
        ImageButton s_img_Pause_Button = null;
        ImageButton s_img_Next_Button = null;
        ImageButton s_img_Power_Button = null;
        ImageButton s_img_Windows_Button = null;

        /// <summary>
        /// Volume, channel and mute keys share their handlers with the page-4 buttons of the same
        /// names.
        /// </summary>
        ImageButton s_img_ChannelUP_Button = null;
        ImageButton s_img_ChannelDown_Button = null;
        ImageButton s_img_Mute_Button = null;
        ImageButton s_img_VolumeUP_Button = null;
        ImageButton s_img_VolumeDown_Button = null;
        ImageButton s_img_Closeme_Button = null;
        
        /// <summary>
        /// A WinForms timer that InitializeComponent gives a 15000 ms Interval.
        /// </summary>
        private System.Windows.Forms.Timer timerThread;
        
        /// <summary>
        /// InitializeComponent must run first, because it creates the panels and picture boxes that
        /// the rest of the constructor sizes, places and fills.
        /// </summary>
        public ZenviNexForm()
        {
            
            InitializeComponent();

            // The size is fixed before the panels are laid out, because each panel below copies
            // the form's Width and Height.
            Height = 320;
            Width = 240;

            components = new Container();

            #region Initialize Panel
            // Panels 1 to 5 are laid end to end. With Width 240 their Left values become 0, 240,
            // 480, 720 and 960, so only BranonorPanel1 is inside the form at first. The arrow
            // handlers later rotate these same five values.
            BranonorPanel1.Width = Width;
            BranonorPanel1.Height = Height;
            BranonorPanel1.Location = new Point(0, 0);
            BranonorPanel1.Left = 0;

            // Each panel's Left is derived from the one before it, so this order of assignments
            // matters.
            BranonorPanel2.Width = Width;
            BranonorPanel2.Height = Height;
            BranonorPanel2.Location = new Point(0, 0);
            BranonorPanel2.Left = BranonorPanel1.Left + BranonorPanel1.Width;

            BranonorPanel3.Width = Width;
            BranonorPanel3.Height = Height;
            BranonorPanel3.Location = new Point(0, 0);
            BranonorPanel3.Left = BranonorPanel2.Left + BranonorPanel2.Width;

            BranonorPanel4.Width = Width;
            BranonorPanel4.Height = Height;
            BranonorPanel4.Location = new Point(0, 0);
            BranonorPanel4.Left = BranonorPanel3.Left + BranonorPanel3.Width;

            BranonorPanel5.Width = Width;
            BranonorPanel5.Height = Height;
            BranonorPanel5.Location = new Point(0, 0);
            BranonorPanel5.Left = BranonorPanel4.Left + BranonorPanel4.Width;

            BranonorPanel6.Width = Width;
            BranonorPanel6.Height = Height;
            BranonorPanel6.Location = new Point(0, 0);
            // BranonorPanel6 is drawn over whichever page sits at Left 0. It therefore stays at 0
            // and is only hidden until SingleRemoteButton_Click shows it.
            BranonorPanel6.Left = 0;
            BranonorPanel6.Visible = false;


            /// image for panel 1
            this.pbScreen1.Width = Width;
            this.pbScreen1.Height = Height;
            this.pbScreen1.Location = new System.Drawing.Point(0, 0);
            // Backgrounds are loaded by file name through ZenviNexService.LoadImage. The buttons
            // instead read embedded resources through the Load…Button helpers.
            this.pbScreen1.Image = ZenviNexService.LoadImage("Remote.jpg");

            this.pbScreen2.Width = Width;
            this.pbScreen2.Height = Height;
            this.pbScreen2.Location = new System.Drawing.Point(0, 0);
            this.pbScreen2.Image = ZenviNexService.LoadImage("Navigation.jpg");

            this.pbScreen3.Width = Width;
            this.pbScreen3.Height = Height;
            this.pbScreen3.Location = new System.Drawing.Point(0, 0);
            this.pbScreen3.Image = ZenviNexService.LoadImage("Play.jpg");

            this.pbScreen4.Width = Width;
            this.pbScreen4.Height = Height;
            this.pbScreen4.Location = new System.Drawing.Point(0, 0);
            this.pbScreen4.Image = ZenviNexService.LoadImage("Volume.jpg");

            this.pbScreen5.Width = Width;
            this.pbScreen5.Height = Height;
            this.pbScreen5.Location = new System.Drawing.Point(0, 0);
            this.pbScreen5.Image = ZenviNexService.LoadImage("Number.jpg");

            this.pbScreen6.Width = Width;
            this.pbScreen6.Height = Height;
            this.pbScreen6.Location = new System.Drawing.Point(0, 0);
            this.pbScreen6.Image = ZenviNexService.LoadImage("SingleRemote.jpg");

            // Panels are added in order 1 to 6. A control added later sits behind those added
            // earlier, so BranonorPanel6 starts at the back, under panels 1 to 5.
            Controls.Add(BranonorPanel1);
            Controls.Add(BranonorPanel2);
            Controls.Add(BranonorPanel3);
            Controls.Add(BranonorPanel4);
            Controls.Add(BranonorPanel5);
            Controls.Add(BranonorPanel6);
           
            // Each page's background is added before its buttons. Adding pbScreen3, pbScreen4 and
            // pbScreen5 here takes them out of BranonorPanel1, where InitializeComponent first put
            // them.
            BranonorPanel1.Controls.Add(pbScreen1);
            // Each background must be added before its buttons. Together with BringToFront in the
            // loaders, this keeps every button above its page's picture.
            BranonorPanel2.Controls.Add(pbScreen2);
            BranonorPanel3.Controls.Add(pbScreen3);
            BranonorPanel4.Controls.Add(pbScreen4);
            BranonorPanel5.Controls.Add(pbScreen5);
            BranonorPanel6.Controls.Add(pbScreen6);

            // Page 2 is filled by AddToPanel1, which puts More Info in the bottom-centre slot. The
            // other four pages get the OK button there.
            AddToPanel(BranonorPanel1);
            AddToPanel1(BranonorPanel2);
            AddToPanel(BranonorPanel3);
            AddToPanel(BranonorPanel4);
            AddToPanel(BranonorPanel5);
            #endregion

            /// ~~LOAD THE IMAGE BUTTON  **********************
            m_img_MyMusic_Button = LoadImageButton(m_img_MyMusic_Button, "MyMusic_0.jpg", "MyMusic_1.jpg", 71, 60, 146, 50, BranonorPanel1);
            // Each loader returns the new button. The result must be stored in the field before
            // Click is hooked, because the loader only overwrites the argument it is given.
            m_img_MyMusic_Button.Click +=new EventHandler(MyMusicButton_Click);

            // The three media buttons stack at Y 60, 120 and 180. Each is 50 high, so there are 10
            // pixels between them.
            m_img_MyPicture_Button = LoadImageButton(m_img_MyPicture_Button, "MyPictures_0.jpg", "MyPictures_1.jpg", 71, 120, 146, 50, BranonorPanel1);
            m_img_MyPicture_Button.Click += new EventHandler(MyPicturesButton_Click);

            m_img_MyVideo_Button = LoadImageButton(m_img_MyVideo_Button, "MyVideos_0.jpg", "MyVideos_1.jpg", 71, 180, 146, 50, BranonorPanel1);
            m_img_MyVideo_Button.Click += new EventHandler(MyVideoButton_Click);


            // The due time is 2000 ms and the period is -1 (Timeout.Infinite), so the callback
            // runs once on a thread-pool thread. Until then, pages 2 to 5 have only their
            // backgrounds and common buttons, and page 6 has only its background.
            objTimerCallback = new TimerCallback(initSingleRemoteMutex);
            objTimerThread = new System.Threading.Timer(objTimerCallback, null, 2000, -1);

           
        }

        /// <summary>
        /// Kept as fields for the life of the form, so that Dispose can reach the timer.
        /// </summary>
        TimerCallback objTimerCallback;
        System.Threading.Timer objTimerThread;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Every step is inside one try with an empty catch. An exception in any step therefore
            // skips the later ones without any sign, and that includes base.Dispose.
            try
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The pages are built by a one-shot timer two seconds after opening. Closed
                // before then, the form must not be reached by it.
                if (objTimerThread != null) objTimerThread.Dispose();
                // After the base dispose, the proxy reference is dropped, finalization is
                // suppressed and a full collection is forced.
                base.Dispose(disposing);
                BranonorWebService = null;
                GC.SuppressFinalize(this);
                GC.Collect();
            }

            catch
            {
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Leaving this empty stops the form from erasing its background before each paint. The
        /// pages drawn over it are as large as the 240-by-320 form.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Blank override to stop the background from painting
        }
        //------------------------------------------------------------------------------
        // InitializeComponent
        //
        // Constructs the components of the form. 
        //
        //------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.BranonorPanel1 = new System.Windows.Forms.Panel();
            this.pbScreen5 = new System.Windows.Forms.PictureBox();
            this.pbScreen4 = new System.Windows.Forms.PictureBox();
            this.pbScreen3 = new System.Windows.Forms.PictureBox();
            this.pbScreen1 = new System.Windows.Forms.PictureBox();
            this.pbScreen6 = new System.Windows.Forms.PictureBox();
            this.BranonorPanel2 = new System.Windows.Forms.Panel();
            this.BranonorPanel3 = new System.Windows.Forms.Panel();
            this.BranonorPanel4 = new System.Windows.Forms.Panel();
            this.BranonorPanel5 = new System.Windows.Forms.Panel();
            this.BranonorPanel6 = new System.Windows.Forms.Panel();
            this.pbScreen2 = new System.Windows.Forms.PictureBox();
            this.timerThread = new System.Windows.Forms.Timer();
            // 
            // BranonorPanel1
            // 
            this.BranonorPanel1.Controls.Add(this.pbScreen5);
            this.BranonorPanel1.Controls.Add(this.pbScreen4);
            this.BranonorPanel1.Controls.Add(this.pbScreen3);
            this.BranonorPanel1.Controls.Add(this.pbScreen1);
            this.BranonorPanel1.Size = new System.Drawing.Size(242, 272);
            // 
            // pbScreen5
            // 
            this.pbScreen5.Location = new System.Drawing.Point(8, 24);
            this.pbScreen5.Size = new System.Drawing.Size(40, 88);
            // 
            // pbScreen4
            // 
            this.pbScreen4.Location = new System.Drawing.Point(8, 16);
            this.pbScreen4.Size = new System.Drawing.Size(32, 40);
            // 
            // pbScreen3
            // 
            this.pbScreen3.Location = new System.Drawing.Point(8, 16);
            this.pbScreen3.Size = new System.Drawing.Size(32, 32);
            // 
            // pbScreen1
            // 
            this.pbScreen1.Size = new System.Drawing.Size(240, 320);
            // 
            // BranonorPanel2
            // 
            this.BranonorPanel2.Location = new System.Drawing.Point(8, 8);
            this.BranonorPanel2.Size = new System.Drawing.Size(242, 272);
            // 
            // BranonorPanel3
            // 
            this.BranonorPanel3.Location = new System.Drawing.Point(16, 16);
            this.BranonorPanel3.Size = new System.Drawing.Size(242, 272);
            // 
            // BranonorPanel4
            // 
            this.BranonorPanel4.Location = new System.Drawing.Point(8, 8);
            this.BranonorPanel4.Size = new System.Drawing.Size(242, 272);
            // 
            // BranonorPanel5
            // 
            this.BranonorPanel5.Size = new System.Drawing.Size(242, 272);
            // 
            // pbScreen2
            // 
            this.pbScreen2.Size = new System.Drawing.Size(240, 272);
            // 
            // timerThread
            // 
            this.timerThread.Interval = 15000;
            // 
            // ZenviNexForm
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = System.Drawing.Color.FromArgb(8, 97, 189);
            this.ControlBox = false;
            this.Controls.Add(this.BranonorPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Branonor Pocket Remote Client";
            this.Load += new System.EventHandler(this.ZenviNexForm_Load);

        }

        /// <summary>
        /// Builds every button for pages 2 to 6. It has the EventHandler signature only so that
        /// Invoke can run it on the UI thread from the timer callback, and it never reads sender or
        /// e.
        /// </summary>
        private void InitializeSingleRemote(object sender, EventArgs e)
        {
            // A wait cursor covers the many resource loads, and the end of this method resets it.
            Cursor.Current = Cursors.WaitCursor;

            #region  ~~SINGLE REMOTE CONTROL
            // Page 2 uses a 3-by-3 grid: columns at X 59, 121 and 177, and rows at Y 64, 122 and
            // 183. The larger OK key in the centre is placed at 117,114 instead.
            m_img_RecTv_Button = LoadImageButton(m_img_RecTv_Button, "RecTv_0.jpg", "RecTv_1.jpg", 59, 64, 49, 34, BranonorPanel2);
            m_img_RecTv_Button.Click += new EventHandler(RecTVButton_Click);

            m_img_UP_Button = LoadImageButton(m_img_UP_Button, "Up_0.jpg", "Up_1.jpg", 121, 64, 49, 34, BranonorPanel2);
            m_img_UP_Button.Click += new EventHandler(UPButton_Click);

            m_img_Guide_Button = LoadImageButton(m_img_Guide_Button, "Guide_0.jpg", "Guide_1.jpg", 177, 64, 48, 34, BranonorPanel2);
            m_img_Guide_Button.Click += new EventHandler(GuideButton_Click);

            m_img_Left_Button = LoadImageButton(m_img_Left_Button, "Left_0.jpg", "Left_1.jpg", 59, 122, 49, 34, BranonorPanel2);
            m_img_Left_Button.Click += new EventHandler(LeftButton_Click);

            m_img_OK1_Button = LoadImageButton(m_img_OK1_Button, "Ok_01.jpg", "Ok_11.jpg", 117, 114, 52, 47, BranonorPanel2);
            m_img_OK1_Button.Click += new EventHandler(OKButton_Click);

            m_img_Right_Button = LoadImageButton(m_img_Right_Button, "Right_0.jpg", "Right_1.jpg", 177, 122, 49, 34, BranonorPanel2);
            m_img_Right_Button.Click += new EventHandler(RightButton_Click);

            m_img_DVDMenu_Button = LoadImageButton(m_img_DVDMenu_Button, "DvdMenu_0.jpg", "DvdMenu_1.jpg", 59, 183, 49, 34, BranonorPanel2);
            m_img_DVDMenu_Button.Click += new EventHandler(DVDMenuButton_Click);

            m_img_Down_Button = LoadImageButton(m_img_Down_Button, "Down_0.jpg", "Down_1.jpg", 121, 183, 49, 34, BranonorPanel2);
            m_img_Down_Button.Click += new EventHandler(DownButton_Click);

            m_img_LiveTv_Button = LoadImageButton(m_img_LiveTv_Button, "LiveTv_0.jpg", "LiveTv_1.jpg", 177, 183, 49, 34, BranonorPanel2);
            m_img_LiveTv_Button.Click += new EventHandler(LiveTVButton_Click);

            // Page 3 repeats that grid for the transport keys. Play, the largest at 56 by 52,
            // takes the centre cell.
            m_img_Fscreen_Button = LoadImageButton(m_img_Fscreen_Button, "Fscreen_0.jpg", "Fscreen_1.jpg", 59, 64, 49, 34, BranonorPanel3);
            m_img_Fscreen_Button.Click += new EventHandler(FullScreenButton_Click);

            m_img_Stop_Button = LoadImageButton(m_img_Stop_Button, "Stop_0.jpg", "Stop_1.jpg", 121, 64, 49, 34, BranonorPanel3);
            m_img_Stop_Button.Click += new EventHandler(StopButton_Click);

            m_img_Rec_Button = LoadImageButton(m_img_Rec_Button, "Rec_0.jpg", "Rec_1.jpg", 178, 64, 48, 34, BranonorPanel3);
            m_img_Rec_Button.Click += new EventHandler(RecordButton_Click);

            m_img_Rewind_Button = LoadImageButton(m_img_Rewind_Button, "Rew_0.jpg", "Rew_1.jpg", 60, 122, 49, 34, BranonorPanel3);
            m_img_Rewind_Button.Click += new EventHandler(RewindButton_Click);

            m_img_Play_Button = LoadImageButton(m_img_Play_Button, "Play_0.jpg", "Play_1.jpg", 114, 112, 56, 52, BranonorPanel3);
            m_img_Play_Button.Click += new EventHandler(PlayButton_Click);

            m_img_Forward_Button = LoadImageButton(m_img_Forward_Button, "Fwd_0.jpg", "Fwd_1.jpg", 176, 122, 49, 34, BranonorPanel3);
            m_img_Forward_Button.Click += new EventHandler(ForwardButton_Click);

            m_img_Previous_Button = LoadImageButton(m_img_Previous_Button, "Replay_0.jpg", "Replay_1.jpg", 60, 183, 49, 34, BranonorPanel3);
            m_img_Previous_Button.Click += new EventHandler(PreviousButton_Click);

            m_img_Pause_Button = LoadImageButton(m_img_Pause_Button, "Pause_0.jpg", "Pause_1.jpg", 121, 183, 49, 34, BranonorPanel3);
            m_img_Pause_Button.Click += new EventHandler(PauseButton_Click);

            m_img_Next_Button = LoadImageButton(m_img_Next_Button, "Nextplay_0.jpg", "Nextplay_1.jpg", 176, 183, 49, 34, BranonorPanel3);
            m_img_Next_Button.Click += new EventHandler(NextButton_Click);

            // Page 4 puts volume up and down in the left column, channel up and down in the right
            // column, and Mute between them.
            m_img_VolumeUP_Button = LoadImageButton(m_img_VolumeUP_Button, "VolumeUp_0.jpg", "VolumeUp_1.jpg", 66, 67, 54, 54, BranonorPanel4);
            m_img_VolumeUP_Button.Click += new EventHandler(VolumeUPButton_Click);

            m_img_VolumeDown_Button = LoadImageButton(m_img_VolumeDown_Button, "VolumeDown_0.jpg", "VolumeDown_1.jpg", 66, 148, 53, 54, BranonorPanel4);
            m_img_VolumeDown_Button.Click += new EventHandler(VolumeDownButton_Click);

            m_img_Mute_Button = LoadImageButton(m_img_Mute_Button, "Mute_0.jpg", "Mute_1.jpg", 118, 105, 50, 60, BranonorPanel4);
            m_img_Mute_Button.Click += new EventHandler(MuteButton_Click);

            m_img_ChannelUP_Button = LoadImageButton(m_img_ChannelUP_Button, "ChannelUp_0.jpg", "ChannelUp_1.jpg", 171, 66, 54, 54, BranonorPanel4);
            m_img_ChannelUP_Button.Click += new EventHandler(ChannelUPButton_Click);

            m_img_ChannelDown_Button = LoadImageButton(m_img_ChannelDown_Button, "ChannelDown_0.jpg", "ChannelDown_1.jpg", 171, 148, 54, 54, BranonorPanel4);
            m_img_ChannelDown_Button.Click += new EventHandler(ChannelDownButton_Click);

            // Page 5 is a phone-style keypad with columns at X 65, 122 and 178 and rows at Y 61,
            // 105, 149 and 195. Zero is in the middle of the bottom row, between Clear and the
            // numeric toggle.
            m_img_1_Button = LoadImageButton(m_img_1_Button, "1_0.jpg", "1_1.jpg", 65, 61, 47, 31, BranonorPanel5);
            m_img_1_Button.Click += new EventHandler(Button_1_Click);

            m_img_2_Button = LoadImageButton(m_img_2_Button, "2_0.jpg", "2_1.jpg", 122, 61, 47, 31, BranonorPanel5);
            m_img_2_Button.Click += new EventHandler(Button_2_Click);

            m_img_3_Button = LoadImageButton(m_img_3_Button, "3_0.jpg", "3_1.jpg", 178, 61, 47, 31, BranonorPanel5);
            m_img_3_Button.Click += new EventHandler(Button_3_Click);

            m_img_4_Button = LoadImageButton(m_img_4_Button, "4_0.jpg", "4_1.jpg", 65, 105, 47, 31, BranonorPanel5);
            m_img_4_Button.Click += new EventHandler(Button_4_Click);

            m_img_5_Button = LoadImageButton(m_img_5_Button, "5_0.jpg", "5_1.jpg", 122, 105, 47, 31, BranonorPanel5);
            m_img_5_Button.Click += new EventHandler(Button_5_Click);

            m_img_6_Button = LoadImageButton(m_img_6_Button, "6_0.jpg", "6_1.jpg", 178, 105, 47, 31, BranonorPanel5);
            m_img_6_Button.Click += new EventHandler(Button_6_Click);

            m_img_7_Button = LoadImageButton(m_img_7_Button, "7_0.jpg", "7_1.jpg", 65, 149, 47, 31, BranonorPanel5);
            m_img_7_Button.Click += new EventHandler(Button_7_Click);

            m_img_8_Button = LoadImageButton(m_img_8_Button, "8_0.jpg", "8_1.jpg", 122, 149, 47, 31, BranonorPanel5);
            m_img_8_Button.Click += new EventHandler(Button_8_Click);

            m_img_9_Button = LoadImageButton(m_img_9_Button, "9_0.jpg", "9_1.jpg", 178, 149, 47, 31, BranonorPanel5);
            m_img_9_Button.Click += new EventHandler(Button_9_Click);

            m_img_0_Button = LoadImageButton(m_img_0_Button, "0_0.jpg", "0_1.jpg", 122, 195, 47, 31, BranonorPanel5);
            m_img_0_Button.Click += new EventHandler(Button_0_Click);

            m_img_Clear_Button = LoadImageButton(m_img_Clear_Button, "Clear_0.jpg", "Clear_1.jpg", 64, 195, 47, 31, BranonorPanel5);
            m_img_Clear_Button.Click += new EventHandler(ClearButton_Click);

            // The toggle takes ABC_1 as its up image and ABC_0 as its down image. That is the
            // reverse of the _0/_1 order used for plain buttons.
            m_img_Numeric_Button = LoadToggleButton(m_img_Numeric_Button, "ABC_1.jpg", "ABC_0.jpg", 178, 195, 47, 31, BranonorPanel5);
            m_img_Numeric_Button.Click += new EventHandler(NumericButton_Click);
            #endregion

            #region ~~SINGLE SCREEN REMOTE IMAGE

            // Page 6 fits the whole remote onto one screen. Transport keys are at the top left,
            // Back, full screen and close along the top right, and navigation below them. A keypad
            // sits at the left from Y 127, volume, channel and mute at the right, and media menus
            // near the bottom.
            s_img_Back_Button = LoadSingleScreenImageButton(s_img_Back_Button, "Back_0.jpg", "Back_1.jpg", 131, 9, 25, 24, BranonorPanel6);
            s_img_Back_Button.Click += new EventHandler(BackButton_Click);

            s_img_MoreInfo_Button = LoadSingleScreenImageButton(s_img_MoreInfo_Button, "Moreinfo_0.jpg", "Moreinfo_1.jpg", 7, 265, 35, 24, BranonorPanel6);
            s_img_MoreInfo_Button.Click += new EventHandler(MoreInfoButton_Click);

            s_img_UP_Button = LoadSingleScreenImageButton(s_img_UP_Button, "Up_0.jpg", "Up_1.jpg", 168, 46, 27, 21, BranonorPanel6);
            s_img_UP_Button.Click += new EventHandler(UPButton_Click);

            s_img_Down_Button = LoadSingleScreenImageButton(s_img_Down_Button, "Down_0.jpg", "Down_1.jpg", 168, 100, 27, 21, BranonorPanel6);
            s_img_Down_Button.Click += new EventHandler(DownButton_Click);

            s_img_Left_Button = LoadSingleScreenImageButton(s_img_Left_Button, "Left_0.jpg", "Left_1.jpg", 140, 73, 22, 24, BranonorPanel6);
            s_img_Left_Button.Click += new EventHandler(LeftButton_Click);

            s_img_OK_Button = LoadSingleScreenImageButton(s_img_OK_Button, "Ok_0.jpg", "Ok_1.jpg", 165, 68, 33, 29, BranonorPanel6);
            s_img_OK_Button.Click += new EventHandler(EnterButton_Click);

            s_img_Right_Button = LoadSingleScreenImageButton(s_img_Right_Button, "Right_0.jpg", "Right_1.jpg", 203, 73, 22, 24, BranonorPanel6);
            s_img_Right_Button.Click += new EventHandler(RightButton_Click);

            s_img_RecTv_Button = LoadSingleScreenImageButton(s_img_RecTv_Button, "RecTv_0.jpg", "RecTv_1.jpg", 134, 220, 24, 27, BranonorPanel6);
            s_img_RecTv_Button.Click += new EventHandler(RecTVButton_Click);

            s_img_Guide_Button = LoadSingleScreenImageButton(s_img_Guide_Button, "Guide_0.jpg", "Guide_1.jpg", 148, 260, 24, 27, BranonorPanel6);
            s_img_Guide_Button.Click += new EventHandler(GuideButton_Click);

            s_img_DVDMenu_Button = LoadSingleScreenImageButton(s_img_DVDMenu_Button, "DvdMenu_0.jpg", "DvdMenu_1.jpg", 205, 220, 24, 27, BranonorPanel6);
            s_img_DVDMenu_Button.Click += new EventHandler(DVDMenuButton_Click);

            s_img_LiveTv_Button = LoadSingleScreenImageButton(s_img_LiveTv_Button, "LiveTv_0.jpg", "LiveTv_1.jpg", 189, 260, 24, 27, BranonorPanel6);
            s_img_LiveTv_Button.Click += new EventHandler(LiveTVButton_Click);

            s_img_Power_Button = LoadSingleScreenImageButton(s_img_Power_Button, "Power_0.jpg", "Power_1.jpg", 7, 9, 27, 24, BranonorPanel6);
            s_img_Power_Button.Click +=new EventHandler(PowerButton_Click);

            s_img_Rec_Button = LoadSingleScreenImageButton(s_img_Rec_Button, "Rec_0.jpg", "Rec_1.jpg", 48, 9, 27, 24, BranonorPanel6);
            s_img_Rec_Button.Click += new EventHandler(RecordButton_Click);

            s_img_Stop_Button = LoadSingleScreenImageButton(s_img_Stop_Button, "Stop_0.jpg", "Stop_1.jpg", 89, 9, 27, 24, BranonorPanel6);
            s_img_Stop_Button.Click += new EventHandler(StopButton_Click);

            s_img_Rewind_Button = LoadSingleScreenImageButton(s_img_Rewind_Button, "Rew_0.jpg", "Rew_1.jpg", 7, 43, 27, 24, BranonorPanel6);
            s_img_Rewind_Button.Click += new EventHandler(RewindButton_Click);

            s_img_Play_Button = LoadSingleScreenImageButton(s_img_Play_Button, "Play_0.jpg", "Play_1.jpg", 45, 43, 33, 24, BranonorPanel6);
            s_img_Play_Button.Click += new EventHandler(PlayButton_Click);

            s_img_Forward_Button = LoadSingleScreenImageButton(s_img_Forward_Button, "Fwd_0.jpg", "Fwd_1.jpg", 89, 43, 27, 24, BranonorPanel6);
            s_img_Forward_Button.Click += new EventHandler(ForwardButton_Click);

            s_img_Previous_Button = LoadSingleScreenImageButton(s_img_Previous_Button, "Replay_0.jpg", "Replay_1.jpg", 7, 75, 27, 24, BranonorPanel6);
            s_img_Previous_Button.Click += new EventHandler(PreviousButton_Click);

            s_img_Pause_Button = LoadSingleScreenImageButton(s_img_Pause_Button, "Pause_0.jpg", "Pause_1.jpg", 48, 75, 27, 24, BranonorPanel6);
            s_img_Pause_Button.Click += new EventHandler(PauseButton_Click);

            s_img_Next_Button = LoadSingleScreenImageButton(s_img_Next_Button, "Nextplay_0.jpg", "Nextplay_1.jpg", 89, 75, 27, 24, BranonorPanel6);
            s_img_Next_Button.Click += new EventHandler(NextButton_Click);

            s_img_Windows_Button = LoadSingleScreenImageButton(s_img_Windows_Button, "Windows_0.jpg", "Windows_1.jpg", 162, 151, 35, 25, BranonorPanel6);
            s_img_Windows_Button.Click += new EventHandler(WindowButton_Click);

            s_img_VolumeUP_Button = LoadSingleScreenImageButton(s_img_VolumeUP_Button, "VolumeUp_0.jpg", "VolumeUp_1.jpg", 130, 126, 31, 26, BranonorPanel6);
            s_img_VolumeUP_Button.Click += new EventHandler(VolumeUPButton_Click);

            s_img_VolumeDown_Button = LoadSingleScreenImageButton(s_img_VolumeDown_Button, "VolumeDown_0.jpg", "VolumeDown_1.jpg", 130, 172, 31, 26, BranonorPanel6);
            s_img_VolumeDown_Button.Click += new EventHandler(VolumeDownButton_Click);

            s_img_Mute_Button = LoadSingleScreenImageButton(s_img_Mute_Button, "Mute_0.jpg", "Mute_1.jpg", 162, 202, 39, 24, BranonorPanel6);
            s_img_Mute_Button.Click += new EventHandler(MuteButton_Click);

            s_img_ChannelUP_Button = LoadSingleScreenImageButton(s_img_ChannelUP_Button, "ChannelUp_0.jpg", "ChannelUp_1.jpg", 199, 126, 31, 26, BranonorPanel6);
            s_img_ChannelUP_Button.Click += new EventHandler(ChannelUPButton_Click);

            s_img_ChannelDown_Button = LoadSingleScreenImageButton(s_img_ChannelDown_Button, "ChannelDown_0.jpg", "ChannelDown_1.jpg", 200, 172, 31, 26, BranonorPanel6);
            s_img_ChannelDown_Button.Click += new EventHandler(ChannelDownButton_Click);

            // Keypad columns are at X 6, 45 and 86, and rows at Y 127, 162 and 197. Zero shares
            // the bottom row with Clear and Enter, one pixel higher than they are.
            s_img_1_Button = LoadSingleScreenImageButton(s_img_1_Button, "1_0.jpg", "1_1.jpg", 6, 127, 35, 24, BranonorPanel6);
            s_img_1_Button.Click += new EventHandler(Button_1_Click);

            s_img_2_Button = LoadSingleScreenImageButton(s_img_2_Button, "2_0.jpg", "2_1.jpg", 45, 127, 35, 24, BranonorPanel6);
            s_img_2_Button.Click += new EventHandler(Button_2_Click);

            s_img_3_Button = LoadSingleScreenImageButton(s_img_3_Button, "3_0.jpg", "3_1.jpg", 86, 127, 35, 24, BranonorPanel6);
            s_img_3_Button.Click += new EventHandler(Button_3_Click);

            s_img_4_Button = LoadSingleScreenImageButton(s_img_4_Button, "4_0.jpg", "4_1.jpg", 6, 162, 35, 24, BranonorPanel6);
            s_img_4_Button.Click += new EventHandler(Button_4_Click);

            s_img_5_Button = LoadSingleScreenImageButton(s_img_5_Button, "5_0.jpg", "5_1.jpg", 45, 162, 35, 24, BranonorPanel6);
            s_img_5_Button.Click += new EventHandler(Button_5_Click);

            s_img_6_Button = LoadSingleScreenImageButton(s_img_6_Button, "6_0.jpg", "6_1.jpg", 86, 162, 35, 24, BranonorPanel6);
            s_img_6_Button.Click += new EventHandler(Button_6_Click);

            s_img_7_Button = LoadSingleScreenImageButton(s_img_7_Button, "7_0.jpg", "7_1.jpg", 6, 197, 35, 24, BranonorPanel6);
            s_img_7_Button.Click += new EventHandler(Button_7_Click);

            s_img_8_Button = LoadSingleScreenImageButton(s_img_8_Button, "8_0.jpg", "8_1.jpg", 45, 197, 35, 24, BranonorPanel6);
            s_img_8_Button.Click += new EventHandler(Button_8_Click);

            s_img_9_Button = LoadSingleScreenImageButton(s_img_9_Button, "9_0.jpg", "9_1.jpg", 86, 197, 35, 24, BranonorPanel6);
            s_img_9_Button.Click += new EventHandler(Button_9_Click);

            s_img_0_Button = LoadSingleScreenImageButton(s_img_0_Button, "0_0.jpg", "0_1.jpg", 45, 235, 35, 24, BranonorPanel6);
            s_img_0_Button.Click += new EventHandler(Button_0_Click);

            s_img_Clear_Button = LoadSingleScreenImageButton(s_img_Clear_Button, "Clear_0.jpg", "Clear_1.jpg", 6, 236, 35, 24, BranonorPanel6);
            s_img_Clear_Button.Click += new EventHandler(ClearButton_Click);

            s_img_Enter_Button = LoadSingleScreenImageButton(s_img_Enter_Button, "Enter_0.jpg", "Enter_1.jpg", 86, 236, 35, 24, BranonorPanel6);
            s_img_Enter_Button.Click += new EventHandler(EnterButton_Click);

            // This toggle and the page-5 toggle share m_BoolNumericOff. A press on either one
            // flips the value that the next press of either will send.
            s_img_Numeric_Button = LoadSingleScreenToggleButton(s_img_Numeric_Button, "ABC_1.jpg", "ABC_0.jpg", 87, 265, 35, 24, BranonorPanel6);
            s_img_Numeric_Button.Click += new EventHandler(NumericButton_Click);

            s_img_Fscreen_Button = LoadSingleScreenImageButton(s_img_Fscreen_Button, "FullScreen_0.jpg", "FullScreen_1.jpg", 168, 9, 25, 24, BranonorPanel6);
            s_img_Fscreen_Button.Click += new EventHandler(FullScreenButton_Click);

            s_img_Close_Button = LoadSingleScreenImageButton(s_img_Close_Button, "Close_0.jpg", "Close_1.jpg", 206, 9, 25, 24, BranonorPanel6);
            // Both close keys run the same handler, which only hides this panel.
            s_img_Close_Button.Click += new EventHandler(CloseSingleScreen_Click);

            s_img_Closeme_Button = LoadSingleScreenImageButton(s_img_Closeme_Button, "Closeme_0.jpg", "Closeme_1.jpg", 45, 265, 35, 24, BranonorPanel6);
            s_img_Closeme_Button.Click += new EventHandler(CloseSingleScreen_Click);

            Cursor.Current = Cursors.Default;
            
            #endregion
        }

        /// <summary>
        /// Adds to pPanel the eight buttons that pages 1, 3, 4 and 5 share. Power, Windows, Home
        /// and Back go along the top; previous, OK and next along the bottom; the single-remote
        /// switch goes in the bottom left corner. If any button throws while it is built, the empty
        /// catch skips the rest of that page's buttons.
        /// </summary>
        private void AddToPanel(Panel pPanel)
        {
            // Explanation:
            // pPanel is the panel that the common buttons are added to.
            try
            {
                // Each assignment replaces the field's previous button. The earlier page keeps its
                // own copy because the copy was already added to that page's panel.
                m_img_Power_Button = LoadImageButton(m_img_Power_Button, "Power_0.jpg", "Power_1.jpg", 8, 8, 30, 28, pPanel);
                m_img_Power_Button.Click += new EventHandler(PowerButton_Click);

                m_img_Home_Button = LoadImageButton(m_img_Home_Button, "Home_0.jpg", "Home_1.jpg", 123, 16, 46, 35, pPanel);
                m_img_Home_Button.Click +=new EventHandler(HomeButton_Click);

                m_img_Windows_Button = LoadImageButton(m_img_Windows_Button, "Windows_0.jpg", "Windows_1.jpg", 64, 16, 46, 35, pPanel);
                m_img_Windows_Button.Click +=new EventHandler(WindowButton_Click);

                m_img_Back_Button = LoadImageButton(m_img_Back_Button, "Back_0.jpg", "Back_1.jpg", 179, 16, 46, 35, pPanel);
                m_img_Back_Button.Click += new EventHandler(BackButton_Click);

                m_img_LeftArrow_Button = LoadImageButton(m_img_LeftArrow_Button, "Prev_0.jpg", "Prev_1.jpg", 62, 244, 47, 35, pPanel);
                m_img_LeftArrow_Button.Click += new EventHandler(LeftArrowButton_Click);

                m_img_RightArrow_Button = LoadImageButton(m_img_RightArrow_Button, "Next_0.jpg", "Next_1.jpg", 178, 244, 47, 35, pPanel);
                m_img_RightArrow_Button.Click +=new EventHandler(RightArrowButton_Click);

                m_img_Enter_Button = LoadImageButton(m_img_Enter_Button, "Ok_0.jpg", "Ok_1.jpg", 123, 244, 47, 35, pPanel);
                m_img_Enter_Button.Click +=new EventHandler(EnterButton_Click);

                // At Y 276 and 37 high, this button ends at Y 313, inside the 320-pixel page.
                m_img_SingleRemote_Button = LoadImageButton(m_img_SingleRemote_Button, "SingleRem_0.jpg", "SingleRem_1.jpg", 6, 276, 37, 37, pPanel);
                m_img_SingleRemote_Button.Click +=new EventHandler(SingleRemoteButton_Click);

            }

            catch
            {
            }
        }

        /// <summary>
        /// The same as AddToPanel, except that the bottom-centre slot holds More Info (46 by 36)
        /// instead of OK.
        /// </summary>
        private void AddToPanel1(Panel pPanel)
        {
            // Explanation:
            // pPanel is the panel that the common buttons are added to.
            try
            {
                m_img_Power_Button = LoadImageButton(m_img_Power_Button, "Power_0.jpg", "Power_1.jpg", 8, 8, 30, 28, pPanel);
                m_img_Power_Button.Click+=new EventHandler(PowerButton_Click);

                m_img_Home_Button = LoadImageButton(m_img_Home_Button, "Home_0.jpg", "Home_1.jpg", 123, 16, 46, 35, pPanel);
                m_img_Home_Button.Click +=new EventHandler(HomeButton_Click);

                m_img_Windows_Button = LoadImageButton(m_img_Windows_Button, "Windows_0.jpg", "Windows_1.jpg", 64, 16, 46, 35, pPanel);
                m_img_Windows_Button.Click +=new EventHandler(WindowButton_Click);

                m_img_Back_Button = LoadImageButton(m_img_Back_Button, "Back_0.jpg", "Back_1.jpg", 179, 16, 46, 35, pPanel);
                m_img_Back_Button.Click +=new EventHandler(BackButton_Click);

                m_img_LeftArrow_Button = LoadImageButton(m_img_LeftArrow_Button, "Prev_0.jpg", "Prev_1.jpg", 62, 244, 47, 35, pPanel);
                m_img_LeftArrow_Button.Click += new EventHandler(LeftArrowButton_Click);

                m_img_RightArrow_Button = LoadImageButton(m_img_RightArrow_Button, "Next_0.jpg", "Next_1.jpg", 178, 244, 47, 35, pPanel);
                m_img_RightArrow_Button.Click +=new EventHandler (RightArrowButton_Click);

                // This slot replaces the Ok_0/Ok_1 Enter button that AddToPanel puts at the same
                // position.
                m_img_MoreInfo_Button = LoadImageButton(m_img_MoreInfo_Button, "Moreinfo_0.jpg", "Moreinfo_1.jpg", 123, 244, 46, 36, pPanel);
                m_img_MoreInfo_Button.Click +=new EventHandler(MoreInfoButton_Click);

                m_img_SingleRemote_Button = LoadImageButton(m_img_SingleRemote_Button, "SingleRem_0.jpg", "SingleRem_1.jpg", 6, 276, 37, 37, pPanel);
                m_img_SingleRemote_Button.Click +=new EventHandler(SingleRemoteButton_Click);
            }

            catch
            {
            }
        }

        /// <summary>
        /// Makes a plain button from two embedded resources. Their names are
        /// "ZenviNex.Images.NewRemote.ImageOFF." or "ZenviNex.Images.NewRemote.ImageON." followed
        /// by the file name, so each file must be embedded under exactly that folder path. The
        /// ImgButtonName argument is only a slot for the new object, and callers use the return
        /// value.
        /// </summary>
        private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight, Panel pControl)
        {
            // Explanation:
            // StrFileButtUp are ImageButton files (normal color) for how the button will look when the user isn't over the button.
            // StrFileButtDown are ImageButton files (highlighted) for how the button will look when the user IS over the button.
            // iX and iY are the X and Y coordinates of it's position, iWidth and iHeight are dimensions.
            // pControl is the panel that the ImageButton is added to.

            ImgButtonName = new ImageButton();
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            // GetManifestResourceStream returns null when no resource has the given name.
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NewRemote.ImageOFF." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NewRemote.ImageON." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            // A transparent back colour, which LoadSingleScreenImageButton does not set.
            ImgButtonName.BackColor = System.Drawing.Color.Transparent;

            // The page's full-size picture box was added before this button, and a control added
            // later sits behind earlier ones. BringToFront is what puts the button above the
            // background.
            pControl.Controls.Add(ImgButtonName); // Add it to the panel
            ImgButtonName.BringToFront(); // Bring it right to the front - just a precaution

            return ImgButtonName;
        }

        private ImageButton LoadToggleButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight, Panel pControl)
        {
            // Explanation:
            // StrFileButtUp are ImageButton files (normal color) for how the toggle button will look when the user is toggled ON.
            // StrFileButtDown are ImageButton files (highlighted) for how the toggle button will look when the user is toggled OFF.
            // iX and iY are the X and Y coordinates of it's position, iWidth and iHeight are dimensions.
            // pControl is the panel that the ImageButton is added to.

            ImgButtonName = new ImageButton();
            // This Type line is the only difference from LoadImageButton.
            ImgButtonName.Type = ImageButton.ButtonType.ToggleButton;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NewRemote.ImageOFF." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NewRemote.ImageON." + StrFileButtDown));
            ImgButtonName.Location = new Point(iX, iY);
            ImgButtonName.Size = new Size(iWidth, iHeight);
            ImgButtonName.BackColor = Color.Transparent;

            pControl.Controls.Add(ImgButtonName); // Add it to the panel
            ImgButtonName.BringToFront(); // Bring it right to the front - just a precaution

            return ImgButtonName;
        }

        /// <summary>
        /// The single-screen variant reads from the SingleRemote resource folder and leaves
        /// BackColor at its default. It swallows any exception from adding the button, so the
        /// caller still gets a button that may not be on the panel.
        /// </summary>
        private ImageButton LoadSingleScreenImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight, Panel pControl)
        {
            // Explanation:
            // StrFileButtUp are ImageButton files (normal color) for how the button will look when the user isn't over the button.
            // StrFileButtDown are ImageButton files (highlighted) for how the button will look when the user IS over the button.
            // iX and iY are the X and Y coordinates of it's position, iWidth and iHeight are dimensions.
            // pControl is the panel that the ImageButton is added to.
        
            ImgButtonName = new ImageButton();
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.SingleRemote.ImageOFF." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.SingleRemote.ImageON." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            
            try
            {
                // Inside the try, a failure to add or raise the button is ignored, and the method
                // still returns the new button.
                pControl.Controls.Add(ImgButtonName); // Add it to the panel
                ImgButtonName.BringToFront(); // Bring it right to the front - just a precaution
            }

            catch { }

            return ImgButtonName;
        }

        /// <summary>
        /// The toggle variant for the single screen. Unlike LoadSingleScreenImageButton, it sets a
        /// transparent BackColor and does not catch errors from adding the button.
        /// </summary>
        private ImageButton LoadSingleScreenToggleButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight, Panel pControl)
        {
            // Explanation:
            // StrFileButtUp are ImageButton files (normal color) for how the toggle button will look when the user is toggled ON.
            // StrFileButtDown are ImageButton files (highlighted) for how the toggle button will look when the user is toggled OFF.
            // iX and iY are the X and Y coordinates of it's position, iWidth and iHeight are dimensions.
            // pControl is the panel that the ImageButton is added to.

            ImgButtonName = new ImageButton();
            ImgButtonName.Type = ImageButton.ButtonType.ToggleButton;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.SingleRemote.ImageOFF." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.SingleRemote.ImageON." + StrFileButtDown));
            ImgButtonName.Location = new Point(iX, iY);
            ImgButtonName.Size = new Size(iWidth, iHeight);
            ImgButtonName.BackColor = Color.Transparent;

            pControl.Controls.Add(ImgButtonName); // Add it to the panel
            ImgButtonName.BringToFront(); // Bring it right to the front - just a precaution

            return ImgButtonName;
        }

        #endregion
        
        #region ~~BUTTON CLICK
        /// <summary>
        /// The pattern shared by the command handlers: with a connection, start the proxy's
        /// asynchronous call with no callback and no state, then return at once. Without a
        /// connection, show the No Connection box. The IAsyncResult is dropped and no End method is
        /// called, so the server's reply is never read here.
        /// </summary>
        private void Button_0_Click(object sender, EventArgs e)
        {
            try
            {
                /*
                 * ~~Converted to Begin (asynchoronous) method to prevent issues with slow connection.
                 */
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_0(null,null);
                }

                else
                {
                    // DisplayConnectionStatus shows a modal box, so the handler returns only after
                    // the user dismisses it.
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to the 1 key on both the page-5 keypad and the single-screen keypad, as each digit
        /// handler is.
        /// </summary>
        private void Button_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_1(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends digit 2 with the same connected-or-message pattern as Button_0_Click.
        /// </summary>
        private void Button_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_2(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Button_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_3(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Button_4_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_4(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Button_5_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_5(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Sends digit 6. The other digit handlers follow the same pattern.
        /// </summary>
        private void Button_6_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_6(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Button_7_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_7(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Button_8_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_8(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Button_9_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginButton_9(null,null);
                }

                else
                {                   
                    DisplayConnectionStatus();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Flips the local flag before it checks the connection, so a press while disconnected
        /// still changes the value the next press will send. If the call fails or times out, the
        /// catch swallows the error and the flag keeps its new value.
        /// </summary>
        private void NumericButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_BoolNumericOff = !(m_BoolNumericOff);
                
                if (m_boolConnectionStatus == true)
                {
                    // Unlike the other touch handlers, this call is synchronous. It holds the UI
                    // thread until the server replies or the proxy's timeout ends it.
                    BranonorWebService.NumericOffOn(m_BoolNumericOff);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
         }

        /// <summary>
        /// Wired to the common OK button on pages 1, 3, 4 and 5, and to both OK and Enter on the
        /// single screen.
        /// </summary>
        private void EnterButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginEnter(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Needs no connection, because it only shows BranonorLogOff. The finally restores the
        /// cursor even if creating that form throws.
        /// </summary>
        private void PowerButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A new BranonorLogOff is created on every press and shown by setting Visible
                // rather than with ShowDialog. The handler returns at once, and this form stays
                // open behind it.
                BranonorLogOff objLogOff = new BranonorLogOff();
                objLogOff.BringToFront();
                objLogOff.Visible = true;
            }

            catch (Exception ex)
            {

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Wired to the Windows button on every page and on the single screen. It sends the Windows
        /// key command.
        /// </summary>
        private void WindowButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginWindowsKey(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Ends this form: it drops the proxy reference, disposes the form, then closes it.
        /// m_boolConnectionStatus is left as it was.
        /// </summary>
        private void HomeButton_Click(object sender, EventArgs e)
        {
            try
            {

                // Clearing the proxy first means the form's Dispose finds it already null.
                BranonorWebService = null;
                this.Dispose();
                this.Close();

                }

            catch (Exception ex)
            {

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rotates the five Left values one place toward BranonorPanel1. From 0, 240, 480, 720, 960
        /// the panels become 240, 480, 720, 960, 0, so BranonorPanel5 wraps round onto the screen,
        /// and a second press brings BranonorPanel4.
        /// </summary>
        private void LeftArrowButton_Click(object sender, EventArgs e)
        {
            try
            {
                // BranonorPanel1.Left is overwritten on the next line, so its old value is held
                // here until BranonorPanel5 takes it.
                int firstLeft = BranonorPanel1.Left;
                BranonorPanel1.Left = BranonorPanel2.Left;
                BranonorPanel2.Left = BranonorPanel3.Left;
                BranonorPanel3.Left = BranonorPanel4.Left;
                BranonorPanel4.Left = BranonorPanel5.Left;
                BranonorPanel5.Left = firstLeft;
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Rotates the other way. From 0, 240, 480, 720, 960 the panels become 960, 0, 240, 480,
        /// 720, which puts BranonorPanel2 on screen. Five presses in either direction return to the
        /// starting layout.
        /// </summary>
        private void RightArrowButton_Click(object sender, EventArgs e)
        {
            try
            {
                // lastLeft holds BranonorPanel5's value because the next line overwrites it, and
                // BranonorPanel1 takes it at the end.
                int lastLeft = BranonorPanel5.Left;
                BranonorPanel5.Left = BranonorPanel4.Left;
                BranonorPanel4.Left = BranonorPanel3.Left;
                BranonorPanel3.Left = BranonorPanel2.Left;
                BranonorPanel2.Left = BranonorPanel1.Left;
                BranonorPanel1.Left = lastLeft;
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Slides control2 in from the right over control1's place, moving both 10 pixels per step.
        /// With control1 at 0 and 240 wide, control2 starts at 240 and reaches 0 after 24 steps,
        /// while control1 ends at -240. control3 is only moved to control2's starting position.
        /// </summary>
        private void MoveToLeft(Panel control1, Panel control2, Panel control3)
        {
            int sourceLeft = control1.Left;
            control2.Left = control1.Left + control1.Width ;
            control3.Left = control2.Left;
            // The loop stops once control2 is at or left of control1's starting Left.
            while (control2.Left > sourceLeft)
            {
                control1.Left -= 10;
                control2.Left -= 10;

                // The clamp keeps control2 at 0 or more. With control1 at 0 and 245 wide, for
                // example, the last step would give -5, and the clamp makes it 0, which also ends
                // the loop.
                if (control2.Left < 0)
                {
                    control2.Left = 0;
                }
            }
        }

        /// <summary>
        /// Slides control2 in from the left, one pixel per step, starting 20 pixels beyond its own
        /// width. With control1 at 0 and control2 240 wide, control2 starts at -260 and the loop
        /// runs 260 times, ending with control2 at 0 and control1 at 260. control3 is only set to
        /// control2's starting Left.
        /// </summary>
        private void MoveToRight(Control control1, Control control2, Control control3)
        {
            int sourceLeft = control1.Left;
            control2.Left = control1.Left - control2.Width - 20;
            control3.Left = control2.Left;
            while (control2.Left < sourceLeft)
            {
                control1.Left += 1;
                control2.Left += 1;
            }
        }

        /// <summary>
        /// Runs once when the form loads. It takes over the whole screen, tests the server and, on
        /// success, creates the proxy. The connection flag is set only here, so the state decided
        /// at load is the one every handler sees afterwards.
        /// </summary>
        private void ZenviNexForm_Load(object sender, EventArgs e)
        {
            // Setting Capture makes this form hold mouse capture, so the handle read next belongs
            // to this form. Capture is released straight afterwards.
            Capture = true;
            hwnd = ZenviNex.ZenviNexService.GetCapture();
            Capture = false;

            // Each call passes a single HIDE flag. The flags are separate bits, so each call hides
            // one shell element.
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);
            // Maximized, with no border, control box or menu, and placed at 0,0, the form covers
            // the area freed by hiding the taskbar and input-panel button.
            WindowState = FormWindowState.Maximized;
            ControlBox = false;
            Menu = null;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Location = new Point(0, 0);

            try
            {

                ZenviNex.Classes.clsConnection Connect = new clsConnection();
                // ConnectServer gets the trimmed address and port from clsMessage plus the fixed
                // name Hall. It returns a message string that is tested next.
                m_strWebService = Connect.ConnectServer(clsMessage.msg_strServerIpAddress.Trim(), clsMessage.msg_strServerPort.Trim(), "Hall");

                // Only an exact match, after both sides are trimmed, counts as success. Any other
                // reply leaves the proxy null and the flag false.
                if (m_strWebService.Trim() == clsMessage.m_MsgServerConnectionSuccess.Trim())
                {
                    BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress.Trim() + ":" + clsMessage.msg_strServerPort.Trim() + "/" + clsMessage.msg_strServerService);
                    // Synchronous calls such as NumericOffOn and the key handlers wait on the UI
                    // thread for the server's answer, for at most three seconds.
                    BranonorWebService.Timeout = 3000;
                    // Both the shared clsMessage flag and this form's own flag are set, so the
                    // result is visible outside this form as well.
                    clsMessage.msg_boolConnectionStatus = true;
                    m_boolConnectionStatus = true;
                }

                else
                {
                    clsMessage.msg_boolConnectionStatus = false;
                    m_boolConnectionStatus = false;
                }
            }
            catch
            {
                // On an exception only this form's flag is cleared, and
                // clsMessage.msg_boolConnectionStatus keeps whatever value it had.
                m_boolConnectionStatus = false;
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. The parameter is the timer's state object,
        /// which is null here.
        /// </summary>
        private void initSingleRemoteMutex(object sender)
        {
            // Controls may be touched only on the thread that created them. Invoke runs
            // InitializeSingleRemote on the UI thread and blocks this thread until it finishes.
            Invoke(new EventHandler(InitializeSingleRemote));
        }

        /// <summary>
        /// Wired to Rec on page 3 and on the single screen.
        /// </summary>
        private void RecordButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginRecord(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Stop on page 3 and on the single screen.
        /// </summary>
        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginStop(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Rewind on page 3 and on the single screen.
        /// </summary>
        private void RewindButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginRewind(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Serves the large centre Play key on page 3 and the smaller one on the single screen.
        /// </summary>
        private void PlayButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginPlay(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Disposes and then closes the form. Unlike HomeButton_Click, it does not clear the proxy
        /// reference first.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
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
        /// Wired to Forward on page 3 and on the single screen.
        /// </summary>
        private void ForwardButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginForward(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends the Previous command from the Replay images on both screens.
        /// </summary>
        private void PreviousButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginPrevious(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Pause on page 3 and on the single screen.
        /// </summary>
        private void PauseButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginPause(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends the Next command from the Nextplay images on both screens. The paging arrows use
        /// RightArrowButton_Click instead.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginNext(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to the common Back button on every page and to Back on the single screen.
        /// ClearButton_Click sends the same BeginBack.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginBack(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Serves the Up key on page 2 and the small Up on the single screen. The hardware Up key
        /// sends the same command through OnKeyDown, but synchronously.
        /// </summary>
        private void UPButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginUp(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Guide on page 2 and on the single screen.
        /// </summary>
        private void GuideButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginGuide(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Left on page 2 and on the single screen. The hardware Left key has its own
        /// synchronous path.
        /// </summary>
        private void LeftButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginLeft(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }

            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Used only by the large OK key on page 2. It sends BeginEnter exactly as
        /// EnterButton_Click does.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginEnter(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Right on page 2 and on the single screen.
        /// </summary>
        private void RightButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginRight(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Down on page 2 and on the single screen.
        /// </summary>
        private void DownButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginDown(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Live TV on page 2 and on the single screen.
        /// </summary>
        private void LiveTVButton_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginLiveTV(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }

            }

            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Wired to the full-screen key on page 3 and on the single screen.
        /// </summary>
        private void FullScreenButton_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginFullScreen(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }

            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The My Videos button on page 1.
        /// </summary>
        private void MyVideoButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginMyVideos(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends the My TV command with the same connected-or-message pattern.
        /// </summary>
        private void MyTVButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginMyTV(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The My Music button at the top of page 1.
        /// </summary>
        private void MyMusicButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginMyMusic(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The My Pictures button in the middle of page 1.
        /// </summary>
        private void MyPicturesButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginMyPictures(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to volume up on page 4 and on the single screen.
        /// </summary>
        private void VolumeUPButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginVolumeup(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to volume down on page 4 and on the single screen.
        /// </summary>
        private void VolumeDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginVolumeDown(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to Mute on page 4 and on the single screen.
        /// </summary>
        private void MuteButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginMute(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends BeginDVD from the DVD menu key on page 2 and on the single screen.
        /// </summary>
        private void DVDMenuButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginDVD(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Wired to channel up on page 4 and on the single screen.
        /// </summary>
        private void ChannelUPButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginChannelUp(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to channel down on page 4 and on the single screen.
        /// </summary>
        private void ChannelDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginChannelDown(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends BeginRecordTV from the RecTv key on page 2 and on the single screen.
        /// </summary>
        private void RecTVButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginRecordTV(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wired to More Info in page 2's bottom-centre slot and on the single screen.
        /// </summary>
        private void MoreInfoButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginMoreInfo(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Clear sends BeginBack, the same command as the Back buttons, from both keypads.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_boolConnectionStatus == true)
                {
                    BranonorWebService.BeginBack(null,null);
                }

                else
                {
                    DisplayConnectionStatus();
                }
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Shows the compact remote over the current page. BringToFront is needed because
        /// BranonorPanel6 was added to the form last and so sits behind panels 1 to 5. The pages
        /// underneath keep their Left values, so closing the compact remote returns to the same
        /// page.
        /// </summary>
        private void SingleRemoteButton_Click(object sender, EventArgs e)
        {
            try
            {
                BranonorPanel6.Visible = true;
                BranonorPanel6.BringToFront();
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Hides BranonorPanel6 only, so whichever page sits at Left 0 shows again.
        /// </summary>
        private void CloseSingleScreen_Click(object sender, EventArgs e)
        {
            try
            {
                BranonorPanel6.Visible = false;
            }

            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The modal message that the touch handlers show when m_boolConnectionStatus is false. The
        /// hardware-key handler in OnKeyDown stays silent instead.
        /// </summary>
        private void DisplayConnectionStatus()
        {
            MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
        }
        #endregion

        #region ~~LEFT,RIGHT,UP,DOWN,ENTER KEY
        /// <summary>
        /// Maps the device's direction keys and Enter to the proxy's synchronous calls, whereas the
        /// touch buttons use Begin calls. Without a connection these keys do nothing and show no
        /// message.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (Focused == false)
                Focus();

            // Any key other than the five listed is left to base.OnKeyDown alone.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    try
                    {
                        if (m_boolConnectionStatus == true)
                        {
                            // A timeout or server fault from this call lands in the empty catch,
                            // so a press can fail without any sign.
                            BranonorWebService.Up();
                        }
                    }

                    catch (Exception ex)
                    {

                    }

                    break;

                case Keys.Down:
                    try
                    {
                        if (m_boolConnectionStatus == true)
                        {
                            BranonorWebService.Down();
                        }
                    }

                    catch (Exception ex)
                    {

                    }

                    break;

                case Keys.Left:
                    try
                    {
                        if (m_boolConnectionStatus == true)
                        {
                            BranonorWebService.Left();
                        }
                    }

                    catch (Exception ex)
                    {

                    }
                    break;

                case Keys.Right:
                    try
                    {
                        if (m_boolConnectionStatus == true)
                        {
                            BranonorWebService.Right();
                        }
                    }
                
                    catch (Exception ex)
                    {

                    }

                    break;

                case Keys.Enter:
                    try
                    {
                        if (m_boolConnectionStatus == true)
                        {
                            // This is the same Enter command that the OK and Enter buttons send
                            // asynchronously.
                            BranonorWebService.Enter();
                        }

                    }

                    catch (Exception ex)
                    {

                    }
                    break;
            }

            // Runs for every key, handled or not, so KeyDown subscribers still see each press.
            base.OnKeyDown(e);
        }
        #endregion
    }
}
