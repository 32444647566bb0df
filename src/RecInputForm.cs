/*
 * Edits one scheduled post through MainForm's static fields strDay, strHour, strMin, strSound and
 * strTweet. The constructor fills the day, hour and minute lists, and Load selects the stored
 * values. OK writes the choices back, stamps MainForm.strDate with the current time and sets
 * MainForm.iChange2 to 1, which RecListForm checks after ShowDialog returns. Cancel leaves every
 * field and iChange2 unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MultiPostTool
{
	public class RecInputForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Label lblDay;
		private Label lblTime;
		private Label lblSound;
		private ComboBox cmbDay;
		private ComboBox cmbHour;
		private ComboBox cmbMin;
		private ComboBox cmbSound;
		private TextBox txtTweet;
		private Button cmdOK;
		private Button cmdCancel;
		public RecInputForm()
		{
			// コントロール初期化
			this.InitializeComponent();

			// timer_Tickと同じ文字列（時分は2桁）で選択肢を作る
			cmbDay.Items.AddRange(new object[] { "今日", "毎日", "毎週月曜", "毎週火曜", "毎週水曜", "毎週木曜", "毎週金曜", "毎週土曜", "毎週日曜" });
			for (int i = 1; i <= 31; i++)
			{
				// Days of the month are zero-padded and get a suffix, so 5 becomes "05日".
				cmbDay.Items.Add(i.ToString("00") + "日");
			}
			for (int i = 0; i < 24; i++)
			{
				cmbHour.Items.Add(i.ToString("00"));
			}
			for (int i = 0; i < 60; i++)
			{
				cmbMin.Items.Add(i.ToString("00"));
			}
		}
		private void RecInputForm_Load(object sender, System.EventArgs e)
		{
			cmbDay.Text = MainForm.strDay;
			cmbHour.Text = MainForm.strHour;
			cmbMin.Text = MainForm.strMin;
			cmbSound.Text = MainForm.strSound;
			txtTweet.Text = MainForm.strTweet;
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The timestamp is taken when OK is pressed, so an edited entry gets the time of the
			// edit rather than its first registration.
			MainForm.strDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
			MainForm.strDay = cmbDay.Text;
			MainForm.strHour = cmbHour.Text;
			MainForm.strMin = cmbMin.Text;
			MainForm.strSound = cmbSound.Text;
			MainForm.strTweet = txtTweet.Text;
			MainForm.iChange2 = 1;
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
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
			this.lblDay = new Label();
			this.lblTime = new Label();
			this.lblSound = new Label();
			this.cmbDay = new ComboBox();
			this.cmbHour = new ComboBox();
			this.cmbMin = new ComboBox();
			this.cmbSound = new ComboBox();
			this.txtTweet = new TextBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			// 
			// lblDay
			// 
			this.lblDay.Location = new Point(12, 15);
			this.lblDay.Name = "lblDay";
			this.lblDay.AutoSize = true;
			this.lblDay.Text = "日";
			// 
			// cmbDay
			// 
			this.cmbDay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDay.Location = new Point(80, 12);
			this.cmbDay.Name = "cmbDay";
			this.cmbDay.Size = new System.Drawing.Size(100, 20);
			this.cmbDay.TabIndex = 0;
			// 
			// lblTime
			// 
			this.lblTime.Location = new Point(12, 42);
			this.lblTime.Name = "lblTime";
			this.lblTime.AutoSize = true;
			this.lblTime.Text = "時刻";
			// 
			// cmbHour
			// 
			this.cmbHour.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbHour.Location = new Point(80, 39);
			this.cmbHour.Name = "cmbHour";
			this.cmbHour.Size = new System.Drawing.Size(48, 20);
			this.cmbHour.TabIndex = 1;
			// 
			// cmbMin
			// 
			this.cmbMin.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMin.Location = new Point(132, 39);
			this.cmbMin.Name = "cmbMin";
			this.cmbMin.Size = new System.Drawing.Size(48, 20);
			this.cmbMin.TabIndex = 2;
			// 
			// lblSound
			// 
			this.lblSound.Location = new Point(12, 69);
			this.lblSound.Name = "lblSound";
			this.lblSound.AutoSize = true;
			this.lblSound.Text = "アラーム";
			// 
			// cmbSound
			// 
			this.cmbSound.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbSound.Items.AddRange(new object[] { "アラームあり", "アラームなし" });
			this.cmbSound.Location = new Point(80, 66);
			this.cmbSound.Name = "cmbSound";
			this.cmbSound.Size = new System.Drawing.Size(100, 20);
			this.cmbSound.TabIndex = 3;
			// 
			// txtTweet
			// 
			this.txtTweet.Location = new Point(12, 96);
			this.txtTweet.Multiline = true;
			this.txtTweet.Name = "txtTweet";
			this.txtTweet.ScrollBars = ScrollBars.Vertical;
			this.txtTweet.Size = new System.Drawing.Size(400, 120);
			this.txtTweet.TabIndex = 4;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(264, 226);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new Point(341, 226);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(71, 23);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// RecInputForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 261);
			this.Controls.Add(this.lblDay);
			this.Controls.Add(this.cmbDay);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.cmbHour);
			this.Controls.Add(this.cmbMin);
			this.Controls.Add(this.lblSound);
			this.Controls.Add(this.cmbSound);
			this.Controls.Add(this.txtTweet);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecInputForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "予約入力";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.RecInputForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
