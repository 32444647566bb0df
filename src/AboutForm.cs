/*
 * Shows a fixed-size, always-on-top dialog with the application name from MainForm.strApp and the
 * assembly version. Closing it any way, by OK or the title bar, runs FormClosing, which writes 0
 * to MainForm.iAboutForm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MultiPostTool
{
	public class AboutForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Label lblApp;
		private Label lblVersion;
		private Button cmdOK;
		public AboutForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			lblApp.Text = MainForm.strApp;
			lblVersion.Text = "Ver" + typeof(AboutForm).Assembly.GetName().Version.ToString(2);
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			MainForm.iAboutForm = 0;
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.lblApp = new Label();
			this.lblVersion = new Label();
			this.cmdOK = new Button();
			this.SuspendLayout();
			// 
			// lblApp
			// 
			this.lblApp.Location = new Point(12, 15);
			this.lblApp.Name = "lblApp";
			this.lblApp.AutoSize = true;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new Point(12, 39);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.AutoSize = true;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(271, 66);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(354, 101);
			this.Controls.Add(this.lblApp);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.Text = "バージョン情報";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutForm_FormClosing);
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);

		}
	}
}
