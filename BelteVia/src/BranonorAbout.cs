/*
 * Shows a borderless, centred about box that is kept out of the taskbar and whose two pictures are
 * replaced at construction with bitmaps read from embedded resources. Clicking the small close
 * picture closes the box, and clicking the other picture opens a web address. Dispose frees the
 * loaded bitmaps and clears clsGeneral.isAboutRunning.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;

namespace BelteVia
{
	public class BranonorAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbAboutClose;
		private System.Windows.Forms.PictureBox pbBranonorMediaCom;
		private System.Windows.Forms.PictureBox pbAboutBox;
		private System.Windows.Forms.Label lblrsDate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BranonorAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Each resource name must match the embedded path exactly, namespace and folder
			// included, or no stream is found and the bitmap cannot be built.
			pbAboutBox.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelteVia.Image.BranonorAbout.jpg"));
			pbBranonorMediaCom.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("BelteVia.Image.BranonorMediaCom.jpg"));
			this.ShowInTaskbar = false;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The pictures loaded in the constructor; the main form's timer disposes the box
				// a second time, when they are gone.
				if (pbAboutBox.Image != null) pbAboutBox.Image.Dispose();
				if (pbBranonorMediaCom.Image != null) pbBranonorMediaCom.Image.Dispose();
			}
			base.Dispose( disposing );
			// Cleared after base disposal on every call, whether or not disposing.
			BelteVia.Class.clsGeneral.isAboutRunning = false;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BranonorAbout));
			this.pbAboutClose = new System.Windows.Forms.PictureBox();
			this.pbBranonorMediaCom = new System.Windows.Forms.PictureBox();
			this.pbAboutBox = new System.Windows.Forms.PictureBox();
			this.lblrsDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pbAboutClose
			// 
			this.pbAboutClose.Image = ((System.Drawing.Image)(resources.GetObject("pbAboutClose.Image")));
			this.pbAboutClose.Location = new System.Drawing.Point(340, 4);
			this.pbAboutClose.Name = "pbAboutClose";
			this.pbAboutClose.Size = new System.Drawing.Size(19, 16);
			this.pbAboutClose.TabIndex = 1;
			this.pbAboutClose.TabStop = false;
			this.pbAboutClose.Click += new System.EventHandler(this.pbAboutClose_Click);
			// 
			// pbBranonorMediaCom
			// 
			this.pbBranonorMediaCom.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbBranonorMediaCom.Image = ((System.Drawing.Image)(resources.GetObject("pbBranonorMediaCom.Image")));
			this.pbBranonorMediaCom.Location = new System.Drawing.Point(205, 210);
			this.pbBranonorMediaCom.Name = "pbBranonorMediaCom";
			this.pbBranonorMediaCom.Size = new System.Drawing.Size(122, 11);
			this.pbBranonorMediaCom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbBranonorMediaCom.TabIndex = 2;
			this.pbBranonorMediaCom.TabStop = false;
			this.pbBranonorMediaCom.Click += new System.EventHandler(this.pbBranonorMediaCom_Click);
			// 
			// pbAboutBox
			// 
			this.pbAboutBox.Image = ((System.Drawing.Image)(resources.GetObject("pbAboutBox.Image")));
			this.pbAboutBox.Location = new System.Drawing.Point(0, 0);
			this.pbAboutBox.Name = "pbAboutBox";
			this.pbAboutBox.Size = new System.Drawing.Size(363, 230);
			this.pbAboutBox.TabIndex = 4;
			this.pbAboutBox.TabStop = false;
			this.pbAboutBox.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// lblrsDate
			// 
			this.lblrsDate.BackColor = System.Drawing.SystemColors.Info;
			this.lblrsDate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblrsDate.Location = new System.Drawing.Point(144, 80);
			this.lblrsDate.Name = "lblrsDate";
			this.lblrsDate.Size = new System.Drawing.Size(72, 16);
			this.lblrsDate.TabIndex = 3;
			this.lblrsDate.Text = "Version 1.0";
			this.lblrsDate.Visible = false;
			// 
			// BranonorAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(363, 230);
			this.ControlBox = false;
			this.Controls.Add(this.lblrsDate);
			this.Controls.Add(this.pbBranonorMediaCom);
			this.Controls.Add(this.pbAboutClose);
			this.Controls.Add(this.pbAboutBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "BranonorAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		

		private void pbAboutClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void pbBranonorMediaCom_Click(object sender, System.EventArgs e)
		{
			string strBranonorMediaCom = "http://www.product-site.example";
			// Passing a URL to Process.Start lets the shell open it with the default browser.
			System.Diagnostics.Process.Start(strBranonorMediaCom);
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{

		}
	}
}
