/*
 * Runs a small settings window that starts and stops the remoting server on a port typed by the
 * user, and shows this machine's first DNS address. Load copies the saved port, room and
 * connection flag out of clsGeneral's static fields and enables the buttons to match. The start
 * handler registers a channel through objRemoting and, only when that succeeds, writes the port
 * and room back into clsGeneral and saves them with SaveSetting; the stop handler unregisters it.
 * On the port box, KeyDown marks each key as a digit, Backspace or other key, and the KeyPress
 * that follows for character keys drops the character according to that mark.
 */
using System;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Windows.Forms;
using System.Net;
using System.Resources;

namespace BelteVia
{
	public delegate int Callback(int hWnd, int lParam);	

	public class BelteViaSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox txtPortNumber;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Button btnStartServer;
		private System.Windows.Forms.Button btnStopServer;
		private System.Windows.Forms.GroupBox grpServerStatus;
		private System.Windows.Forms.Label lblServerStatus;
		private BelteVia.Class.clsRemoting objRemoting;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtServerName;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public HttpChannel channel;
		/// <summary>
		/// Holds the result of the last RegisterChannel call; the stop handler sets it false on
		/// success and true when unregistering throws.
		/// </summary>
		bool m_boolConnectStatus=true;
		/// <summary>
		/// Becomes 1 on the first Backspace KeyDown and is never set back here, so from then on
		/// KeyPress lets control characters through.
		/// </summary>
		private int m_iKeyBack=0;
		/// <summary>
		/// Set by KeyDown for every key that is neither a top-row digit, a keypad digit nor
		/// Backspace, and read by the KeyPress that follows for the same key.
		/// </summary>
		private bool m_boolNonNumberEntered=false;
		public BelteViaSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			#region Event method creation
			this.Closing += new System.ComponentModel.CancelEventHandler(BelteViaSettings_Closing);
			this.Resize +=new EventHandler(BelteViaSettings_Resize);
			#endregion

			objRemoting = new BelteVia.Class.clsRemoting();

