/*
 * A full-screen Windows Forms screen that sends log-off, restart, shutdown, standby and power
 * requests to a remote web service, with a small panel of volume and home buttons. The constructor
 * tries to connect through clsConnection and records the result in the shared
 * clsMessage.msg_boolConnectionStatus flag, then creates the ImageButton instances. The Load
 * handler later loads images for those same instances, places them and wires their Click events,
 * so the constructor must run first. The Pressed flags of the buttons act as a single keyboard
 * selection: Up and Down move it, and Enter calls the selected button's click handler. Most
 * handlers build a new BranonorServiceService proxy and store it in the shared field before making
 * an asynchronous Begin call.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using ZenviNex.Classes;
using ZenviNex.BranonorWebReference;
/// <summary>
/// This Window Class Is Called To LogOff/Shutdown/Restart/StandBy Windows
/// </summary>
namespace ZenviNex
{  
    /// <summary>
    ///     These Constants Are Used To Show or Hide the StartMenu and TaskBar
    /// </summary>
    public class BranonorLogOff : System.Windows.Forms.Form
    {
        /// <summary>
        /// Flag values passed one at a time to ZenviNexService.SHFullScreen. Only the three HIDE
        /// values are used, in the Load handler, so after this form loads the taskbar, the start
        /// icon and the SIP button stay hidden.
        /// </summary>
        private const uint SHFS_SHOWTASKBAR = 0x0001;
        private const uint SHFS_HIDETASKBAR = 0x0002;
        private const uint SHFS_SHOWSIPBUTTON = 0x0004;
        private const uint SHFS_HIDESIPBUTTON = 0x0008;
        private const uint SHFS_SHOWSTARTICON = 0x0010;
        private const uint SHFS_HIDESTARTICON = 0x0020;
        
        //Declares The ImageButton, Which Are Used In This Form
        private ZenviNex.ImageButton imgPower;
        /// <summary>
        /// imgNetwork is created disabled in the constructor. imgPower is created there too, but
        /// neither gets images or a place on the form. imgPower still takes part in the Up/Down
        /// selection cycle in OnKeyDown.
        /// </summary>
        private ZenviNex.ImageButton imgNetwork;
        private ZenviNex.ImageButton imgClose;
        private ZenviNex.ImageButton imgLogoff;
        private ZenviNex.ImageButton imgShutdown;
        private ZenviNex.ImageButton imgRestart;
        private ZenviNex.ImageButton imgStandby;
        /// <summary>
        /// imgBack's handler closes and disposes this form, and Enter reaches it when it is the
        /// selected button.
        /// </summary>
        private ZenviNex.ImageButton imgBack;
        private ZenviNex.ImageButton imgVolumeUp;
        private ZenviNex.ImageButton imgHome;
        private ZenviNex.ImageButton imgVolumeDown;
        
        /// <summary>
        /// Loaded from the Logoff resource folder in the constructor and drawn unscaled at the form
        /// origin by OnPaintBackground, in place of the default background fill.
        /// </summary>
        private Image m_Imagebackground = null;
        /// <summary>
        /// Volume strip bitmap from the MainScreen resource folder, shown through pbVolumeStrips
        /// inside panelVolume.
        /// </summary>
        private Image m_ImagePictureBox = null;
        /// <summary>
        /// A 240x24 strip at y=296 along the bottom of the 240x320 client area. It holds the strip
        /// picture plus the volume-down, home and volume-up buttons, and InitializeComponent
        /// creates it with Visible set to false.
        /// </summary>
        private System.Windows.Forms.Panel panelVolume;
        private System.Windows.Forms.PictureBox pbVolumeStrips;
        /// <summary>
        /// Ticks every 2000 ms once Load enables it. The volume and home handlers switch it off
        /// during their call and back on in their finally block, imgBack_Click disposes it, and its
        /// Tick handler has an empty body.
        /// </summary>
        private System.Windows.Forms.Timer tmrVolumeStrip;
        /// <summary>
        /// Replaced by a new Container right after InitializeComponent, and disposed in Dispose
        /// when not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
       
        /// <summary>
        /// Window handle taken in the Load handler through GetCapture while this form holds mouse
        /// capture. It is then passed to every SHFullScreen call.
        /// </summary>
        private IntPtr hwnd;
        
        /// <summary>
        /// Defines the Webservice Class
        /// </summary>
        private BranonorServiceService BranonorWebService = null;
        /// <summary>
        /// Reply text from ConnectServer. It is only compared, after trimming, with the success
        /// message to decide the connection status.
        /// </summary>
        private string m_strWebService = null;
        

        /// <summary>
        /// Constructor Of This Class
        /// </summary>
        public BranonorLogOff()
        {
            // Must run before anything else, because the rest of the constructor uses
            // pbVolumeStrips, panelVolume and tmrVolumeStrip, which are created only here.
            InitializeComponent();
            components = new System.ComponentModel.Container();

            // Any exception in this block, including a null reply from ConnectServer making Trim
            // throw, lands in the catch below and leaves the status false.
            try
            {
                //Connects To Branonor Server
                clsConnection objServerConnectionDlg = null;
                // The trimmed server address, port and room from clsMessage are handed to
                // ConnectServer. Its string reply is then trimmed and compared with
                // clsMessage.m_MsgServerConnectionSuccess.
                objServerConnectionDlg = new clsConnection();
                m_strWebService = objServerConnectionDlg.ConnectServer(clsMessage.msg_strServerIpAddress.Trim(),
                                                                        clsMessage.msg_strServerPort.Trim(),
                                                                        clsMessage.msg_strServerRoom.Trim());
                // Check If connection is established
                if (m_strWebService.Trim() == clsMessage.m_MsgServerConnectionSuccess.Trim())
                {
                    clsMessage.msg_boolConnectionStatus = true;
                    //get URL location of web service            
                    BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                }
                else
                {
                    // When the connection fails, BranonorWebService stays null. The power actions
                    // build their own proxy; volume-up and home use this field.
                    clsMessage.msg_boolConnectionStatus = false;
                }
            }
            catch
            {
                // A failed connection still lets the form open. Later handlers check or rebuild
                // the connection themselves.
                clsMessage.msg_boolConnectionStatus = false;  
            }

            // A separate try so that a failed connection does not stop the buttons from being
            // created. If any step in here throws, for example a Bitmap built from a missing
            // manifest resource, the rest of this block is skipped without a message.
            try
            {
                //Initialise all Image buttons, which are used in this form
    
            imgPower = new ImageButton();
            // These instances are only created here. Images, positions and click handlers are
            // attached in the Load handler, which depends on the fields being non-null.
            imgNetwork = new ImageButton();
            imgNetwork.Enabled = false;
            imgClose = new ImageButton();
            imgLogoff = new ImageButton();
            imgRestart = new ImageButton();
            imgShutdown = new ImageButton();
            imgStandby = new ImageButton();
            imgBack = new ImageButton();
            imgVolumeUp = new ImageButton();
            imgVolumeDown = new ImageButton();
            imgHome = new ImageButton();

            // Manifest resource names are the default namespace plus the folder path with dots, so
            // the strip and the background come from two different image folders.
            m_ImagePictureBox = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen.VolumeStrip.jpg"));
            
            //Loads the background image of this form
            m_Imagebackground = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Logoff.MainScreen.jpg"));
                      
            // The strip picture is already a child of panelVolume from InitializeComponent. This
            // gives it its bitmap.
            pbVolumeStrips.Image = m_ImagePictureBox;
             //Add The VolumeStrip Picture To the Panel Of VolumeStrip
            this.panelVolume.Controls.Add(this.pbVolumeStrips);
            // Puts the strip picture on top of the panel for now. The three panel buttons added in
            // Load call BringToFront themselves, so they end up above the strip.
            this.pbVolumeStrips.BringToFront();
            // The attached MouseMove handler has an empty body.
            this.MouseMove += new MouseEventHandler(this.BranonorLogOff_MouseMove);
            
            //Handles The Tick event of the Volume Strip timer
            this.tmrVolumeStrip.Tick += new System.EventHandler(this.tmrVolumeStrip_Tick);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This method is calles to intialize the components of this Form 
        /// </summary>
        private void InitializeComponent()
        {
            this.panelVolume = new System.Windows.Forms.Panel();
            this.pbVolumeStrips = new System.Windows.Forms.PictureBox();
            this.tmrVolumeStrip = new System.Windows.Forms.Timer();
            this.panelVolume.Controls.Add(this.pbVolumeStrips);
            this.panelVolume.Location = new System.Drawing.Point(0, 296);
            this.panelVolume.Size = new System.Drawing.Size(240, 24);
            this.panelVolume.Visible = false;
            this.pbVolumeStrips.Size = new System.Drawing.Size(240, 24);
            this.tmrVolumeStrip.Interval = 2000;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = Color.FromArgb(8, 97, 189);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelVolume);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Branonor Pocket Remote Client";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.BranonorLogOff_Load);
        }

        /// <summary>
        /// Clean up any components, which are used by this Form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is never null once the constructor has run, because it is assigned a new
            // Container there.
            if (components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Runs after base disposal on every call, whether disposing is true or false, so each
            // disposal of this form also forces a full garbage collection.
            GC.SuppressFinalize(this);
            GC.Collect();
        }
       
        /// <summary>
        /// This method paints the background images on this form
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Draw background
            e.Graphics.DrawImage(m_Imagebackground, 0, 0);
        }

       
        #region Button Click Events of all ImageButtons

        /// <summary>
        /// This method is called when this window is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BranonorLogOff_Load(System.Object sender, System.EventArgs e)
        {
            // Hide the Taskbar and Start Menu
            this.Capture = true;
            // Capture is set true so that GetCapture returns this form's window handle, and then
            // it is released straight away. The three SHFullScreen calls each pass a single flag,
            // so the taskbar, start icon and SIP button are hidden one after another.
            hwnd = ZenviNexService.GetCapture();
            this.Capture = false; 
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDETASKBAR);
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESTARTICON);
            ZenviNexService.SHFullScreen(hwnd, SHFS_HIDESIPBUTTON);

            // Repeats the borderless, maximized, menu-less settings from InitializeComponent and
            // pins the form to the screen origin after the shell calls.
            this.WindowState = FormWindowState.Maximized;
            this.ControlBox = false;
            this.Menu = null;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Location = new System.Drawing.Point(0, 0);
            // Any failure while loading button images drops the remaining buttons and event wiring
            // and also leaves the timer off, with no message.
            try
            {
                // The locals shadow the fields, but each Load method returns the same instance it
                // was given, so they are the field objects. The five power buttons are 165x32 at
                // x=66, stacked 47 px apart: y = 54, 101, 148, 195, 242. Back is 57x28 at (172,
                // 286).
                ImageButton imgClose = LoadImageButton(this.imgClose, "Close_0.jpg", "Close_1.jpg", 66, 54, 165, 32);
                ImageButton imgLogoff = LoadImageButton(this.imgLogoff, "Logoff_0.jpg", "Logoff_1.jpg", 66, 101, 165, 32);
                ImageButton imgRestart = LoadImageButton(this.imgRestart, "Restart_0.jpg", "Restart_1.jpg", 66, 148, 165, 32);
                ImageButton imgShutdown = LoadImageButton(this.imgShutdown, "Shutdown_0.jpg", "Shutdown_1.jpg", 66, 195, 165, 32);
                ImageButton imgStandby = LoadImageButton(this.imgStandby, "Standby_0.jpg", "Standby_1.jpg", 66, 242, 165, 32);
                ImageButton imgBack = LoadImageButton(this.imgBack, "Back_0.jpg", "Back_1.jpg", 172, 286, 57, 28);
                // Panel buttons use coordinates relative to panelVolume. They sit at x = 6, 103
                // and 203, 2 px down, and are 20 px tall inside the 24 px panel.
                ImageButton imgVolumeDown = LoadImageButtonToPanel(this.imgVolumeDown, "VolumeDown_0.jpg", "VolumeDown_1.jpg", 6, 2, 30, 20);
                ImageButton imgVolumeUp = LoadImageButtonToPanel(this.imgVolumeUp, "VolumeUp_0.jpg", "VolumeUp_1.jpg", 203, 2, 30, 20);
                ImageButton imgHome = LoadImageButtonToPanel(this.imgHome, "Home_0.jpg", "Home_1.jpg", 103, 2, 31, 20);

                //Handles the different click events of various ImageButtons
                imgClose.Click += new System.EventHandler(this.imgClose_Click);
                // Each power button's handler also clears the other buttons' Pressed flags, which
                // keeps the keyboard selection in step with mouse clicks.
                imgLogoff.Click += new System.EventHandler(this.imgLogoff_Click);
                imgRestart.Click += new System.EventHandler(this.imgRestart_Click);
                imgShutdown.Click += new System.EventHandler(this.imgShutdown_Click);
                imgStandby.Click += new System.EventHandler(this.imgStandby_Click);
                imgBack.Click += new System.EventHandler(this.imgBack_Click);
                
                // Only these three handlers check the connection flag before calling the service.
                imgVolumeDown.Click += new System.EventHandler(this.imgVolumeDown_Click);
                imgVolumeUp.Click += new System.EventHandler(this.imgVolumeUp_Click);
                imgHome.Click += new System.EventHandler(this.imgHome_Click);
                
                //Start Timer For VolumeStrip
                tmrVolumeStrip.Enabled = true;
             }
            catch
            {
            }
        }

        /// <summary>
        /// This Event is raised when the Connection statues is changed
        /// </summary>
        /// <param name="ConnectionStatus"></param>
        private void objConnectionChecker_Changed(bool ConnectionStatus)
        {
        }

        /// <summary>
        /// This method is called when Key "Close(Power)" is clicked on this screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgClose_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is set here and always put back to the default in the outer finally,
            // even when the inner catch swallows an error.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                try
                {
                    // The else-if chain clears only the first pressed button it finds in this
                    // order. It relies on at most one button being selected, unlike the other
                    // power handlers, which clear every flag.
                    if (this.imgLogoff.Pressed)
                    {
                        this.imgLogoff.Pressed = false;
                    }
                    else if (this.imgRestart.Pressed)
                    {
                        this.imgRestart.Pressed = false;
                    }
                    else if (this.imgShutdown.Pressed)
                    {
                        this.imgShutdown.Pressed = false;
                    }
                    else if (this.imgStandby.Pressed)
                    {
                        this.imgStandby.Pressed = false;
                    }
                    else if (this.imgBack.Pressed)
                    {
                        this.imgBack.Pressed = false;
                    }
                    else if (this.imgPower.Pressed)
                    {
                        this.imgPower.Pressed = false;
                    }
                    // Marks Close as the keyboard selection so that Up and Down continue from
                    // here.
                    this.imgClose.Pressed = true;
                    // A new proxy is built on every click and overwrites the shared field. Unlike
                    // the other power actions, no confirmation is asked first.
                    BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Starts the power call asynchronously with no callback or state, so its
                    // outcome is never collected here. Exceptions raised while building or
                    // starting it are swallowed by the catch below.
                    BranonorWebService.BeginPower(null, null);
                }
                catch
                {
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// This method is raised when a key is Pressed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Placeholder sender and event arguments for when Enter calls a click handler
            // directly.
            Object obj = new Object();
            System.EventArgs ev = new System.EventArgs();
            // Takes focus back so that later key presses keep reaching this override.
            if (!this.Focused)
            {
                this.Focus();
            }
            switch (e.KeyCode)
            {
                // Up moves the selection backwards around the cycle Close, Logoff, Restart,
                // Shutdown, Standby, Back, Power and wraps. Close goes to Power, Power goes to
                // Back, and with nothing selected Close becomes selected.
                case Keys.Up:
                    try
                    {
                        if (this.imgClose.Pressed)
                        {
                            this.imgClose.Pressed = false;
                            this.imgPower.Pressed = true;
                        }
                        else if (this.imgLogoff.Pressed)
                        {
                            this.imgLogoff.Pressed = false;
                            this.imgClose.Pressed = true;
                        }
                        else if (this.imgRestart.Pressed)
                        {
                            this.imgRestart.Pressed = false;
                            this.imgLogoff.Pressed = true;
                        }
                        else if (this.imgShutdown.Pressed)
                        {
                            this.imgShutdown.Pressed = false;
                            this.imgRestart.Pressed = true;
                        }
                        else if (this.imgStandby.Pressed)
                        {
                            this.imgStandby.Pressed = false;
                            this.imgShutdown.Pressed = true;
                        }
                        else if (this.imgBack.Pressed)
                        {
                            this.imgBack.Pressed = false;
                            this.imgStandby.Pressed = true;
                        }
                        else if (this.imgPower.Pressed)
                        {
                            this.imgPower.Pressed = false;
                            this.imgBack.Pressed = true;
                        }
                        else
                        {
                            this.imgClose.Pressed = true;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    break;
                // Down walks the same cycle forwards. Standby goes to Back, Back to Power, Power
                // wraps to Close, and with nothing selected Close becomes selected.
                case Keys.Down:
                    try
                    {
                        if (this.imgClose.Pressed)
                        {
                            this.imgClose.Pressed = false;
                            this.imgLogoff.Pressed = true;
                        }
                        else if (this.imgLogoff.Pressed)
                        {
                            this.imgLogoff.Pressed = false;
                            this.imgRestart.Pressed = true;
                        }
                        else if (this.imgRestart.Pressed)
                        {
                            this.imgRestart.Pressed = false;
                            this.imgShutdown.Pressed = true;
                        }
                        else if (this.imgShutdown.Pressed)
                        {
                            this.imgShutdown.Pressed = false;
                            this.imgStandby.Pressed = true;
                        }
                        else if (this.imgStandby.Pressed)
                        {
                            this.imgStandby.Pressed = false;
                            this.imgBack.Pressed = true;
                        }
                        else if (this.imgBack.Pressed)
                        {
                            this.imgBack.Pressed = false;
                            this.imgPower.Pressed = true;
                        }
                        else if (this.imgPower.Pressed)
                        {
                            this.imgPower.Pressed = false;
                            this.imgClose.Pressed = true;
                        }
                        else
                        {
                            this.imgClose.Pressed = true;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    break;
                // Left and Right are accepted but change nothing.
                case Keys.Left:
                    break;
                case Keys.Right:
                    break;
                // Enter runs the handler of the first selected button, checked in the order Close,
                // Logoff, Restart, Shutdown, Standby, Back. A selected Power button, or no
                // selection, does nothing.
                case Keys.Enter:
                    try
                    {
                        if (this.imgClose.Pressed)
                        {
                            this.imgClose_Click(obj, ev);
                        }
                        else if (this.imgLogoff.Pressed)
                        {
                            this.imgLogoff_Click(obj, ev);
                        }
                        else if (this.imgRestart.Pressed)
                        {
                            this.imgRestart_Click(obj, ev);
                        }
                        else if (this.imgShutdown.Pressed)
                        {
                            this.imgShutdown_Click(obj, ev);
                        }
                        else if (this.imgStandby.Pressed)
                        {
                            this.imgStandby_Click(obj, ev);
                        }
                        else if (this.imgBack.Pressed)
                        {
                            this.imgBack_Click(obj, ev);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    break;
            }
            // The base handler is called after the selection logic for every key, including the
            // ones ignored above.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// This method is called when Key "StandBy(Power)" is clicked on this screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgStandby_Click(object sender, System.EventArgs e)
        {
            // Wait cursor for the whole handler. The outer finally restores it even if the dialog
            // or the service call fails.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                try
                {
                    // Independent if statements clear every other selected button, unlike the
                    // else-if chain in imgClose_Click. This leaves Standby as the only selection.
                    if (this.imgLogoff.Pressed)
                    {
                        this.imgLogoff.Pressed = false;
                    }
                    if (this.imgRestart.Pressed)
                    {
                        this.imgRestart.Pressed = false;
                    }
                    if (this.imgShutdown.Pressed)
                    {
                        this.imgShutdown.Pressed = false;
                    }
                    if (this.imgClose.Pressed)
                    {
                        this.imgClose.Pressed = false;
                    }
                    if (this.imgBack.Pressed)
                    {
                        this.imgBack.Pressed = false;
                    }
                    if (this.imgPower.Pressed)
                    {
                        this.imgPower.Pressed = false;
                    }
                    this.imgStandby.Pressed = true;
                    // The request is only sent if the user answers Yes, and the selection stays on
                    // Standby either way.
                    DialogResult Result = MessageBox.Show("Do you want to really make Windows StandBy? ", "StandBy Windows", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Compares the enum's name rather than the value: DialogResult.Yes.ToString()
                    // is "Yes", which ToUpper turns into "YES". Any other answer skips the call.
                    if (Result.ToString().ToUpper() == "YES")
                    {
                        // The RestartOptions member is converted to its integer value, and that
                        // integer is the only argument sent to BeginExitWindows.
                        int param = Convert.ToInt32(RestartOptions.StandBy);
                        // The wait cursor is set again after the dialog closes, just before the
                        // proxy is built.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                        // Asynchronous call with no callback, so the result is never collected.
                        // Any exception is swallowed by the catch below.
                        BranonorWebService.BeginExitWindows(param, null, null);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// This method is called when Key "Restart(Power)" is clicked on this screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgRestart_Click(object sender, System.EventArgs e)
        {
            // Unlike the other power handlers, no wait cursor is set before the dialog. It is set
            // only after a Yes answer, and the finally still resets it.
            try
            {
                try
                {
                    // Clears every other button's selection so that Restart is the only one left
                    // selected.
                    if (this.imgLogoff.Pressed)
                    {
                        this.imgLogoff.Pressed = false;
                    }
                    if (this.imgClose.Pressed)
                    {
                        this.imgClose.Pressed = false;
                    }
                    if (this.imgShutdown.Pressed)
                    {
                        this.imgShutdown.Pressed = false;
                    }
                    if (this.imgStandby.Pressed)
                    {
                        this.imgStandby.Pressed = false;
                    }
                    if (this.imgBack.Pressed)
                    {
                        this.imgBack.Pressed = false;
                    }
                    if (this.imgPower.Pressed)
                    {
                        this.imgPower.Pressed = false;
                    }
                    this.imgRestart.Pressed = true;
                    DialogResult Result = MessageBox.Show("Do you want to really Restart Windows? ", "Restart Windows", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result.ToString().ToUpper() == "YES")
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // Same pattern as the standby handler, but it sends the Restart option's
                        // integer value on a freshly built proxy.
                        int param = Convert.ToInt32(RestartOptions.Restart);
                        BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                        BranonorWebService.BeginExitWindows(param, null, null);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// This method is called when Key "Shutdown" is clicked on this screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgShutdown_Click(object sender, System.EventArgs e)
        {
            // Wait cursor for the whole handler, restored in the outer finally.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                try
                {
                    // Clears all other selections so that Shutdown is the only one left selected.
                    if (this.imgLogoff.Pressed)
                    {
                        this.imgLogoff.Pressed = false;
                    }
                    if (this.imgClose.Pressed)
                    {
                        this.imgClose.Pressed = false;
                    }
                    if (this.imgRestart.Pressed)
                    {
                        this.imgRestart.Pressed = false;
                    }
                    if (this.imgStandby.Pressed)
                    {
                        this.imgStandby.Pressed = false;
                    }
                    if (this.imgBack.Pressed)
                    {
                        this.imgBack.Pressed = false;
                    }
                    if (this.imgPower.Pressed)
                    {
                        this.imgPower.Pressed = false;
                    }
                    this.imgShutdown.Pressed = true;
                    DialogResult Result = MessageBox.Show("Do you want to really Shutdown Windows? ", "Shutdown Windows", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result.ToString().ToUpper() == "YES")
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // ShutDown's integer value is what BeginExitWindows receives.
                        int param = Convert.ToInt32(RestartOptions.ShutDown);
                        // An inner try around building the proxy and starting the call. Its errors
                        // are swallowed here, so the outer catch does not see them.
                        try
                        {
                            BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                            BranonorWebService.BeginExitWindows(param, null, null);
                        }
                        catch
                        {
                            
                        }
                    }
                }
                catch
                {
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// This method is called when Key "Back(Power)" is clicked on this screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgBack_Click(object sender, System.EventArgs e)
        {
            // Stops the timer before disposing it so that no Tick is queued during teardown. The
            // form is then disposed and closed in that order, with any exception ignored.
            try
            {
                // Resets the cursor first, because this handler never sets the wait cursor.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //Kill Timer
                tmrVolumeStrip.Enabled = false;
                tmrVolumeStrip.Dispose();
                this.Dispose(true);
                this.Close();
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// This method logs the current user off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgLogoff_Click(object sender, System.EventArgs e)
        {
            // Wait cursor for the whole handler, restored in the outer finally.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                try
                {
                    // Clears all other selections so that Logoff is the only one left selected.
                    if (this.imgShutdown.Pressed)
                    {
                        this.imgShutdown.Pressed = false;
                    }
                    if (this.imgClose.Pressed)
                    {
                        this.imgClose.Pressed = false;
                    }
                    if (this.imgRestart.Pressed)
                    {
                        this.imgRestart.Pressed = false;
                    }
                    if (this.imgStandby.Pressed)
                    {
                        this.imgStandby.Pressed = false;
                    }
                    if (this.imgBack.Pressed)
                    {
                        this.imgBack.Pressed = false;
                    }
                    if (this.imgPower.Pressed)
                    {
                        this.imgPower.Pressed = false;
                    }
                    this.imgLogoff.Pressed = true;
                    DialogResult Result = MessageBox.Show("Do you want to really LogOff Windows? ", "LogOff Windows", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result.ToString().ToUpper() == "YES")
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // Sends LogOff's integer value through BeginExitWindows on a newly built
                        // proxy, and only after a Yes answer.
                        int param = Convert.ToInt32(RestartOptions.LogOff);
                        BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                        BranonorWebService.BeginExitWindows(param, null, null);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// This method takes data of Imagebutton to be loaded as parameters and Loads ImageButton with the supplied images
        /// </summary>
        /// <param name="ImgButtonName"></param>
        /// <param name="StrFileButtUp"></param>
        /// <param name="StrFileButtDown"></param>
        /// <param name="iX"></param>
        /// <param name="iY"></param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        private ImageButton LoadImageButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            // Plain button behaviour, as opposed to ToggleButton in LoadImageToggleButton.
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            // The name is built as prefix plus file name; "Close_0.jpg" becomes
            // "ZenviNex.Images.Logoff.Close_0.jpg". Files ending in _0 are the up image and files
            // ending in _1 the down image.
            ImgButtonName.ImageButtonUp = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Logoff." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Logoff." + StrFileButtDown));
            // The location is relative to the form's client area, and the background copies the
            // form's blue so that the edges blend in.
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            // The control is added to the form itself and the same instance is returned, so
            // callers and fields refer to one object.
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// This method takes data of Imagebutton to be loaded as parameters and Loads ImageButton with the supplied images
        /// </summary>
        /// <param name="ImgButtonName"></param>
        /// <param name="StrFileButtUp"></param>
        /// <param name="StrFileButtDown"></param>
        /// <param name="iX"></param>
        /// <param name="iY"></param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        private ImageButton LoadImageButtonToPanel(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            // Same steps as LoadImageButton, but images come from the MainScreen folder, so
            // "VolumeUp_0.jpg" becomes "ZenviNex.Images.MainScreen.VolumeUp_0.jpg".
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.MainScreen." + StrFileButtDown));
            // The location is relative to panelVolume, not to the form.
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            // Added to the panel and brought to the front so that it is drawn above the strip
            // picture sharing the panel.
            this.panelVolume.Controls.Add(ImgButtonName);
            ImgButtonName.BringToFront();
            return ImgButtonName;
        }

        /// <summary>
        /// This method takes data of Imagetogglebutton to be loaded as parameters and Loads ImageButton with the supplied images
        /// </summary>
        /// <param name="ImgButtonName"></param>
        /// <param name="StrFileButtUp"></param>
        /// <param name="StrFileButtDown"></param>
        /// <param name="iX"></param>
        /// <param name="iY"></param>
        /// <param name="iWidth"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        private ImageButton LoadImageToggleButton(ImageButton ImgButtonName, string StrFileButtUp, string StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            // Same as LoadImageButton except that the button type is ToggleButton. Images come
            // from the Logoff folder and the button is added to the form.
            ImgButtonName.Type = ImageButton.ButtonType.ToggleButton;
            ImgButtonName.ImageButtonUp = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Logoff." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Logoff." + StrFileButtDown));
            ImgButtonName.Location = new System.Drawing.Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// This method is called when VolumeDown button is pressed on this screen.
        /// perform the ations for clicking volumedown button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgVolumeDown_Click(object sender, System.EventArgs e)
        {
            // Turns the timer off for the duration of the call. The finally turns it back on and
            // resets the cursor, even after an error or a "no connection" message.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                // Check the connection status
                if (clsMessage.msg_boolConnectionStatus)
                {
                    // Unlike volume-up and home, this builds a new proxy before the call and
                    // stores it in the shared field.
                    BranonorWebService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Started asynchronously with no callback, so failures of the remote call
                    // itself are not reported here.
                    BranonorWebService.BeginVolumeDown(null, null);
                }
                else
                {
                    // No Connection Established
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //Start Timer For VolumeStrip
                tmrVolumeStrip.Enabled = true;
            }
        }


        /// <summary>
        /// This method is called when VolumeUp button is pressed on this screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgVolumeUp_Click(object sender, System.EventArgs e)
        {
            // Same timer and cursor handling as imgVolumeDown_Click.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                tmrVolumeStrip.Enabled = false;
                // Check the connection status
                if (clsMessage.msg_boolConnectionStatus)
                {
                    // Reuses the proxy already in the field instead of building one. While the
                    // flag is true the field has been set by the constructor or by an earlier
                    // handler. Errors are swallowed by the catch below.
                    BranonorWebService.BeginVolumeup(null, null);
                }
                else
                {
                    // No Connection Established
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //Start Timer For VolumeStrip
                tmrVolumeStrip.Enabled = true;
            }
        }


        /// <summary>
        /// This method is called when KHOME button is pressed on this screen.
        /// perform the ations for clicking KHOME button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgHome_Click(object sender, System.EventArgs e)
        {
            // Same timer and cursor handling as the volume handlers.
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                tmrVolumeStrip.Enabled = false;
                // Check the connection status
                if (clsMessage.msg_boolConnectionStatus)
                {
                    // Uses the existing proxy just as volume-up does, and starts the windows-key
                    // call asynchronously with no callback.
                    BranonorWebService.BeginWindowsKey(null, null);
                }
                else
                {
                    // No Connection Established
                    MessageBox.Show("No Connection Established", "Branonor Pocket Remote");
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //Start Timer For VolumeStrip
                tmrVolumeStrip.Enabled = true;
            }

        }

        /// <summary>
        /// Empty Tick handler. The timer is only switched on and off by the other handlers and does
        /// no work when it fires.
        /// </summary>
        private void tmrVolumeStrip_Tick(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// This event is raised when mouse is moved over Branonor form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BranonorLogOff_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion
    }
}
