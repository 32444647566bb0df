/*
 * Runs the Twitter PIN authorization with CoreTweet. Load starts an OAuth session from MainForm's
 * consumer key and secret and shows its authorize URL, and OK exchanges the typed PIN for tokens.
 * On success the tokens are stored in MainForm and the dialog closes. A TwitterException shows a
 * message and keeps the dialog open for another try.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using CoreTweet;

namespace MultiPostTool
{
	public class OAuthForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This is kept from Load until OK because GetTokens must run on the same session that
		/// produced the URL.
		/// </summary>
		private OAuth.OAuthSession session;
		private Label lblURL;
		private Label lblPin;
		private TextBox txtURL;
		private TextBox txtPin;
		private Button cmdOK;
		private Button cmdCancel;
		public OAuthForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void OAuthForm_Load(object sender, System.EventArgs e)
		{
			// 認証用URLを取得する
			session = OAuth.Authorize(MainForm.strConsumerKey, MainForm.strConsumerSecret);
			txtURL.Text = session.AuthorizeUri.ToString();
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// PINからアクセストークンを取得する
				MainForm.tokens = session.GetTokens(txtPin.Text);
				MainForm.strAccessToken = MainForm.tokens.AccessToken;
				MainForm.strAccessTokenSecret = MainForm.tokens.AccessTokenSecret;
				this.Close();
			}
			catch(TwitterException)
			{
				MessageBox.Show("認証に失敗しました\r\nPINを確認してください", MainForm.strApp);
			}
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
			this.lblURL = new Label();
			this.lblPin = new Label();
			this.txtURL = new TextBox();
			this.txtPin = new TextBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			// 
			// lblURL
			// 
			this.lblURL.Location = new Point(12, 12);
			this.lblURL.Name = "lblURL";
			this.lblURL.AutoSize = true;
			this.lblURL.Text = "次のURLをブラウザで開き、表示されたPINを入力してください";
			// 
			// txtURL
			// 
			this.txtURL.Location = new Point(12, 30);
			this.txtURL.Name = "txtURL";
			this.txtURL.ReadOnly = true;
			this.txtURL.Size = new System.Drawing.Size(400, 19);
			this.txtURL.TabIndex = 0;
			// 
			// lblPin
			// 
			this.lblPin.Location = new Point(12, 63);
			this.lblPin.Name = "lblPin";
			this.lblPin.AutoSize = true;
			this.lblPin.Text = "PIN";
			// 
			// txtPin
			// 
			this.txtPin.Location = new Point(58, 60);
			this.txtPin.Name = "txtPin";
			this.txtPin.Size = new System.Drawing.Size(120, 19);
			this.txtPin.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(264, 92);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new Point(341, 92);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(71, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// OAuthForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 128);
			this.Controls.Add(this.lblURL);
			this.Controls.Add(this.txtURL);
			this.Controls.Add(this.lblPin);
			this.Controls.Add(this.txtPin);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OAuthForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Twitter認証";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OAuthForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
