/*
 * Edits the scheduled-post list, which is held in MainForm's parallel arrays sDate, sDay, sHour,
 * sMin, sSound and sTweet, with MainForm.iCnt2 entries in use. Load copies the non-empty entries
 * into the list view. Add and edit open RecInputForm modally, passing one entry through MainForm's
 * str fields and reading MainForm.iChange2 afterwards. Changes stay in the view until the set
 * button copies every row back and calls MainForm.saveData2; Cancel discards them. Any close saves
 * the window position through MainForm.saveString and sets MainForm.iRecListForm to 0.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MultiPostTool
{
	public class RecListForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// A single six-slot buffer is reused for every row. ListViewItem builds its own subitems
		/// from the array, so refilling the buffer does not alter rows already added.
		/// </summary>
		private string[] item;
		private ListView lvList;
		private ColumnHeader Date;
		private ColumnHeader Day;
		private ColumnHeader Hour;
		private ColumnHeader Min;
		private ColumnHeader Sound;
		private ColumnHeader Tweet;
		private Button cmdDel;
		private Button cmdEdit;
		private Button cmdAdd;
		private Button cmdCancel;
		private Button cmdOK;
		public RecListForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void RecListForm_Load(object sender, System.EventArgs e)
		{
			item = new string[6];
			this.Location = new Point(MainForm.iX, MainForm.iY);

			for (int i = 0; i < MainForm.iCnt2; i++)
			{
				// Entries with an empty date are skipped. OK rewrites the arrays from the view, so
				// it drops those entries and packs the rest to the front.
				if(! MainForm.sDate[i].Equals(""))
				{
					item[0] = MainForm.sDate[i];
					item[1] = MainForm.sDay[i];
					item[2] = MainForm.sHour[i];
					item[3] = MainForm.sMin[i];
					item[4] = MainForm.sSound[i];
					item[5] = MainForm.sTweet[i];
					lvList.Items.Add(new ListViewItem(item));
				}
			}
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Rows are written from index 0 in view order, and each array must have at least as
			// many slots as there are rows.
			MainForm.iCnt2 = lvList.Items.Count;
			for (int i = 0; i < MainForm.iCnt2; i++)
			{
				MainForm.sDate[i] = lvList.Items[i].SubItems[0].Text;
				MainForm.sDay[i] = lvList.Items[i].SubItems[1].Text;
				MainForm.sHour[i] = lvList.Items[i].SubItems[2].Text;
				MainForm.sMin[i] = lvList.Items[i].SubItems[3].Text;
				MainForm.sSound[i] = lvList.Items[i].SubItems[4].Text;
				MainForm.sTweet[i] = lvList.Items[i].SubItems[5].Text;
			}
			MainForm.saveData2();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			MainForm.strDate = "";
			MainForm.strDay = "今日";
			MainForm.strHour = DateTime.Now.ToString("HH");
			MainForm.strMin = DateTime.Now.ToString("mm");
			MainForm.strSound = "アラームあり";
			MainForm.strTweet = "";
			MainForm.iInputMode2 = 0;
			MainForm.iChange2 = 0;
			// For an add, the selection index is the row count, which is where the new row will
			// go.
			MainForm.iSelect2 = lvList.Items.Count;

			RecInputForm form = new RecInputForm();
			form.ShowDialog();
			if(MainForm.iChange2 == 1)
			{
				lvList.Items.Add(new ListViewItem(RecItem()));
			}
		}
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// FocusedItem is null when no row has focus. The resulting exception lands in the
				// catch below, so edit does nothing in that case.
				MainForm.iSelect2 = lvList.FocusedItem.Index;
				MainForm.strDate = lvList.Items[MainForm.iSelect2].SubItems[0].Text;
				MainForm.strDay = lvList.Items[MainForm.iSelect2].SubItems[1].Text;
				MainForm.strHour = lvList.Items[MainForm.iSelect2].SubItems[2].Text;
				MainForm.strMin = lvList.Items[MainForm.iSelect2].SubItems[3].Text;
				MainForm.strSound = lvList.Items[MainForm.iSelect2].SubItems[4].Text;
				MainForm.strTweet = lvList.Items[MainForm.iSelect2].SubItems[5].Text;

				MainForm.iInputMode2 = 1;
				MainForm.iChange2 = 0;
				RecInputForm form = new RecInputForm();
				form.ShowDialog();
				if(MainForm.iChange2 == 1)
				{
					lvList.Items[MainForm.iSelect2] = new ListViewItem(RecItem());
				}
			}
			catch
			{
				return;
			}
		}
		/// <summary>
		/// Fills the shared item buffer from MainForm's str fields and returns it. Callers wrap it
		/// in a new ListViewItem right away, before the buffer is used again.
		/// </summary>
		private string[] RecItem()
		{
			item[0] = MainForm.strDate;
			item[1] = MainForm.strDay;
			item[2] = MainForm.strHour;
			item[3] = MainForm.strMin;
			item[4] = MainForm.strSound;
			item[5] = MainForm.strTweet;
			return item;
		}
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			DialogResult iRes = MessageBox.Show("削除してよろしいですか？", MainForm.strApp, MessageBoxButtons.YesNo);
			// The question is asked even when no row has focus; answering Yes then removes
			// nothing.
			if(iRes == DialogResult.Yes && lvList.FocusedItem != null)
			{
				MainForm.iSelect2 = lvList.FocusedItem.Index;
				lvList.Items.RemoveAt(MainForm.iSelect2);
			}
		}
		private void RecListForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			MainForm.iX = this.Location.X;
			MainForm.iY = this.Location.Y;
			MainForm.saveString();
			MainForm.iRecListForm = 0;
		}
		private void lvList_DoubleClick(object sender, System.EventArgs e)
		{
			cmdEdit_Click(sender, e);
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
			this.lvList = new ListView();
			this.Date = new ColumnHeader();
			this.Day = new ColumnHeader();
			this.Hour = new ColumnHeader();
			this.Min = new ColumnHeader();
			this.Sound = new ColumnHeader();
			this.Tweet = new ColumnHeader();
			this.cmdDel = new Button();
			this.cmdEdit = new Button();
			this.cmdAdd = new Button();
			this.cmdCancel = new Button();
			this.cmdOK = new Button();
			this.SuspendLayout();
			// 
			// lvList
			// 
			this.lvList.Columns.AddRange(new ColumnHeader[] {
				this.Date,
				this.Day,
				this.Hour,
				this.Min,
				this.Sound,
				this.Tweet});
			this.lvList.FullRowSelect = true;
			this.lvList.HideSelection = false;
			this.lvList.Location = new Point(8, 8);
			this.lvList.Name = "lvList";
			this.lvList.Size = new System.Drawing.Size(532, 360);
			this.lvList.TabIndex = 2;
			this.lvList.UseCompatibleStateImageBehavior = false;
			this.lvList.View = System.Windows.Forms.View.Details;
			this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
			// 
			// Date
			// 
			this.Date.Text = "登録日時";
			this.Date.Width = 120;
			// 
			// Day
			// 
			this.Day.Text = "日";
			this.Day.Width = 70;
			// 
			// Hour
			// 
			this.Hour.Text = "時";
			this.Hour.Width = 30;
			// 
			// Min
			// 
			this.Min.Text = "分";
			this.Min.Width = 30;
			// 
			// Sound
			// 
			this.Sound.Text = "アラーム";
			this.Sound.Width = 80;
			// 
			// Tweet
			// 
			this.Tweet.Text = "投稿内容";
			this.Tweet.Width = 180;
			// 
			// cmdDel
			// 
			this.cmdDel.Location = new Point(436, 376);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Size = new System.Drawing.Size(104, 23);
			this.cmdDel.TabIndex = 9;
			this.cmdDel.Text = "削除";
			this.cmdDel.UseVisualStyleBackColor = true;
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Location = new Point(324, 376);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(104, 23);
			this.cmdEdit.TabIndex = 8;
			this.cmdEdit.Text = "編集";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new Point(212, 376);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(104, 23);
			this.cmdAdd.TabIndex = 7;
			this.cmdAdd.Text = "追加";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new Point(468, 416);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(71, 23);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(392, 416);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "設定";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// RecListForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(551, 452);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdDel);
			this.Controls.Add(this.cmdEdit);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lvList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "RecListForm";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "予約設定";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecListForm_FormClosing);
			this.Load += new System.EventHandler(this.RecListForm_Load);
			this.ResumeLayout(false);

		}
	}
}
