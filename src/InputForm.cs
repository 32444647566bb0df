/*
 * Adds or edits one account entry through MainForm's static fields, with MainForm.iInputMode 0 for
 * add and 1 for edit; in edit mode only the bulk-send choice is written back. In add mode a
 * Mastodon account logs in by email and password to get an access token, and a Twitter account
 * goes through MainForm.OAuthFunc for PIN authorization. Either token is encrypted with
 * MainForm.strpass before it is stored. Only a completed OK sets MainForm.iChange to 1; Cancel and
 * failed logins return without touching it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Mastodot.Entities;
using Mastodot.Enums;
using Mastodot.Utils;

namespace MultiPostTool
{
	public class InputForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private Label lblType;
		private Label lblHost;
		private Label lblID;
		private Label lblPass;
		private Label lblSelect;
		private ComboBox cmbType;
		private TextBox txtHost;
		private TextBox txtID;
		private TextBox txtPass;
		private ComboBox cmbSelect;
		private Button cmdOK;
		private Button cmdCancel;
		public InputForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void InputForm_Load(object sender, System.EventArgs e)
		{
			// An empty stored type falls back to Mastodon. Selecting the item fires
			// cmbType_SelectedIndexChanged, which enables or disables the host and password boxes.
			cmbType.Text = MainForm.strType.Equals("") ? "Mastodon" : MainForm.strType;
			txtHost.Text = MainForm.strHost;
			txtID.Text = MainForm.strID;
			cmbSelect.Text = MainForm.strSelect;
			// 編集時は一括送信のみ変更できる
			if(MainForm.iInputMode == 1)
			{
				cmbType.Enabled = false;
				txtHost.Enabled = false;
				txtID.Enabled = false;
				txtPass.Enabled = false;
			}
		}
		private async void cmdOK_Click(object sender, System.EventArgs e)
		{
			if(MainForm.iInputMode == 0)
			{
				if(cmbType.Text.Equals("Mastodon"))
				{
					// An empty MainForm.mClientID after this call is treated as an unsupported
					// host, and the add stops with a message.
					MastodonClientHelper.setMastodonClient(txtHost.Text);
					if(MainForm.mClientID.Equals(""))
					{
						MessageBox.Show("このホストには対応していません", MainForm.strApp);
						return;
					}
					try
					{
						// IDはログイン用のメールアドレス、パスワードは保存しない
						TokenInfo info = await ApplicationManager.GetAccessTokenByEmail(txtHost.Text, MainForm.mClientID, MainForm.mClientSecret, Scope.Read | Scope.Write, txtID.Text, txtPass.Text);
						MainForm.strToken = MastodonClientHelper.EncryptString(info.AccessToken, MainForm.strpass);
					}
					catch
					{
						MessageBox.Show("ログインに失敗しました", MainForm.strApp);
						return;
					}
					MainForm.strTokenSecret = "";
					MainForm.strHost = txtHost.Text;
				}
				else
				{
					// Both tokens are cleared first, so an OAuth dialog closed without a valid PIN
					// leaves strAccessToken empty and the check below returns without adding.
					MainForm.strAccessToken = "";
					MainForm.strAccessTokenSecret = "";
					MainForm.OAuthFunc();
					// PIN認証が終わらなければ追加しない
					if(MainForm.strAccessToken.Equals(""))
					{
						return;
					}
					MainForm.strToken = MastodonClientHelper.EncryptString(MainForm.strAccessToken, MainForm.strpass);
					MainForm.strTokenSecret = MastodonClientHelper.EncryptString(MainForm.strAccessTokenSecret, MainForm.strpass);
					MainForm.strHost = "twitter.com";
				}
				MainForm.strType = cmbType.Text;
				MainForm.strID = txtID.Text;
			}
			MainForm.strSelect = cmbSelect.Text;
			MainForm.iChange = 1;
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Twitterはホスト名とパスワードを使わない
			txtHost.Enabled = cmbType.Text.Equals("Mastodon") && MainForm.iInputMode == 0;
			txtPass.Enabled = txtHost.Enabled;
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
			this.lblType = new Label();
			this.lblHost = new Label();
			this.lblID = new Label();
			this.lblPass = new Label();
			this.lblSelect = new Label();
			this.cmbType = new ComboBox();
			this.txtHost = new TextBox();
			this.txtID = new TextBox();
			this.txtPass = new TextBox();
			this.cmbSelect = new ComboBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			// 
			// lblType
			// 
			this.lblType.Location = new Point(12, 15);
			this.lblType.Name = "lblType";
			this.lblType.AutoSize = true;
			this.lblType.Text = "種類";
			// 
			// lblHost
			// 
			this.lblHost.Location = new Point(12, 42);
			this.lblHost.Name = "lblHost";
			this.lblHost.AutoSize = true;
			this.lblHost.Text = "ホスト名";
			// 
			// lblID
			// 
			this.lblID.Location = new Point(12, 69);
			this.lblID.Name = "lblID";
			this.lblID.AutoSize = true;
			this.lblID.Text = "ID";
			// 
			// lblPass
			// 
			this.lblPass.Location = new Point(12, 96);
			this.lblPass.Name = "lblPass";
			this.lblPass.AutoSize = true;
			this.lblPass.Text = "パスワード";
			// 
			// lblSelect
			// 
			this.lblSelect.Location = new Point(12, 123);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.AutoSize = true;
			this.lblSelect.Text = "一括送信";
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbType.Items.AddRange(new object[] { "Mastodon", "Twitter" });
			this.cmbType.Location = new Point(100, 12);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(200, 20);
			this.cmbType.TabIndex = 0;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			// 
			// txtHost
			// 
			this.txtHost.Location = new Point(100, 39);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(200, 19);
			this.txtHost.TabIndex = 1;
			// 
			// txtID
			// 
			this.txtID.Location = new Point(100, 66);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(200, 19);
			this.txtID.TabIndex = 2;
			// 
			// txtPass
			// 
			this.txtPass.Location = new Point(100, 93);
			this.txtPass.Name = "txtPass";
			this.txtPass.PasswordChar = '*';
			this.txtPass.Size = new System.Drawing.Size(200, 19);
			this.txtPass.TabIndex = 3;
			// 
			// cmbSelect
			// 
			this.cmbSelect.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbSelect.Items.AddRange(new object[] { "あり", "なし" });
			this.cmbSelect.Location = new Point(100, 120);
			this.cmbSelect.Name = "cmbSelect";
			this.cmbSelect.Size = new System.Drawing.Size(200, 20);
			this.cmbSelect.TabIndex = 4;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(152, 156);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new Point(229, 156);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(71, 23);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// InputForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 192);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.lblHost);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.lblPass);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.txtHost);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.txtPass);
			this.Controls.Add(this.cmbSelect);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "アカウント入力";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.InputForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
