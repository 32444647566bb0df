/*
 * Edits two settings held in MainForm's static fields, the alarm sound file name and the volume.
 * Load copies the fields into the controls. OK writes them back and calls MainForm.saveString
 * before closing, while Cancel only closes and leaves the fields untouched. Any close writes 0 to
 * MainForm.iConfigForm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MultiPostTool
{
	public class ConfigForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Label lblMp3;
		private Label lblVolume;
		private TextBox txtMp3;
		private NumericUpDown numVolume;
		private Button cmdOK;
		private Button cmdCancel;
		public ConfigForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void ConfigForm_Load(object sender, System.EventArgs e)
		{
			txtMp3.Text = MainForm.strmp3name;
			// The control keeps NumericUpDown's default range of 0 to 100, so a stored volume
			// outside it throws here.
			numVolume.Value = MainForm.iVolume;
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			MainForm.strmp3name = txtMp3.Text;
			MainForm.iVolume = (int)numVolume.Value;
			MainForm.saveString();
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			MainForm.iConfigForm = 0;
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
			this.lblMp3 = new Label();
			this.lblVolume = new Label();
			this.txtMp3 = new TextBox();
			this.numVolume = new NumericUpDown();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numVolume)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMp3
			// 
			this.lblMp3.Location = new Point(12, 15);
			this.lblMp3.Name = "lblMp3";
			this.lblMp3.AutoSize = true;
			this.lblMp3.Text = "アラーム音ファイル";
			// 
			// txtMp3
			// 
			this.txtMp3.Location = new Point(120, 12);
			this.txtMp3.Name = "txtMp3";
			this.txtMp3.Size = new System.Drawing.Size(180, 19);
			this.txtMp3.TabIndex = 0;
			// 
			// lblVolume
			// 
			this.lblVolume.Location = new Point(12, 42);
			this.lblVolume.Name = "lblVolume";
			this.lblVolume.AutoSize = true;
			this.lblVolume.Text = "音量 (0～100)";
			// 
			// numVolume
			// 
			this.numVolume.Location = new Point(120, 39);
			this.numVolume.Name = "numVolume";
			this.numVolume.Size = new System.Drawing.Size(60, 19);
			this.numVolume.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(152, 72);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new Point(229, 72);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(71, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// ConfigForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 108);
			this.Controls.Add(this.lblMp3);
			this.Controls.Add(this.txtMp3);
			this.Controls.Add(this.lblVolume);
			this.Controls.Add(this.numVolume);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigForm";
			this.Text = "設定";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
			this.Load += new System.EventHandler(this.ConfigForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.numVolume)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
