/*
 * Shows a full-screen registration screen that either accepts an activation code or lets the user
 * run a ten-day trial, and its Main picks between this screen and the main form. Main reads the
 * EntryForm registry value at startup, and the Load handler reads the EntryPoint value to work out
 * the trial state. The Verify and Try Later handlers then open the main form and hide this one. A
 * correct code also writes EntryForm so that later starts skip this screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;


using ZenviNex;


namespace ZenviNex
{
	public class BranonorRegistrationForm : System.Windows.Forms.Form
	{
				
		private ImageButton imgTryLater;
		private ImageButton imgVerify;
		private ImageButton imgKeyBoard;
		private ImageButton imgExit;
		private ImageLabelButton imgDaysLeft;

		private System.Drawing.Image m_Imagebackground = null;
		
		private System.Windows.Forms.TextBox txtRegCode;
		
		private IntPtr hwnd;
		
		/// <summary>
		/// Bit flags passed to SHFullScreen. Each call in the Load handler passes one flag to hide
		/// one shell element.
		/// </summary>
		private const uint SHFS_SHOWTASKBAR = 0x0001;
		private const uint SHFS_HIDETASKBAR = 0x0002;
		private const uint SHFS_SHOWSIPBUTTON = 0x0004;
		private const uint SHFS_HIDESIPBUTTON = 0x0008;
		private const uint SHFS_SHOWSTARTICON = 0x0010;
		private const uint SHFS_HIDESTARTICON = 0x0020;

		/// <summary>
		/// Shows the soft input panel when passed true and hides it when passed false.
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern bool SipShowIM(bool dwFlag);

		[DllImport("coredll.dll")]
		public static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

		/// <summary>
		/// The fields must stay in this order because sequential layout makes the struct match the
		/// native SYSTEMTIME field by field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct SYSTEMTIME
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}
		
		/// <summary>
		/// Holds the last state sent to SipShowIM, so the keyboard button can toggle the panel from
		/// whatever the text box focus left it at.
		/// </summary>
		private bool boolShowKeyboard = false;

		/// <summary>
		/// Set by the KeyDown handler and read by the KeyPress handler that follows it for the same
		/// key.
		/// </summary>
		private bool boolNonNumberEntered = false;
		/// <summary>
		/// Becomes 1 on the first Backspace. From then on the KeyPress filter lets control
		/// characters through, and nothing in this class sets it back to 0.
		/// </summary>
		private int intKeyBack = 0;
		/// <summary>
		/// The raw EntryPoint value read in Load, kept so the Try Later handler can decrypt it
		/// again without reading the registry.
		/// </summary>
		private String strRegValue = "";
		/// <summary>
		/// Marker compared against the stored EntryPoint value once its last character is removed.
		/// A match means the trial has not started yet.
		/// </summary>
		private String strNewTextValue = "First";
		private String strDaysLeft = " Days Left";

        /// <summary>
        /// Trial length in days, used both for the expiry check and for the days-left text.
        /// </summary>
        private int NoofDaysforTrial = 10;
		

		private MyRegistry objMyRegistry = null;

		public BranonorRegistrationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Load += new EventHandler(BranonorRegistrationForm_Load);
			this.txtRegCode.GotFocus += new System.EventHandler(this.txtRegCode_GotFocus);
			this.txtRegCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRegCode_KeyDown);
            this.txtRegCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRegCode_KeyPress);


			objMyRegistry = new MyRegistry();
			
			// The background is loaded before the buttons. An exception from any resource load
			// jumps to the empty catch, and every button after that point is left without images
			// or a Click handler.
			try
			{

				imgTryLater = new ImageButton();
				imgVerify = new ImageButton();
                imgKeyBoard = new ImageButton();
                imgExit = new ImageButton();
				imgDaysLeft = new ImageLabelButton();

                m_Imagebackground = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Registration.Registration.jpg"));

                // LoadImageButton returns the button it was given, so the Click handler is
                // attached in the same statement. The coordinates place each button on the 240x295
                // client area.
                LoadImageButton(imgTryLater, "TryLater_0.jpg", "TryLater_1.jpg", 149, 168, 81, 25).Click += new EventHandler(this.imgTryLater_Click);
                LoadImageButton(imgVerify, "Verify_0.jpg", "Verify_1.jpg", 61, 168, 81, 25).Click += new EventHandler(this.imgVerify_Click);
                LoadImageButton(imgKeyBoard, "Keyboard_0.jpg", "Keyboard_1.jpg", 161, 118, 29, 20).Click += new EventHandler(this.imgKeyboard_Click);
                LoadImageButton(imgExit, "Exit_0.jpg", "Exit_0.jpg", 203, 1, 28, 27).Click += new EventHandler(this.imgExit_Click);
				// Disabled so that it only shows the days-left text and does not respond to taps.
				LoadImageLabelButton(imgDaysLeft, "DaysLeft_0.jpg", "DaysLeft_0.jpg", 59, 60, 143, 24).Enabled = false;
			}
			catch 
			{}

		}


		/// <summary>
		/// Shows a screen only when the EntryForm registry value exists. A value of 0 starts the
		/// registration form and any other number starts the main form. A value that is not a
		/// number makes Convert.ToInt32 throw, and the empty catch then ends the program without
		/// showing anything.
		/// </summary>
		static void Main() 
		{
			// The screens call the server with Begin... then End... on this thread. Under Mono, with
			// its WinForms synchronization context installed here, such a call now and then waited
			// out its whole timeout for an answer the server had already sent, and read as a
			// failure. The forms' thread therefore runs without that context, as the tests' does.
			WindowsFormsSynchronizationContext.AutoInstall = false;

			try
			{
				String strEntryForm;

                if (MyRegistry.CheckRegEntry("\\SOFTWARE\\BranonorMedia", "EntryForm").Equals(0))
                {
                    strEntryForm = "";
                    MyRegistry.GetStringValue("\\SOFTWARE\\BranonorMedia", "EntryForm", ref strEntryForm);

                    if (Convert.ToInt32(strEntryForm).Equals(0))
                    {
                        Application.Run(new BranonorRegistrationForm());
                    }
                    else
                    {
                        Application.Run(new BranonorMainForm());
                    }
                }
			
            }
			catch 
			{}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Draws the embedded bitmap at the origin in place of the usual fill with BackColor.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.DrawImage(m_Imagebackground, 0, 0);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtRegCode = new System.Windows.Forms.TextBox();
            // 
            // txtRegCode
            // 
            this.txtRegCode.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
            this.txtRegCode.Location = new System.Drawing.Point(162, 90);
            this.txtRegCode.MaxLength = 10;
            this.txtRegCode.Size = new System.Drawing.Size(68, 22);
            this.txtRegCode.Text = "";
            this.txtRegCode.TextChanged += new System.EventHandler(this.txtRegCode_TextChanged);
            // 
            // BranonorRegistrationForm
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.BackColor = Color.FromArgb(8, 97, 189);
            this.ClientSize = new System.Drawing.Size(240, 295);
            this.ControlBox = false;
            this.Controls.Add(this.txtRegCode);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Branonor Pocket Remote Client";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.BranonorRegistrationForm_Load);

        }

        /// <summary>
        /// Takes the window full screen and then sets the days-left state from EntryPoint. A
        /// missing value counts as expired. A value equal to the marker starts the trial by storing
        /// today's date encrypted. Any other value is decrypted and checked against the trial
        /// window.
        /// </summary>
        private void BranonorRegistrationForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Capture the current container window.
                this.Capture = true;
                this.hwnd = ZenviNexService.GetCapture();
                this.Capture = false;
                // Hide the SIP button and the taskbar so that they don't
                // interfere with the size of the window.
                ZenviNexService.SHFullScreen(this.hwnd, SHFS_HIDETASKBAR);
                ZenviNexService.SHFullScreen(this.hwnd, SHFS_HIDESTARTICON);
                ZenviNexService.SHFullScreen(this.hwnd, SHFS_HIDESIPBUTTON);


                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.ControlBox = false;
                this.Menu = null;
                this.FormBorderStyle = FormBorderStyle.None;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Location = new System.Drawing.Point(0, 0);

                String strRegCheck;

                DateTime dtRegCheck;

                if (MyRegistry.CheckRegEntry("\\SOFTWARE\\BranonorMedia", "EntryPoint").Equals(0))
                {
                    MyRegistry.GetStringValue("\\SOFTWARE\\BranonorMedia", "EntryPoint", ref strRegValue);

                    // Drops the last character before comparing, so a stored value made of the
                    // marker plus one trailing character still matches without regard to case. An
                    // empty value makes Remove throw at index -1, and the outer catch swallows
                    // that.
                    strRegCheck = strRegValue.ToString().Remove(strRegValue.ToString().Length - 1, 1);

                    if (strRegCheck.Trim().ToUpper().Equals(strNewTextValue.Trim().ToUpper()))
                    {
                        try
                        {
                            // Overwrites the marker with today's encrypted short date. Later
                            // starts therefore take the decrypt branch instead.
                            MyRegistry.CreateValueString("\\SOFTWARE\\BranonorMedia", "EntryPoint", objMyRegistry.Encrypt(Convert.ToString(System.DateTime.Today.ToShortDateString())));
                            this.imgDaysLeft.Text = NoofDaysforTrial.ToString() + strDaysLeft;
                            this.imgDaysLeft.Refresh();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        strRegCheck = objMyRegistry.Decrypt(strRegValue.ToString());

                        if (strRegCheck == null)
                        {
                            QuitApplicationAfterTrialPeriod();
                        }
                        else
                        {

                            // Both checks together accept a stored start day S only when S <=
                            // today <= S+10. For example, on day S+4 both hold. On S+11 the first
                            // check fails, and a start date in the future fails the second.
                            dtRegCheck = Convert.ToDateTime(strRegCheck);
                            dtRegCheck = dtRegCheck.AddDays(NoofDaysforTrial);

                            // CompareTo already returns an int, and the ToString and
                            // Convert.ToInt32 round trip keeps the same value. A result of 0 or
                            // more means the trial's last day is today or later.
                            if (Convert.ToInt32(dtRegCheck.CompareTo(System.DateTime.Today.Date).ToString()) >= 0)
                            {
                                dtRegCheck = Convert.ToDateTime(strRegCheck);
                                if (Convert.ToInt32(dtRegCheck.CompareTo(System.DateTime.Today.Date).ToString()) <= 0)
                                {
                                InformTrialValidityPeriod(strRegCheck);
                                }
                                else
                                {
                                    QuitApplicationAfterTrialPeriod();
                                }
                            }
                            else
                            {
                                QuitApplicationAfterTrialPeriod();
                            }
                        }
                    }
                }
                else
                {
                    QuitApplicationAfterTrialPeriod();
                }

            }
            catch 
            {
            }
        }

        /// <summary>
        /// Does not exit. It shows the expired text and disables Verify and Try Later, which leaves
        /// only the keyboard and exit buttons to act.
        /// </summary>
        private void QuitApplicationAfterTrialPeriod()
        {
            this.imgDaysLeft.Text = NoofDaysforTrial.ToString() + " Day Trial Expired";
            this.imgDaysLeft.Refresh();
            imgVerify.Enabled = false;
            imgTryLater.Enabled = false;
        }

        /// <summary>
        /// Counts the whole days since the stored start date and shows how many remain. For
        /// example, a start four days ago gives 10 - 4 = 6 and shows "6 Days Left". On day 10 the
        /// count is no longer less than 10, so the last-day message is shown instead.
        /// </summary>
        private void InformTrialValidityPeriod(String RegCheck)
        {
            TimeSpan tsTimeSpan;
            int intDiffDays;
            DateTime dtSecondDate = System.DateTime.Today;
            DateTime dtFirstDate = Convert.ToDateTime(RegCheck);
            
            tsTimeSpan = dtSecondDate.Subtract(dtFirstDate.Date);
            if (tsTimeSpan.Days < NoofDaysforTrial)
            {
                intDiffDays = NoofDaysforTrial - tsTimeSpan.Days;
                this.imgDaysLeft.Text = "       " + intDiffDays.ToString() + strDaysLeft;
                this.imgDaysLeft.Refresh();
            }
            else
            {
                this.imgDaysLeft.Text = "       Last Day to Expire!!!";
                this.imgDaysLeft.Refresh();
            }

        }

        /// <summary>
        /// Loads the up and down images from embedded resources under the Registration images
        /// folder, then positions the button, adds it to this form and returns it. A resource name
        /// that does not exist makes the Bitmap constructor throw to the caller.
        /// </summary>
        private ImageButton LoadImageButton(ImageButton ImgButtonName, String StrFileButtUp, String StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Registration." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Registration." + StrFileButtDown));
            ImgButtonName.Location = new Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }

        /// <summary>
        /// Same setup as LoadImageButton, but for the label-style button that shows the days-left
        /// text.
        /// </summary>
        private ImageLabelButton LoadImageLabelButton(ImageLabelButton ImgButtonName, String StrFileButtUp, String StrFileButtDown, int iX, int iY, int iWidth, int iHeight)
        {
            ImgButtonName.Type = ImageLabelButton.ButtonType.Button;
            ImgButtonName.ImageButtonUp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Registration." + StrFileButtUp));
            ImgButtonName.ImageButtonDown = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.Registration." + StrFileButtDown));
            ImgButtonName.Location = new Point(iX, iY);
            ImgButtonName.Size = new System.Drawing.Size(iWidth, iHeight);
            ImgButtonName.BackColor = this.BackColor;
            this.Controls.Add(ImgButtonName);
            return ImgButtonName;
        }
		#endregion { Windows Form Designer generated code }



		private void imgExit_Click(object sender, EventArgs e)
		{
			try
			{
				// The soft input panel is hidden before exiting so it does not stay on screen
				// after the form is gone.
				SipShowIM(false);
				Application.Exit();
			}
			catch 
			{}
		}

        private void imgRegister_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Compares the trimmed input with the activation code generated from the owner name read
		/// through MyRegistry. On a match it writes EntryForm as 1 so that Main starts the main
		/// form directly next time.
		/// </summary>
		private void imgVerify_Click(object sender, EventArgs e)
		{
			String strCompanyNameDefault;
			String strActivationCode;
			
			if (this.txtRegCode.Text.Trim().Length > 0)
			{
				strCompanyNameDefault = objMyRegistry.GetOwner();
				
				strActivationCode = objMyRegistry.GenerateActivationCode(strCompanyNameDefault);

				if (this.txtRegCode.Text.Trim().Equals(strActivationCode))
				{
					MyRegistry.CreateValueString("\\SOFTWARE\\BranonorMedia", "EntryForm","1");
					
					try
					{
						BranonorMainForm objBranonorMainForm = new BranonorMainForm();
						
						objBranonorMainForm.Visible= true;
						objBranonorMainForm.BringToFront();

                        // The form is hidden rather than closed because the message loop started
                        // in Main runs until this form closes.
                        this.Hide();
					}
					catch 
					{}
				}
				else
				{
					MessageBox.Show("Enter Valid Key", "Branonor Pocket Remote");
				}
			}
			
		}

        /// <summary>
        /// Repeats the Load handler's trial-window check on the stored value. Inside the window it
        /// opens the main form without writing EntryForm, so the next start shows this screen
        /// again.
        /// </summary>
        private void imgTryLater_Click(object sender, EventArgs e)
	{
		String strRegCheck;
		DateTime dtRegCheck;

        strRegCheck = objMyRegistry.Decrypt(strRegValue.ToString());

        if (strRegCheck == null)
        {
            QuitApplicationAfterTrialPeriod();
        }
        else
        {

            dtRegCheck = Convert.ToDateTime(strRegCheck);
            dtRegCheck = dtRegCheck.AddDays(NoofDaysforTrial);

            if (Convert.ToInt32(dtRegCheck.CompareTo(System.DateTime.Today.Date).ToString()) >= 0)
            {
                dtRegCheck = Convert.ToDateTime(strRegCheck);
                if (Convert.ToInt32(dtRegCheck.CompareTo(System.DateTime.Today.Date).ToString()) <= 0)
                {
                    try
                    {
                        BranonorMainForm BranonorMainForm = new BranonorMainForm();

                        BranonorMainForm.Visible = true;
                        BranonorMainForm.BringToFront();

                        this.Hide();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    QuitApplicationAfterTrialPeriod();
                }
            }
            else
            {
                QuitApplicationAfterTrialPeriod();
            }

        }

	}
        
		private void imgKeyboard_Click(object sender, EventArgs e)
		{
			try
			{
				boolShowKeyboard = !boolShowKeyboard;
				SipShowIM(boolShowKeyboard);
			}
			catch 
			{}
			
		}

		/// <summary>
		/// Verify can be pressed only while the box holds some text other than spaces.
		/// </summary>
		private void txtRegCode_TextChanged(object sender, EventArgs e)
		{
			if(this.txtRegCode.Text.Trim().Length > 0)
			{
				this.imgVerify.Enabled = true;
			}
			else{
          	this.imgVerify.Enabled = false;
			}
		}

		private void txtRegCode_GotFocus(object sender, EventArgs e)
		{
			boolShowKeyboard = true;
			SipShowIM(boolShowKeyboard);
		}
		
		private void txtRegCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				boolNonNumberEntered = false;
				// Key codes 48 to 57 are the top-row digit keys and 96 to 105 are the numeric
				// keypad digits. These and Backspace are the only keys that leave the non-number
				// flag clear.
				if ((int)e.KeyCode >= 48 && (int)e.KeyCode <= 57)
				{
				}
				else if ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105)
				{
				}

				else if (e.KeyCode == Keys.Back)
				{
					intKeyBack = 1;
				}
				else
				{
					boolNonNumberEntered = true;
				}
			}
			catch 
			{}
		}

		private void txtRegCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Swallows the character when KeyDown flagged a non-digit key, or when the character
			// is punctuation or '$' or '^'. It also swallows control characters until a Backspace
			// has been seen. As a result, together with MaxLength 10, the box takes up to ten
			// digits.
			if (boolNonNumberEntered == true || Char.IsPunctuation(e.KeyChar) == true || e.KeyChar.ToString() == "$" || e.KeyChar.ToString() == "^" || (Char.IsControl(e.KeyChar) == true && intKeyBack != 1))
			{
				e.Handled = true;
			}
		}

	}
}
