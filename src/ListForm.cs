/*
 * Shows the account entries held in MainForm's static parallel arrays as rows of a list view, lets
 * the user add, edit or delete rows, and writes the rows back to those arrays on OK. Add and edit
 * hand values to InputForm through MainForm's static str fields and iInputMode, and read them back
 * only if InputForm sets iChange to 1. OK then calls saveData and createToken, while closing by
 * any route stores the window position and resets iListForm to 0.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MultiPostTool
{
	public class ListForm : Form
	{
		private System.ComponentModel.IContainer components = null;
 
		/// <summary>
		/// Six-slot buffer, one slot per list column, refilled before every row is added.
		/// </summary>
		private string[] item;
		private ListView lvList;
		private ColumnHeader Type;
		private ColumnHeader Host;
		private ColumnHeader ID;
		private ColumnHeader Token;
		private ColumnHeader TokenSecret;
		private Button cmdDel;
		private Button cmdEdit;
		private Button cmdAdd;
		private Button cmdCancel;
		private Button cmdOK;
		private ColumnHeader Select2;
		public ListForm()
		{
			// コントロール初期化
			this.InitializeComponent();
		}
		private void ListForm_Load(object sender, System.EventArgs e)
		{
			item = new string[6];
			PosFunc();

			// Slots with an empty type are skipped, so unused array slots never become rows.
			for (int i = 0; i < MainForm.iCnt; i++)
			{
				if(! MainForm.sType[i].Equals(""))
				{
					item[0] = MainForm.sType[i];
					item[1] = MainForm.sHost[i];
					item[2] = MainForm.sID[i];
					item[3] = MainForm.sToken[i];
					item[4] = MainForm.sTokenSecret[i];
					item[5] = MainForm.sSelect[i];
					lvList.Items.Add(new ListViewItem(item));
				}
			}
			// Compares rows on column 1, the host name column.
			lvList.ListViewItemSorter = new ListViewItemComparer(1);	//リストビューソート
		}

		private void PosFunc()
		{
			Point obj = new Point();
			obj.X = MainForm.iX;
			obj.Y = MainForm.iY;
			this.Location = obj;
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Slot i takes the i-th row in current display order, so the arrays must have room for
			// every row.
			MainForm.iCnt = lvList.Items.Count;
			for (int i = 0; i < MainForm.iCnt; i++)
			{
				MainForm.sType[i] = lvList.Items[i].SubItems[0].Text;
				MainForm.sHost[i] = lvList.Items[i].SubItems[1].Text;
				MainForm.sID[i] = lvList.Items[i].SubItems[2].Text;
				MainForm.sToken[i] = lvList.Items[i].SubItems[3].Text;
				MainForm.sTokenSecret[i] = lvList.Items[i].SubItems[4].Text;
				MainForm.sSelect[i] = lvList.Items[i].SubItems[5].Text;
			}
			// The data is saved before createToken runs.
			MainForm.saveData();
			MainForm.createToken();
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
			MainForm.strType = "";
			MainForm.strHost = "";
			MainForm.strID = "";
			MainForm.strToken = "";
			MainForm.strTokenSecret = "";
			// A new entry starts with the bulk-send column set to "あり".
			MainForm.strSelect = "あり";
			MainForm.iInputMode = 0;
			MainForm.iChange = 0;
			// Passes the index the new row would take at the end of the list.
			MainForm.iSelect = lvList.Items.Count;

			InputForm form = new InputForm();
			form.ShowDialog();
			if(MainForm.iChange == 1)
			{
				item[0] = MainForm.strType;
				item[1] = MainForm.strHost;
				item[2] = MainForm.strID;
				item[3] = MainForm.strToken;
				item[4] = MainForm.strTokenSecret;
				item[5] = MainForm.strSelect;
				lvList.Items.Add(new ListViewItem(item));
			}
		}
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no focused row this throws, and the empty catch turns the edit into a
				// no-op.
				MainForm.iSelect = lvList.FocusedItem.Index;
				MainForm.strType = lvList.Items[MainForm.iSelect].SubItems[0].Text;
				MainForm.strHost = lvList.Items[MainForm.iSelect].SubItems[1].Text;
				MainForm.strID = lvList.Items[MainForm.iSelect].SubItems[2].Text;
				MainForm.strToken = lvList.Items[MainForm.iSelect].SubItems[3].Text;
				MainForm.strTokenSecret = lvList.Items[MainForm.iSelect].SubItems[4].Text;
				MainForm.strSelect = lvList.Items[MainForm.iSelect].SubItems[5].Text;

				MainForm.iInputMode = 1;
				MainForm.iChange = 0;
				InputForm form = new InputForm();
				form.ShowDialog();
				if(MainForm.iChange == 1)
				{
					// The edited row is removed and re-added as a new item, not updated in place.
					lvList.Items.RemoveAt(MainForm.iSelect);
					item[0] = MainForm.strType;
					item[1] = MainForm.strHost;
					item[2] = MainForm.strID;
					item[3] = MainForm.strToken;
					item[4] = MainForm.strTokenSecret;
					item[5] = MainForm.strSelect;
					lvList.Items.Add(new ListViewItem(item));
				}
			}
			catch
			{
				return;
			}
		}
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			DialogResult iRes = MessageBox.Show("削除してよろしいですか？", MainForm.strApp, MessageBoxButtons.YesNo);
			// The question is asked even when no row is focused, and then nothing is removed.
			if(iRes == DialogResult.Yes && lvList.FocusedItem != null)
			{
				MainForm.iSelect = lvList.FocusedItem.Index;
				lvList.Items.RemoveAt(MainForm.iSelect);
			}
		}
		private void ListForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			MainForm.iX = this.Location.X;
			MainForm.iY = this.Location.Y;
			// Runs on every close, including OK and Cancel.
			MainForm.saveString();
			MainForm.iListForm = 0;
		}
		private void lvList_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row opens the same editor as the edit button.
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
		/// <summary>
		/// Type, Token and TokenSecret are given width 0, so they are hidden but still hold the
		/// subitems that OK and edit read.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ListForm));
			this.lvList = new ListView();
			this.Type = new ColumnHeader();
			this.Host = new ColumnHeader();
			this.ID = new ColumnHeader();
			this.Token = new ColumnHeader();
			this.TokenSecret = new ColumnHeader();
			this.Select2 = new ColumnHeader();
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
				this.Type,
				this.Host,
				this.ID,
				this.Token,
				this.TokenSecret,
				this.Select2});
			this.lvList.FullRowSelect = true;
			this.lvList.HideSelection = false;
			this.lvList.Location = new Point(8, 8);
			this.lvList.Name = "lvList";
			this.lvList.Size = new System.Drawing.Size(332, 360);
			this.lvList.TabIndex = 2;
			this.lvList.UseCompatibleStateImageBehavior = false;
			this.lvList.View = System.Windows.Forms.View.Details;
			this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
			// 
			// Type
			// 
			this.Type.Text = "種類";
			this.Type.Width = 0;
			// 
			// Host
			// 
			this.Host.Text = "ホスト名";
			this.Host.Width = 120;
			// 
			// ID
			// 
			this.ID.Text = "ID";
			this.ID.Width = 100;
			// 
			// Token
			// 
			this.Token.Text = "EncryptToken";
			this.Token.Width = 0;
			// 
			// TokenSecret
			// 
			this.TokenSecret.Text = "EncryptTokenSecret";
			this.TokenSecret.Width = 0;
			// 
			// Select2
			// 
			this.Select2.Text = "一括送信";
			// 
			// cmdDel
			// 
			this.cmdDel.Location = new Point(236, 376);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Size = new System.Drawing.Size(104, 23);
			this.cmdDel.TabIndex = 9;
			this.cmdDel.Text = "削除";
			this.cmdDel.UseVisualStyleBackColor = true;
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Location = new Point(124, 376);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(104, 23);
			this.cmdEdit.TabIndex = 8;
			this.cmdEdit.Text = "編集";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new Point(12, 376);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(104, 23);
			this.cmdAdd.TabIndex = 7;
			this.cmdAdd.Text = "追加";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new Point(268, 416);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(71, 23);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(192, 416);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(71, 23);
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "設定";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// ListForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(351, 452);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdDel);
			this.Controls.Add(this.cmdEdit);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lvList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ListForm";
			this.Text = "アカウント設定";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListForm_FormClosing);
			this.Load += new System.EventHandler(this.ListForm_Load);
			this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// Orders list rows by the text of one column using String.Compare, which is culture-sensitive.
	/// </summary>
	internal class ListViewItemComparer : System.Collections.IComparer
	{
		private int _column;
		public ListViewItemComparer(int col)
		{
			this._column = col;
		}
		public int Compare(Object x, Object y)
		{
			ListViewItem itemx = (ListViewItem)x;
			ListViewItem itemy = (ListViewItem)y;
			return String.Compare(itemx.SubItems[_column].Text , 
				itemy.SubItems[_column].Text);
		}
	}
}
