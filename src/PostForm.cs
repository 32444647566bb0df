/*
 * Composes posts and hands the text to MainForm.postfunc. On Load, the position and size come from
 * MainForm.iX2, iY2, iWidth2 and iHeight2. On close they are written back and saved through
 * MainForm.saveString, and MainForm.iPostForm is set to 0. Undo refills the box from
 * MainForm.strPostOld, and the image button appends picked file paths below a dashed separator
 * line.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MultiPostTool
{
	public class PostForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private TextBox txtPost;
		private Button cmdPost;
		private Button cmdUndo;
		private Button cmdImage;
		private OpenFileDialog openFileDialog;
		public PostForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void PostForm_Load(object sender, System.EventArgs e)
		{
			// StartPosition is Manual, so this Location is used exactly as stored.
			this.Location = new Point(MainForm.iX2, MainForm.iY2);
			this.Size = new System.Drawing.Size(MainForm.iWidth2, MainForm.iHeight2);
		}
		private void cmdPost_Click(object sender, System.EventArgs e)
		{
			// 一括送信ありの全アカウントに投稿する
			MainForm.postfunc(txtPost.Text);
			txtPost.Text = "";
		}
		private void cmdUndo_Click(object sender, System.EventArgs e)
		{
			txtPost.Text = MainForm.strPostOld;
		}
		private void cmdImage_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// 区切り線より下の行を画像ファイルとして投稿する
				if(txtPost.Text.IndexOf("\r\n----------------------------------------") == -1)
				{
					txtPost.AppendText("\r\n----------------------------------------");
				}
				foreach(string strFile in openFileDialog.FileNames)
				{
					txtPost.AppendText("\r\n" + strFile);
				}
			}
		}
		private void PostForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			MainForm.iX2 = this.Location.X;
			MainForm.iY2 = this.Location.Y;
			MainForm.iWidth2 = this.Size.Width;
			MainForm.iHeight2 = this.Size.Height;
			MainForm.saveString();
			MainForm.iPostForm = 0;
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
			this.txtPost = new TextBox();
			this.cmdPost = new Button();
			this.cmdUndo = new Button();
			this.cmdImage = new Button();
			this.openFileDialog = new OpenFileDialog();
			this.SuspendLayout();
			// 
			// txtPost
			// 
			this.txtPost.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtPost.Location = new Point(8, 8);
			this.txtPost.Multiline = true;
			this.txtPost.Name = "txtPost";
			this.txtPost.ScrollBars = ScrollBars.Vertical;
			this.txtPost.Size = new System.Drawing.Size(800, 101);
			this.txtPost.TabIndex = 0;
			// 
			// cmdPost
			// 
			this.cmdPost.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdPost.Location = new Point(816, 8);
			this.cmdPost.Name = "cmdPost";
			this.cmdPost.Size = new System.Drawing.Size(80, 23);
			this.cmdPost.TabIndex = 1;
			this.cmdPost.Text = "投稿";
			this.cmdPost.UseVisualStyleBackColor = true;
			this.cmdPost.Click += new System.EventHandler(this.cmdPost_Click);
			// 
			// cmdUndo
			// 
			this.cmdUndo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdUndo.Location = new Point(816, 37);
			this.cmdUndo.Name = "cmdUndo";
			this.cmdUndo.Size = new System.Drawing.Size(80, 23);
			this.cmdUndo.TabIndex = 2;
			this.cmdUndo.Text = "アンドゥ";
			this.cmdUndo.UseVisualStyleBackColor = true;
			this.cmdUndo.Click += new System.EventHandler(this.cmdUndo_Click);
			// 
			// cmdImage
			// 
			this.cmdImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdImage.Location = new Point(816, 66);
			this.cmdImage.Name = "cmdImage";
			this.cmdImage.Size = new System.Drawing.Size(80, 23);
			this.cmdImage.TabIndex = 3;
			this.cmdImage.Text = "画像追加";
			this.cmdImage.UseVisualStyleBackColor = true;
			this.cmdImage.Click += new System.EventHandler(this.cmdImage_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "画像ファイル|*.png;*.jpg;*.jpeg;*.gif|すべてのファイル|*.*";
			this.openFileDialog.Multiselect = true;
			// 
			// PostForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(904, 117);
			this.Controls.Add(this.txtPost);
			this.Controls.Add(this.cmdPost);
			this.Controls.Add(this.cmdUndo);
			this.Controls.Add(this.cmdImage);
			this.Name = "PostForm";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "投稿";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PostForm_FormClosing);
			this.Load += new System.EventHandler(this.PostForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