			#region Event methods for Controls
			txtPortNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(txtPortNumber_KeyDown);
			txtPortNumber.KeyPress += new KeyPressEventHandler(txtPortNumber_KeyPress);
			#endregion
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( disposing )
				{
					base.Dispose(disposing);
					if (objRemoting !=null) 
					{
						objRemoting=null;
					}
					if (channel != null)
					{
						channel =null;
					}
					if (components != null) 
					{
						components.Dispose();
					}
				}
			}
			// Runs on every Dispose call, disposing or not, so the static flag is cleared even
			// when only finalization reaches here.
			BelteVia.Class.clsGeneral.isRunning = false;
			GC.Collect();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(BelteViaSettings));
			this.txtPortNumber = new System.Windows.Forms.TextBox();
			this.btnStartServer = new System.Windows.Forms.Button();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblServer = new System.Windows.Forms.Label();
			this.btnStopServer = new System.Windows.Forms.Button();
			this.grpServerStatus = new System.Windows.Forms.GroupBox();
			this.lblServerStatus = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.grpServerStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPortNumber
			// 
			this.txtPortNumber.BackColor = System.Drawing.SystemColors.Info;
			this.txtPortNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPortNumber.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.txtPortNumber.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.txtPortNumber.Location = new System.Drawing.Point(142, 40);
			this.txtPortNumber.MaxLength = 4;
			this.txtPortNumber.Name = "txtPortNumber";
			this.txtPortNumber.Size = new System.Drawing.Size(48, 22);
			this.txtPortNumber.TabIndex = 0;
			this.txtPortNumber.Text = "9999";
			this.txtPortNumber.TextChanged += new System.EventHandler(this.txtPortNumber_TextChanged);
			// 
			// btnStartServer
			// 
			this.btnStartServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.btnStartServer.Location = new System.Drawing.Point(24, 55);
			this.btnStartServer.Name = "btnStartServer";
			this.btnStartServer.Size = new System.Drawing.Size(96, 24);
			this.btnStartServer.TabIndex = 1;
			this.btnStartServer.Text = "Start Server";
			this.btnStartServer.Click += new System.EventHandler(this.btnStartServer_Click);
			// 
			// lblPort
			// 
			this.lblPort.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.lblPort.Location = new System.Drawing.Point(86, 40);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(48, 22);
			this.lblPort.TabIndex = 2;
			this.lblPort.Text = "Port : ";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblServer
			// 
			this.lblServer.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.lblServer.Location = new System.Drawing.Point(142, 10);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(122, 22);
			this.lblServer.TabIndex = 3;
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblServer.Click += new System.EventHandler(this.lblServer_Click);
			// 
			// btnStopServer
			// 
			this.btnStopServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.btnStopServer.Location = new System.Drawing.Point(128, 55);
			this.btnStopServer.Name = "btnStopServer";
			this.btnStopServer.Size = new System.Drawing.Size(96, 24);
			this.btnStopServer.TabIndex = 4;
			this.btnStopServer.Text = "Stop Server";
			this.btnStopServer.Click += new System.EventHandler(this.btnStopServer_Click);
			// 
			// grpServerStatus
			// 
			this.grpServerStatus.Controls.Add(this.btnStartServer);
			this.grpServerStatus.Controls.Add(this.btnStopServer);
			this.grpServerStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpServerStatus.Location = new System.Drawing.Point(32, 112);
			this.grpServerStatus.Name = "grpServerStatus";
			this.grpServerStatus.Size = new System.Drawing.Size(264, 90);
			this.grpServerStatus.TabIndex = 5;
			this.grpServerStatus.TabStop = false;
			this.grpServerStatus.Text = "Server Status";
			// 
			// lblServerStatus
			// 
			this.lblServerStatus.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.lblServerStatus.Location = new System.Drawing.Point(40, 128);
			this.lblServerStatus.Name = "lblServerStatus";
			this.lblServerStatus.Size = new System.Drawing.Size(248, 24);
			this.lblServerStatus.TabIndex = 6;
			this.lblServerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.label1.Location = new System.Drawing.Point(52, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 22);
			this.label1.TabIndex = 7;
			this.label1.Text = "Server IP : ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.label2.Location = new System.Drawing.Point(23, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 22);
			this.label2.TabIndex = 8;
			this.label2.Text = "Server Name : ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtServerName
			// 
			this.txtServerName.BackColor = System.Drawing.SystemColors.Info;
			this.txtServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServerName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(Convert.ToByte(0))));
			this.txtServerName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.txtServerName.Location = new System.Drawing.Point(142, 71);
			this.txtServerName.MaxLength = 15;
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(122, 22);
			this.txtServerName.TabIndex = 9;
			this.txtServerName.Text = "Drawing Room";
			// 
			// BelteViaSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(320, 215);
			this.Controls.Add(this.txtServerName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblServerStatus);
			this.Controls.Add(this.grpServerStatus);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.txtPortNumber);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "BelteViaSettings";
			this.Text = "Branonor Pocket Remote Server Settings";
			this.Load += new System.EventHandler(this.BelteViaSettings_Load);
			this.grpServerStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			Application.Run(new BelteViaSettings());
		}

		private void BelteViaSettings_Load(object sender, System.EventArgs e)
		{
			MyLocalIP();
			txtPortNumber.Text=Convert.ToString(BelteVia.Class.clsGeneral.m_iPortNumber);
			txtServerName.Text=BelteVia.Class.clsGeneral.m_strServerRoom.Trim();
			// A set flag means a channel is already registered, so only Stop is usable; Stop keeps
			// its designer default of enabled because this branch does not touch it.
			if (BelteVia.Class.clsGeneral.m_boolConnectionStatus)
			{
				objRemoting=new BelteVia.Class.clsRemoting();
				btnStartServer.Enabled=false;
				txtPortNumber.Enabled=false;
				txtServerName.Enabled=false;
				lblServerStatus.Text="Server Running";
			}
			else 
			{ 
				btnStartServer.Enabled=true;
				btnStopServer.Enabled=false;
				txtServerName.Enabled=true;
				txtPortNumber.Enabled=true;
				Cursor.Current=Cursors.Default;
				txtServerName.Focus();
				lblServerStatus.Text="Server Stopped";
			}
		}

		private void BelteViaSettings_Resize(Object sender, System.EventArgs e)
		{ 
			// Hide removes the minimized window from the taskbar, and it stays hidden until
			// something calls Show.
			if( this.WindowState==FormWindowState.Minimized)
			{  
				this.Hide();
			}
		}

		public void MyLocalIP()
		{
			string strLocalHost;
			IPHostEntry localHost;

			strLocalHost = Dns.GetHostName();        
			localHost = Dns.GetHostByName(strLocalHost);

			// With no address, the label shows the host name and m_strServerIpAddress keeps its
			// previous value; otherwise the first entry the lookup returns is used, whatever
			// adapter it belongs to.
			if (localHost.AddressList.Length > 0)
			{
				lblServer.Text = localHost.AddressList[0].ToString();
				BelteVia.Class.clsGeneral.m_strServerIpAddress=localHost.AddressList[0].ToString();
			}
			else
				lblServer.Text = "Server Name : "+strLocalHost.Trim();
		}

		private void btnStopServer_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			lblServerStatus.Text="Server Stopping...";
            
			#region API region
            // The returned flag becomes the shared connection status; an exception leaves that
            // status unchanged but still falls through to the stopped-state controls below.
            try
            {
                //Function for Unregister the Server 
                BelteVia.Class.clsGeneral.m_boolConnectionStatus  = objRemoting.UnRegisterChannel();
                m_boolConnectStatus = false ;
            }
            catch (Exception excp)
			{
				excp.ToString();
				m_boolConnectStatus=true;
			}

			#endregion End of API region

            btnStartServer.Enabled = true;
            btnStopServer.Enabled  = false;
			txtPortNumber.Enabled  = true;
			txtServerName.Enabled  = true;
			Cursor.Current         = Cursors.Default;
			txtServerName.Focus();
			lblServerStatus.Text="Server Stopped";
		}	

		private void btnStartServer_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current=Cursors.WaitCursor;
				lblServerStatus.Text = "Server Starting...";

				// Blank input restores the saved port and room instead of trying to register.
				if (txtPortNumber.Text.Trim().Length > 0)
				{
					// Typed input holds only digits, and MaxLength allows at most four of them, so
					// the port is at most 9999; a parse failure still lands in the catch, which
					// reports the port as in use.
					m_boolConnectStatus = objRemoting.RegisterChannel(Convert.ToInt32(txtPortNumber.Text.Trim()));
					if (m_boolConnectStatus)
					{
						BelteVia.Class.clsGeneral objGeneral=new BelteVia.Class.clsGeneral();
                        // These statics must be set before SaveSetting, which writes m_iPortNumber
                        // and m_strServerRoom as they stand.
                        BelteVia.Class.clsGeneral.m_boolConnectionStatus = m_boolConnectStatus;
						BelteVia.Class.clsGeneral.m_iPortNumber=Convert.ToInt32(txtPortNumber.Text.Trim());
						BelteVia.Class.clsGeneral.m_strServerRoom=txtServerName.Text.Trim();
						objGeneral.SaveSetting();
                        btnStartServer.Enabled = false;
                        btnStopServer.Enabled  = true;
						txtPortNumber.Enabled  = false;
						txtServerName.Enabled  = false;
						lblServerStatus.Text   = "Server Running";
					}
					else
					{
                        BelteVia.Class.clsGeneral.m_boolConnectionStatus = m_boolConnectStatus;
						txtPortNumber.Text = Convert.ToString(BelteVia.Class.clsGeneral.m_iPortNumber);
						txtServerName.Text = BelteVia.Class.clsGeneral.m_strServerRoom.ToString();
						txtServerName.Focus();
						// The status is set after the text boxes are restored because a change to
						// the port box raises TextChanged, which blanks the label.
						lblServerStatus.Text   = "Port already in use";
					}
					Cursor.Current=Cursors.Default;
				}
				else
				{
					txtPortNumber.Text = Convert.ToString(BelteVia.Class.clsGeneral.m_iPortNumber);
					txtServerName.Text = BelteVia.Class.clsGeneral.m_strServerRoom.Trim();
					txtServerName.Focus();
					lblServerStatus.Text  = "Port Number cannot be Empty";
				}
				
			}
			catch(Exception excp)
			{
				excp.ToString();
                BelteVia.Class.clsGeneral.m_boolConnectionStatus = false;
                lblServerStatus.Text = lblServerStatus.Text = "Port already in use";
				Cursor.Current=Cursors.Default;
			}
		}

		private void txtPortNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs   e )
		{
			// '$' and '^' are checked by name because Char.IsPunctuation is false for them; on a
			// US layout they come from Shift+4 and Shift+6, and KeyDown sees those as digit keys,
			// so nothing else stops them.
			if (m_boolNonNumberEntered ==true 
				|| Char.IsPunctuation(e.KeyChar)==true
				|| e.KeyChar.ToString()=="$" 
				|| e.KeyChar.ToString()=="^" 
				||( Char.IsControl(e.KeyChar)==true && m_iKeyBack!=1)
				) 
			{ 
				e.Handled = true;
			}
		}

		private void txtPortNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try 
			{ 
				m_boolNonNumberEntered = false; 
				if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) 
					&& (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)) 
				{ 
					if (e.KeyCode != Keys.Back)
					{
						m_boolNonNumberEntered = true;
					}
					else
					{
						m_iKeyBack=1;
					}
				} 

			} 
			catch  
			{ 
			} 
		}

		private void BelteViaSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{	
		}

		/// <summary>
		/// Blanks the status whenever the port text changes, including when Load or the start
		/// handler restores it.
		/// </summary>
		private void txtPortNumber_TextChanged(object sender, System.EventArgs e)
		{
			lblServerStatus.Text="";
		}

		private void txtServerName_TextChanged(object sender, System.EventArgs e)
		{
			lblServerStatus.Text="";
		}

		private void lblServer_Click(object sender, System.EventArgs e)
		{
		}
	}
}
