/*
 * Runs the full-screen main menu of a pocket remote. It hides the device's taskbar, Start icon and
 * input-panel button, then builds nine menu image buttons and a three-button volume strip from
 * embedded JPEG resources. Button clicks and the Up, Down and Enter keys lead to handlers that
 * either open another form or send an asynchronous web service request. Each request's URL is
 * rebuilt from the shared clsMessage settings, and a request is sent only while
 * clsMessage.msg_boolConnectionStatus is true. One timer refreshes that flag through
 * VerifyConnection, first almost at once and then every 60 seconds. A second timer hides the
 * volume strip two seconds after it is shown or last used.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Reflection;

using ZenviNex.Classes;
using ZenviNex.BranonorWebReference;

//******************************************************************************
//Module Filename:      BranonorMainForm.cs
//Description:          Main UI form, all other forms will be called from here. This form also contains links to all the UI buttons. 
//******************************************************************************
namespace ZenviNex
{
    /// <summary>
    /// BranonorMainForm class
    /// </summary>
    public class BranonorMainForm : System.Windows.Forms.Form
    {
        #region Declarations
        /// <summary>
        /// SHFullScreen flags come in show and hide pairs; only the hide values are used, in
        /// BranonorMainForm_Load.
        /// </summary>
        private const uint SHFS_SHOWTASKBAR = 0x0001;
        private const uint SHFS_HIDETASKBAR = 0x0002;
        /// <summary>
        /// Each flag is a distinct bit, 0x0001 through 0x0020, so a show value and its hide value
        /// never overlap.
        /// </summary>
        private const uint SHFS_SHOWSIPBUTTON = 0x0004;
        private const uint SHFS_HIDESIPBUTTON = 0x0008;
        private const uint SHFS_SHOWSTARTICON = 0x0010;
        private const uint SHFS_HIDESTARTICON = 0x0020;
          
        /// <summary>
        /// Loaded from an embedded resource in InitializeImageButtons and drawn at the top-left
        /// corner on every background paint.
        /// </summary>
        private Image m_Imagebackground = null;
        /// <summary>
        /// Strip image shown behind the three volume-panel buttons through pbVolumeStrips.
        /// </summary>
        private Image m_ImagePictureBox = null;

        /// <summary>
        /// The index order is a contract with the Enter case of OnKeyDown: 0 Power, 1 Restore, 2
        /// Speaker, 3 Exit, 4 Now Playing, 5 Remote, 6 Music, 7 Radio, 8 Settings. Reordering the
        /// buttons here requires the same change in that switch.
        /// </summary>
        private ImageButton[] ImgButtons;
        /// <summary>
        /// The three volume buttons sit on panelVolume rather than in ImgButtons, so keypad
        /// navigation never selects them and they can only be tapped while the panel is visible.
        /// </summary>
        private ImageButton imgVolumeUP;
        private ImageButton imgHome;
        private ImageButton imgVolumeDown;

        /// <summary>
        /// Set in BranonorMainForm_Load and used only for the SHFullScreen calls.
        /// </summary>
        IntPtr hwnd;

		private System.Windows.Forms.Label lblRelease;
		/// <summary>
		/// A 240x24 strip along the bottom of the 240x320 screen, hidden until the Speaker button
		/// shows it and hidden again by tmrVolumeStrip.
		/// </summary>
		private System.Windows.Forms.Panel panelVolume;
		private System.Windows.Forms.PictureBox pbVolumeStrips;
		/// <summary>
		/// Used as a one-shot countdown: its tick handler disables it, and the volume handlers
		/// disable and re-enable it to restart the two seconds.
		/// </summary>
		private System.Windows.Forms.Timer tmrVolumeStrip;
		/// <summary>
		/// Drives the periodic VerifyConnection calls; its interval is changed at run time by the
		/// constructor and by its own tick handler.
		/// </summary>
		private System.Windows.Forms.Timer tmrConnectionCheck;
        private System.ComponentModel.Container components = null;
        private BranonorServiceService BranonorWebService;
        /// <summary>
        /// Created in the constructor and used only by VerifyConnection. If it is null, the
        /// resulting exception there is caught and the status stays false.
        /// </summary>
        private clsConnection clsConnect;				
        /// <summary>
        /// Receives the reply text from ConnectServer, which VerifyConnection compares with the
        /// success message.
        /// </summary>
        private string m_strWebService;
        /// <summary>
        /// Once true, later Dispose calls skip everything, including base.Dispose.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Keypad cursor into ImgButtons. Down selects the button at the counter and then
        /// increments it, while Up decrements first and then selects. From the starting value 3,
        /// Down selects Exit and leaves 4, whereas Up selects Speaker and leaves 2.
        /// </summary>
        private int intImageIndexCtr = 3;
        /// <summary>
        /// In milliseconds; applied after every check.
        /// </summary>
        private int intConnectionCheckInterval = 60000; //60 seconds
        #endregion
        
        #region BranonorMainForm
        /// <summary>
        /// BranonorMainForm constructor
        /// </summary>
        public BranonorMainForm()
		{ 
            // Must run before InitializeImageButtons, which uses panelVolume and pbVolumeStrips
            // created here.
            InitializeComponent();
            
            try
            {
                // Overrides the designer's 30000 ms: the first check runs as soon as the screen
                // does, and each tick then sets the 60-second interval.
                tmrConnectionCheck.Interval = 1;

                this.InitializeImageButtons();

                // If this constructor throws, clsConnect stays null, the catch below marks the
                // connection as down, and every later VerifyConnection keeps it down.
                this.clsConnect = new clsConnection();
            }
            catch
            {
                // Makes every server button show "No Connection Established" until the first
                // connection tick overwrites the flag.
                clsMessage.msg_boolConnectionStatus = false;
            }
		}
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The guard makes a second call, for example the one Close triggers after
            // imgExit_Click has already disposed, a no-op.
            if (!disposed)
            {
                try
                {
                    // Container components are released only on an explicit dispose. The timers
                    // below are stopped on both paths.
                    if (disposing)
                    {
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }

                    #region ConnectionCheck
                    // Each timer has its own try, so a failure stopping one still lets the other
                    // be stopped.
                    try
                    {
                        this.tmrConnectionCheck.Enabled = false;
                        this.tmrConnectionCheck.Dispose();
                    }
                    catch
                    {
                    }
                    #endregion

                    #region VolumeStrip
                    try
                    {
                        this.tmrVolumeStrip.Enabled = false;
                        this.tmrVolumeStrip.Dispose();
                    }
                    catch
                    {
                    }
                    #endregion

                    // Set only after both timers have been handled, and only if neither try block
                    // let an exception escape.
                    disposed = true;
                }
                finally
                {
                    // Runs even if the steps above throw, so the base form is always released on
                    // the first call.
                    base.Dispose( disposing );
                    GC.SuppressFinalize(this);
                    GC.Collect();
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRelease = new System.Windows.Forms.Label();
            this.panelVolume = new System.Windows.Forms.Panel();
            this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
            this.tmrVolumeStrip = new System.Windows.Forms.Timer();
            this.tmrConnectionCheck = new System.Windows.Forms.Timer();
            // 
            // lblRelease
            // 
            this.lblRelease.ForeColor = System.Drawing.SystemColors.Info;
            this.lblRelease.Location = new System.Drawing.Point(5, 300);
            this.lblRelease.Size = new System.Drawing.Size(230, 20);
            this.lblRelease.Text = "Release Date  : Feburary 07, 2005";
            this.lblRelease.Visible = false;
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
            this.tmrVolumeStrip.Enabled = true;
            this.tmrVolumeStrip.Interval = 2000;
            this.tmrVolumeStrip.Tick += new System.EventHandler(this.tmrVolumeStrip_Tick);
            // 
            // tmrConnectionCheck
            // 
            this.tmrConnectionCheck.Enabled = true;
            this.tmrConnectionCheck.Interval = 30000;
            this.tmrConnectionCheck.Tick += new System.EventHandler(this.tmrConnectionCheck_Tick);
            // 
            // BranonorMainForm
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = System.Drawing.Color.FromArgb(8, 97, 189);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelVolume);
            this.Controls.Add(this.lblRelease);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Branonor Pocket Remote ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.BranonorMainForm_Load);
        }
        #endregion

        #region OnPaintBackground
        /// <summary>
        /// OnPaintBackground
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // base.OnPaintBackground is not called, so this image alone paints the background and
            // the form's BackColor fill is never drawn.
            e.Graphics.DrawImage(this.m_Imagebackground,0, 0);
        }
        #endregion

        #region OnKeyDown
        /// <summary>
        /// OnKeyDown
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keeps keyboard focus on the form so that later key presses also arrive here.
            if (!this.Focused)
            {
                this.Focus();
            }

            System.Windows.Forms.Keys pKey = e.KeyCode;
   
            switch (pKey)
            {
                case System.Windows.Forms.Keys.Up:
                    try
                    {
                        // Only one button at a time is shown as pressed. All are cleared before
                        // the next one is selected.
                        for (int intPointer = 0; intPointer < this.ImgButtons.Length; intPointer++)
                        {
                            if (this.ImgButtons[intPointer].Pressed)
                            {
                                this.ImgButtons[intPointer].Pressed = false;
                            }
                        }
                        // Wraps below the first button. A counter of 0 becomes 9, and the
                        // pre-decrement on the next line selects index 8, Settings.
                        this.intImageIndexCtr = (this.intImageIndexCtr <= 0) ? this.ImgButtons.Length : this.intImageIndexCtr;
                        // The pre-decrement leaves the counter on the selected index. For example,
                        // 4 becomes 3 and selects Exit.
                        this.ImgButtons[--this.intImageIndexCtr].Pressed = true;
                    }
                    catch(Exception exc)
                    {
                    }
                    // A null entry in ImgButtons makes this case throw. The catch ignores it and
                    // the selection simply does not move.
                    break;
                case System.Windows.Forms.Keys.Down:
                    try
                    {
                        for (int intPointer = 0; intPointer < this.ImgButtons.Length; intPointer++)
                        {
                            if (this.ImgButtons[intPointer].Pressed)
                            {
                                this.ImgButtons[intPointer].Pressed = false;
                            }
                        }
                        // Wraps past the last button. A counter of 9 becomes 0, so Down selects
                        // Power and leaves the counter at 1.
                        this.intImageIndexCtr = (this.intImageIndexCtr > this.ImgButtons.Length - 1) ? 0 : this.intImageIndexCtr;
                        // The post-increment leaves the counter one past the selected index, so an
                        // Up right after a Down reselects the same button.
                        this.ImgButtons[this.intImageIndexCtr++].Pressed = true;
                    }
                    catch(Exception exc)
                    {
                    }
                    break;
                // Left and Right do nothing here and only reach the base handler.
                case System.Windows.Forms.Keys.Left:
                    break;
                case System.Windows.Forms.Keys.Right:
                    break;
                // Enter acts on whichever button is currently shown as pressed, calling the same
                // handler as a tap on it.
                case System.Windows.Forms.Keys.Enter:
                    //temp variables for the null event and event arguments instance for the non-whidbey compatibility
                    object oSender = new object();
                    // The handlers ignore both arguments, so placeholder objects are enough.
                    System.EventArgs oMouseEvent = new System.EventArgs();
                    try
                    {
                        // The loop always overwrites this value when the array has entries. If no
                        // button is pressed, the loop ends at the last index, 8, and Enter opens
                        // Settings.
                        int intIndexer = 3;
                        for (int intPointer = 0; intPointer < this.ImgButtons.Length; intPointer++)
                        {
                            intIndexer = intPointer;
                            if (this.ImgButtons[intPointer].Pressed)
                            {
                                break;
                            }
                        }
                        // Each case matches a slot set up in InitializeImageButtons. A change to
                        // either side must be mirrored in the other.
                        switch (intIndexer)
                        {
                            case 0:
                                imgPower_Click(oSender,oMouseEvent);
                                break;
                            case 1:
                                imgRestore_Click(oSender,oMouseEvent);
                                break;
                            case 2:
                                imgSpeaker_Click(oSender, oMouseEvent);
                                break;
                            case 3:
                                // Exit disposes and closes the form before base.OnKeyDown below
                                // runs.
                                imgExit_Click(oSender, oMouseEvent);
                                break;
                            case 4:
                                imgNowPlaying_Click(oSender, oMouseEvent);
                                break;
                            case 5:
                                imgRemote_Click(oSender, oMouseEvent);
                                break;
                            case 6:
                                imgMusic_Click(oSender, oMouseEvent);
                                break;
                            case 7:
                                imgRadio_Click(oSender, oMouseEvent);
                                break;
                            case 8:
                                imgSettings_Click(oSender, oMouseEvent);
                                break;
                            default:
                                imgNowPlaying_Click(oSender, oMouseEvent);
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                    finally
                    {
                        // Only clears the local references. No handler keeps them.
                        oSender = null;
                        oMouseEvent = null;
                    }
                    break;
            }
            // Called after the key is handled, so the base class still processes every key,
            // including the Up, Down and Enter keys handled above.
            base.OnKeyDown(e);
        }
        #endregion
        
        #region BranonorMainForm_Load
        /// <summary>
        /// BranonorMainForm Load event
        /// </summary>
        private void BranonorMainForm_Load(object sender, System.EventArgs e)
        {
            //Capture Window and hide the SIP Button and Start Menu Bar
            this.Capture = true;
            // While Capture is true this form holds the mouse capture, so GetCapture returns this
            // form's window handle for the SHFullScreen calls.
            hwnd = ZenviNexService.GetCapture();
            // Releases the capture right away so normal taps reach the buttons.
            this.Capture = false;
            // One call per flag: taskbar, then Start icon, then input-panel button.
            ZenviNexService.SHFullScreen(this.hwnd, SHFS_HIDETASKBAR); 
            ZenviNexService.SHFullScreen(this.hwnd, SHFS_HIDESTARTICON);
            ZenviNexService.SHFullScreen(this.hwnd, SHFS_HIDESIPBUTTON);

            //Set required properties of Form
            this.WindowState = FormWindowState.Maximized;
            // Repeats the designer's border and box settings after the shell change and pins the
            // form to the screen origin.
            this.ControlBox = false;
            this.Menu=null;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Location = new System.Drawing.Point(0,0);
            
            // The designer starts this timer enabled. Stopping it here keeps the first tick from
            // hiding a panel that was never shown, and the Speaker button starts it when needed.
            this.tmrVolumeStrip.Enabled = false;
        }
        #endregion

        #region InitializeImageButtons
        /// <summary>
        /// InitializeImageButtons
        /// </summary>
        private void InitializeImageButtons()
        {
            // A single try covers every step. A missing resource or any other failure stops all
            // later steps silently, and buttons not yet created stay null in ImgButtons.
            try
            {
                // Replaces the designer's null container, so Dispose(true) has a container to
                // dispose.
                this.components = new System.ComponentModel.Container();
                // Manifest resource names are the default namespace plus the folder path, joined
                // by dots. A wrong name gives a null stream and the Bitmap constructor throws.
                this.m_Imagebackground = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.MainScreen.jpg"));

                this.m_ImagePictureBox = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
                this.pbVolumeStrips.Image = this.m_ImagePictureBox;
                this.panelVolume.Controls.Add(this.pbVolumeStrips);
                // Puts the strip image on top within the panel. The volume buttons added later are
                // brought to the front in turn, so they draw over it.
                this.pbVolumeStrips.BringToFront();            
            
                #region ImageButton Declarations
                //ImageButton Array
                this.ImgButtons = new ImageButton[9];

                //ImageButtons
                this.imgHome = new ImageButton();
                this.imgVolumeDown = new ImageButton();
                this.imgVolumeUP = new ImageButton();
                #endregion

                #region Power
                // Each menu button follows the same steps: an up and a down image, a position and
                // size, the form's BackColor behind it, addition to the form, and its Click
                // handler. The top row holds four small 30x28 buttons at y 8 or 9.
                this.ImgButtons[0] = new ImageButton();
                this.ImgButtons[0].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[0].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Power_0.jpg"));
                this.ImgButtons[0].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Power_1.jpg"));
                this.ImgButtons[0].Location = new System.Drawing.Point(9,8);
                this.ImgButtons[0].Size = new System.Drawing.Size(30, 28);
                this.ImgButtons[0].BackColor = this.BackColor;
                // Added as child controls, so they draw over the background image painted by
                // OnPaintBackground.
                this.Controls.Add(this.ImgButtons[0]);
                this.ImgButtons[0].Click += new System.EventHandler(this.imgPower_Click);
                #endregion

                #region Restore
                this.ImgButtons[1] = new ImageButton();
                this.ImgButtons[1].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[1].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Restore_0.jpg"));
                this.ImgButtons[1].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Restore_1.jpg"));
                this.ImgButtons[1].Location = new System.Drawing.Point(43, 8);
                this.ImgButtons[1].Size = new System.Drawing.Size(30, 28);
                this.ImgButtons[1].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[1]);
                this.ImgButtons[1].Click += new System.EventHandler(this.imgRestore_Click);
                #endregion
                
                #region Speaker
                this.ImgButtons[2] = new ImageButton();
                this.ImgButtons[2].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[2].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_0.jpg"));
                this.ImgButtons[2].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Speaker_1.jpg"));
                // Speaker is 28x26 at y 9, slightly smaller than its 30x28 neighbours.
                this.ImgButtons[2].Location = new System.Drawing.Point(77, 9);
                this.ImgButtons[2].Size = new System.Drawing.Size(28, 26);
                this.ImgButtons[2].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[2]);
                this.ImgButtons[2].Click += new System.EventHandler(this.imgSpeaker_Click);
                #endregion
                
                #region Exit
                this.ImgButtons[3] = new ImageButton();
                this.ImgButtons[3].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[3].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Exit_0.jpg"));
                this.ImgButtons[3].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Exit_1.jpg"));
                // Exit sits at the right end of the top row, leaving a gap between Speaker and
                // Exit.
                this.ImgButtons[3].Location = new System.Drawing.Point(201,8);
                this.ImgButtons[3].Size = new System.Drawing.Size(30, 28);
                this.ImgButtons[3].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[3]);
                this.ImgButtons[3].Click += new System.EventHandler(this.imgExit_Click);
                #endregion
                
                #region NowPlaying
                this.ImgButtons[4] = new ImageButton();
                this.ImgButtons[4].Type = ImageButton.ButtonType.Button;    
                this.ImgButtons[4].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.NowPlaying_0.jpg"));
                this.ImgButtons[4].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.NowPlaying_1.jpg"));
                // The five wide 165x32 buttons share x 66 and are spaced 47 pixels apart: y 54,
                // 101, 148, 195 and 242.
                this.ImgButtons[4].Location = new System.Drawing.Point(66, 54);
                this.ImgButtons[4].Size = new System.Drawing.Size(165, 32);
                this.ImgButtons[4].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[4]);
                this.ImgButtons[4].Click += new System.EventHandler(this.imgNowPlaying_Click);
                #endregion
                
                #region Remote
                this.ImgButtons[5] = new ImageButton();
                this.ImgButtons[5].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[5].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Remote_0.jpg"));
                this.ImgButtons[5].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Remote_1.jpg"));
                // Second wide button, at y 54 + 47 = 101.
                this.ImgButtons[5].Location = new System.Drawing.Point(66, 101);
                this.ImgButtons[5].Size = new System.Drawing.Size(165, 32);
                this.ImgButtons[5].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[5]);
                this.ImgButtons[5].Click += new System.EventHandler(this.imgRemote_Click);
                #endregion
                
                #region My Music
                this.ImgButtons[6] = new ImageButton();
                this.ImgButtons[6].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[6].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Music_0.jpg"));
                this.ImgButtons[6].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Music_1.jpg"));
                // Third wide button, at y 148.
                this.ImgButtons[6].Location = new System.Drawing.Point(66, 148);
                this.ImgButtons[6].Size = new System.Drawing.Size(165, 32);
                this.ImgButtons[6].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[6]);
                this.ImgButtons[6].Click += new System.EventHandler(this.imgMusic_Click);
                #endregion
                
                #region My Radio
                this.ImgButtons[7] = new ImageButton();
                this.ImgButtons[7].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[7].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Radio_0.jpg"));
                this.ImgButtons[7].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Radio_1.jpg"));
                // Fourth wide button, at y 195.
                this.ImgButtons[7].Location = new System.Drawing.Point(66, 195);
                this.ImgButtons[7].Size = new System.Drawing.Size(165, 32);
                this.ImgButtons[7].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[7]);
                this.ImgButtons[7].Click += new System.EventHandler(this.imgRadio_Click);
                #endregion
                
                #region Settings
                this.ImgButtons[8] = new ImageButton();
                this.ImgButtons[8].Type = ImageButton.ButtonType.Button;
                this.ImgButtons[8].ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Settings_0.jpg"));
                this.ImgButtons[8].ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Settings_1.jpg"));
                // Last wide button, at y 242. With a height of 32 it ends at y 274, above the
                // panel that starts at y 296.
                this.ImgButtons[8].Location = new System.Drawing.Point(66, 242);
                this.ImgButtons[8].Size = new System.Drawing.Size(165, 32);
                this.ImgButtons[8].BackColor = this.BackColor;
                this.Controls.Add(this.ImgButtons[8]);
                this.ImgButtons[8].Click += new System.EventHandler(this.imgSettings_Click);
                #endregion

                #region VolumeDown
                this.imgVolumeDown = new ImageButton();
                this.imgVolumeDown.Type = ImageButton.ButtonType.Button;
                this.imgVolumeDown.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeDown_0.jpg"));
                this.imgVolumeDown.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeDown_1.jpg"));
                // Panel coordinates, not screen coordinates: 6 pixels from the left of the
                // 240-pixel panel, near its top.
                this.imgVolumeDown.Location = new System.Drawing.Point(6,2);
                this.imgVolumeDown.Size = new System.Drawing.Size(30, 20);
                this.imgVolumeDown.BackColor=this.BackColor;
                // Added to the panel rather than the form, so it is shown and hidden together with
                // the panel.
                this.panelVolume.Controls.Add(imgVolumeDown);
                this.imgVolumeDown.BringToFront();
                this.imgVolumeDown.Click += new System.EventHandler(imgVolDown_Click);
                #endregion

                #region VolumeUp
                this.imgVolumeUP = new ImageButton();
                this.imgVolumeUP.Type = ImageButton.ButtonType.Button;
                this.imgVolumeUP.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeUp_0.jpg"));
                this.imgVolumeUP.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeUp_1.jpg"));
                // Right end of the panel: x 203 plus width 30 ends at 233 of 240.
                this.imgVolumeUP.Location = new System.Drawing.Point(203,2);
                this.imgVolumeUP.Size = new System.Drawing.Size(30, 20);
                this.imgVolumeUP.BackColor=this.BackColor;
                this.panelVolume.Controls.Add(imgVolumeUP);
                this.imgVolumeUP.BringToFront();
                this.imgVolumeUP.Click += new System.EventHandler(imgVolUp_Click);
                #endregion

                #region Home Button
                this.imgHome = new ImageButton();	
                this.imgHome.Type=ImageButton.ButtonType.Button;
                this.imgHome.ImageButtonUp = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Home_0.jpg"));
                this.imgHome.ImageButtonDown = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.Home_1.jpg"));
                // Between the two volume buttons, at x 103 with width 31.
                this.imgHome.Location = new System.Drawing.Point(103,2);
                this.imgHome.Size = new System.Drawing.Size(31,20);
                this.imgHome.BackColor=this.BackColor;
                    
                this.panelVolume.Controls.Add(imgHome);
                this.imgHome.BringToFront();
                // Wired like the volume buttons. The handler sends a request and restarts the hide
                // countdown.
                this.imgHome.Click += new System.EventHandler(imgHome_Click);
                #endregion
            }
            catch
            {
            }
        }
        #endregion

        #region imgPower Click event
        /// <summary>
        /// Power button click event - Will Logoff the connection and close the application
        /// </summary>
        private void imgPower_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            try
            {
                // Unlike the other handlers, this clearing loop has its own try, so a null button
                // does not stop the log-off form from opening.
                for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
                {
                    if (this.ImgButtons[intIndexer].Pressed)
                    {
                        this.ImgButtons[intIndexer].Pressed = false;
                    }
                }
            }
            catch
            {
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A new log-off form is created on each tap and shown without blocking, so this
                // handler returns at once and the main form stays open behind it.
                BranonorLogOff BranonorLogoff = new BranonorLogOff();
                BranonorLogoff.BringToFront();
                BranonorLogoff.Visible = true;
            }
            catch
            {
            }
            finally
            {
                // Resets the cursor in all cases. The wait cursor only covers the time taken to
                // create the form.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region imgRestore Click event
        /// <summary>
        /// Restore button click event - Will make the MediaCenter go to full screen mode
        /// </summary>
        private void imgRestore_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
            {
                // This loop has no try, so a null entry throws out of the handler before the
                // connection check.
                if (this.ImgButtons[intIndexer].Pressed)
                {
                    this.ImgButtons[intIndexer].Pressed = false;
                }
            }
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Relies on the flag last written by VerifyConnection. No request is attempted
                // while it is false.
                if (clsMessage.msg_boolConnectionStatus)
                {
                    // Built fresh from the clsMessage address, port and service name on each tap.
                    this.BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // No callback and no state are passed, so the handler does not wait for or
                    // read the reply. Errors raised here are swallowed by the catch.
                    this.BranonorWebService.BeginFullScreen(null, null);
                }
                else
                {
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch(Exception exc)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region imgExit Click event
        /// <summary>
        /// Exit button click event - Will close the application
        /// </summary>
        private void imgExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Disposes first. The form then finds disposed set, so its own dispose path skips
                // everything.
                this.Dispose(true);
            }
            catch 
            {
            }
            try
            {
                this.Close();
                // Runs after Close, so the message loop ends even if Close throws.
                Application.Exit();
            }
            catch
            {
            }
        }
        #endregion

        #region imgNowPlaying Click event
        /// <summary>
        /// Now Playing button click event - View the Queue list
        /// </summary>
        private void imgNowPlaying_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
            {
                if (this.ImgButtons[intIndexer].Pressed)
                {
                    this.ImgButtons[intIndexer].Pressed = false;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Each tap opens a new, separate queue form. Nothing here closes or reuses an
                // earlier one.
                BranonorQueue BranonorQueueForm = new BranonorQueue();
                BranonorQueueForm.Visible = true;
                BranonorQueueForm.BringToFront();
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

        #region imgRemote Click event
        /// <summary>
        /// Remote button click event - View the Source list and control playback
        /// </summary>
        private void imgRemote_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
            {
                if (this.ImgButtons[intIndexer].Pressed)
                {
                    this.ImgButtons[intIndexer].Pressed = false;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The local variable shares its name with its type. Each tap creates and shows a
                // new instance.
                ZenviNexForm ZenviNexForm = new ZenviNexForm();
                ZenviNexForm.BringToFront();
                ZenviNexForm.Visible = true;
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

        #region imgMusic Click event
        /// <summary>
        /// Music button click event - View the music list
        /// </summary>
        private void imgMusic_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
            {
                if (this.ImgButtons[intIndexer].Pressed)
                {
                    this.ImgButtons[intIndexer].Pressed = false;
                }
            }
            
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Same pattern as the other menu buttons: a new music form, shown without
                // blocking.
                BranonorMusic BranonorMusicForm = new BranonorMusic();
                BranonorMusicForm.BringToFront();
                BranonorMusicForm.Visible = true;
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
        
        #region imgRadio Click event
        /// <summary>
        /// Radio button click event - View the radio list
        /// </summary>
        private void imgRadio_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
            {
                if (this.ImgButtons[intIndexer].Pressed)
                {
                    this.ImgButtons[intIndexer].Pressed = false;
                }
            }
            
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A new radio form on each tap.
                BranonorRadio BranonorRadioForm = new BranonorRadio();
                BranonorRadioForm.BringToFront();
                BranonorRadioForm.Visible = true;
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
        
        #region imgSettings Click event
        /// <summary>
        /// Settings button click event - Allow listener to make changes to their connection and listening settings
        /// </summary>
        private void imgSettings_Click(object sender, System.EventArgs e)
        {
            int intIndexer;
            //Make sure all buttons are deselected
            for (intIndexer = 0; intIndexer < this.ImgButtons.Length; intIndexer++)
            {
                if (this.ImgButtons[intIndexer].Pressed)
                {
                    this.ImgButtons[intIndexer].Pressed = false;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A new settings form. Any changes it makes to the clsMessage server fields are
                // picked up by the next request or connection check here.
                BranonorSettings BranonorSettingsForm = new BranonorSettings();
                BranonorSettingsForm.BringToFront();
                BranonorSettingsForm.Visible = true;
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

        #region imgVolDown Click event
        /// <summary>
        /// imgVolDown Click event
        /// </summary>
        private void imgVolDown_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Stops the hide countdown while the request is sent, so the panel cannot vanish
                // in the middle of a tap.
                this.tmrVolumeStrip.Enabled = false;

                if (clsMessage.msg_boolConnectionStatus)
                {
                    this.BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Asynchronous begin call with no callback, so the reply is not awaited.
                    this.BranonorWebService.BeginVolumeDown(null, null);
                }
                else
                {
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (Exception exc)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // Re-enabling the timer restarts its full two seconds, so each volume tap keeps
                // the panel visible for another two seconds.
                this.tmrVolumeStrip.Enabled = true;
            }
        }
        #endregion

        #region imgVolUp Click event
        /// <summary>
        /// imgVolUp Click event
        /// </summary>
        private void imgVolUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Same countdown handling as volume down: stop before the request and restart in
                // finally.
                this.tmrVolumeStrip.Enabled = false;
                if (clsMessage.msg_boolConnectionStatus)
                {
                    this.BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Asynchronous volume-up request, sent only when the connection flag is true.
                    this.BranonorWebService.BeginVolumeup(null, null);
                }
                else
                {
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (Exception exc)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.tmrVolumeStrip.Enabled = true;
            }
        }
        #endregion

        #region imgHome Click event
        /// <summary>
        /// imgHome Click event
        /// </summary>
        private void imgHome_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The Home button follows the same countdown handling as the volume buttons.
                this.tmrVolumeStrip.Enabled = false;

                if (clsMessage.msg_boolConnectionStatus)
                {
                    this.BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Sends BeginWindowsKey to the server asynchronously, with no callback.
                    this.BranonorWebService.BeginWindowsKey(null, null);
                }
                else
                {
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (Exception exc)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.tmrVolumeStrip.Enabled = true;
            }
        }
        #endregion

        #region imgSpeaker_Click event
        /// <summary>
        /// imgSpeaker_Click
        /// </summary>
        private void imgSpeaker_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shows the volume strip and starts the two-second countdown that
                // tmrVolumeStrip_Tick ends by hiding it again.
                this.panelVolume.Visible=true;
                this.tmrVolumeStrip.Enabled = true;
            }
            catch
            {
            }
        }
        #endregion

        #region VerifyConnection
        /// <summary>
        /// This function verifies if valid connection is established using the current connection settings only.
        /// </summary>
        private void VerifyConnection()
        {
            // Stays false unless the server reply matches the success message, so any failure path
            // leaves the connection marked as down.
            bool boolNetwork=false;
            
            try
            {
                // Loopback address, used to detect a device with no network address.
                String NetworkIP="127.0.0.1";
                {
                    // If the host's first resolved address is the loopback address, the server is
                    // not contacted and the status becomes false. An empty address list throws and
                    // is caught below, with the same result.
                    if(!Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString().Equals(NetworkIP))
                    {
                        try
                        {
                            // Sends the trimmed address, port and room settings. The returned text
                            // decides the status.
                            m_strWebService = clsConnect.ConnectServer(clsMessage.msg_strServerIpAddress.Trim(),clsMessage.msg_strServerPort.Trim(),clsMessage.msg_strServerRoom.Trim());
                            // Both sides are trimmed before the exact comparison. Any other reply,
                            // such as an error text, leaves the status false.
                            if(m_strWebService.Trim().Equals(clsMessage.m_MsgServerConnectionSuccess.Trim()))
                            {
                                boolNetwork=true;//to enable online connection
                            }
                            else
                            {
                                // An exception in ConnectServer or in Trim on a null reply skips
                                // this branch. The inner catch then leaves the status false.
                                boolNetwork=false;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                boolNetwork = false;
            }
            finally
            {
                // Written on every call, whatever happened above, so it replaces the false set by
                // the constructor or the result of the previous check.
                ZenviNex.Classes.clsMessage.msg_boolConnectionStatus = boolNetwork;
            }
        }
        #endregion

        #region VolumeStrip enabler
        /// <summary>
        /// VolumeStrip enabler
        /// </summary>
        private void tmrVolumeStrip_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Disabling makes this a single tick: the panel hides once, and the timer stays
                // off until a Speaker or volume-panel tap enables it again.
                this.tmrVolumeStrip.Enabled = false;
                this.panelVolume.Visible = false;
            }
            catch
            {
            }
        }
        #endregion

        #region Connection Check enabler
        /// <summary>
        /// Connection Check enabler
        /// </summary>
        private void tmrConnectionCheck_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Stopping the timer during the check and re-enabling it afterwards makes the
                // interval count from the end of each check, not from its start.
                this.tmrConnectionCheck.Enabled = false;
                try
                {
                    this.VerifyConnection();
                    // The first tick runs with the 1 ms interval set in the constructor. From here
                    // on, checks are 60 seconds apart.
                    this.tmrConnectionCheck.Interval = this.intConnectionCheckInterval;
                }
                catch
                {
                }
                // Re-enabled even if the check failed, so checking continues for the life of the
                // form.
                this.tmrConnectionCheck.Enabled = true;
            }
            catch
            {
            }
            
        }
        #endregion
    }
}
