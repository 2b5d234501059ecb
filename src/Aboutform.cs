/*
 * Shows a fixed-size About dialog. Its caption, text block and link are filled from Global fields
 * after InitializeComponent builds the controls, so the designer placeholder texts never show.
 * Clicking the link marks it visited and passes Global.programURL to Process.Start.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyNamespace
{
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonAboutOK;
		private System.Windows.Forms.GroupBox groupAbout;
		private System.Windows.Forms.PictureBox pictureBoxAbout;
		private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.LinkLabel linkLabelAbout;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These assignments must follow InitializeComponent, because the label fields stay
			// null until it has run.
			Text = Global.title + " - About";
			linkLabelAbout.Text = Global.programURL;
			labelAbout.Text = Global.name1 + "\n"
				            + Global.name2 + "\n"
						    + Global.version + "\n"
						    + Global.author + "\n"
						    + Global.address;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.buttonAboutOK = new System.Windows.Forms.Button();
			this.groupAbout = new System.Windows.Forms.GroupBox();
			this.linkLabelAbout = new System.Windows.Forms.LinkLabel();
			this.labelAbout = new System.Windows.Forms.Label();
			this.pictureBoxAbout = new System.Windows.Forms.PictureBox();
			this.groupAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAboutOK
			// 
			this.buttonAboutOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAboutOK.Location = new System.Drawing.Point(360, 296);
			this.buttonAboutOK.Name = "buttonAboutOK";
			this.buttonAboutOK.TabIndex = 0;
			this.buttonAboutOK.Text = "OK";
			// 
			// groupAbout
			// 
			this.groupAbout.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.linkLabelAbout,
																					  this.labelAbout,
																					  this.pictureBoxAbout});
			this.groupAbout.Location = new System.Drawing.Point(8, 16);
			this.groupAbout.Name = "groupAbout";
			this.groupAbout.Size = new System.Drawing.Size(704, 264);
			this.groupAbout.TabIndex = 1;
			this.groupAbout.TabStop = false;
			// 
			// linkLabelAbout
			// 
			this.linkLabelAbout.Location = new System.Drawing.Point(280, 184);
			this.linkLabelAbout.Name = "linkLabelAbout";
			this.linkLabelAbout.Size = new System.Drawing.Size(416, 48);
			this.linkLabelAbout.TabIndex = 2;
			this.linkLabelAbout.TabStop = true;
			this.linkLabelAbout.Text = "http://www.programs.example/author/";
			this.linkLabelAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbout_LinkClicked);
			// 
			// labelAbout
			// 
			this.labelAbout.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAbout.Location = new System.Drawing.Point(208, 32);
			this.labelAbout.Name = "labelAbout";
			this.labelAbout.Size = new System.Drawing.Size(488, 144);
			this.labelAbout.TabIndex = 1;
			this.labelAbout.Text = "name1 + name2 + version + author + address";
			// 
			// pictureBoxAbout
			// 
			this.pictureBoxAbout.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAbout.Image")));
			this.pictureBoxAbout.Location = new System.Drawing.Point(8, 16);
			this.pictureBoxAbout.Name = "pictureBoxAbout";
			this.pictureBoxAbout.Size = new System.Drawing.Size(192, 240);
			this.pictureBoxAbout.TabIndex = 0;
			this.pictureBoxAbout.TabStop = false;
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonAboutOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.buttonAboutOK;
			this.ClientSize = new System.Drawing.Size(722, 336);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupAbout,
																		  this.buttonAboutOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "<App.Title> - About";
			this.groupAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void linkLabelAbout_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The visited flag is set before the start call, so it changes colour even if opening
			// the link fails.
			linkLabelAbout.LinkVisited = true;
			System.Diagnostics.Process.Start(Global.programURL);
		}
	}
}
