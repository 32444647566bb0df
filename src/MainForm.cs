/*
 * Runs as a minimised form with a tray icon that loads accounts, scheduled posts and window
 * settings from files under a data folder, builds one Twitter or Mastodon client per account, and
 * posts one text to every selected account. State lives in public static fields so other forms can
 * read and change it: parallel arrays for accounts (iCnt rows) and for scheduled posts (iCnt2
 * rows), plus single-value buffers. MainForm_Load loads settings, accounts and schedule in that
 * order, sets the keys, calls createToken and then starts the timer. Each timer tick matches the
 * current day and time against the schedule and calls postfunc, which uploads any listed images
 * before posting.
 */
using System;
using System.Data;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using CoreTweet;
using Mastodot;
using Mastodot.Entities;
using Mastodot.Enums;
using WMPLib;

namespace MultiPostTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Position and size of another form, saved as X2, Y2, Width2 and Height2; loadString
        /// overwrites these defaults when the settings file exists.
        /// </summary>
        public static int iX2 = 100;
        public static int iY2 = 100;
        public static int iWidth2 = 920;
        public static int iHeight2 = 156;

        /// <summary>
        /// Title used for postfunc's failure message boxes.
        /// </summary>
        public static string strApp = "マストドン＆Twitter同時投稿ツール MultiPostTool";
        /// <summary>
        /// File name of the alarm sound, looked up under the data folder when MainForm_Load builds
        /// wavname.
        /// </summary>
        public static string strmp3name = "select01.mp3";
        /// <summary>
        /// Passed to mp.settings.volume when an alarm plays.
        /// </summary>
        public static int iVolume = 30;

        /// <summary>
        /// Single-account Twitter credentials used by OAuthFunc, saveTwitter and loadTwitter;
        /// createToken also reuses strAccessToken as a buffer for decrypted Mastodon tokens.
        /// </summary>
        public static string strAccessToken;
        public static string strAccessTokenSecret;
        public static string strConsumerKey;
        public static string strConsumerSecret;
        /// <summary>
        /// Built by OAuthFunc from the four strings above and used only by TweetFunc.
        /// </summary>
        public static Tokens tokens;

        public static MastodonClient mclient;
        /// <summary>
        /// One player instance, reused by every alarm in timer_Tick.
        /// </summary>
        private WMPLib.WindowsMediaPlayer mp = new WMPLib.WindowsMediaPlayer();

        /// <summary>
        /// Root under which the data folder and every data file is found; the constructor may move
        /// it to the application data folder.
        /// </summary>
        public static string curdir;
        /// <summary>
        /// Keeps the executable's folder so help still opens from there after curdir moves.
        /// </summary>
        public static string helpdir;
        string path;

        /// <summary>
        /// Open-window flags: a menu handler opens its form only while its flag is 0 and sets it to
        /// 1; nothing in this class resets them.
        /// </summary>
        public static int iAboutForm;
        public static int iConfigForm;
        public static int iListForm;
        public static int iPostForm;
        public static int iRecListForm;

        public static int iX;
        public static int iY;

        /// <summary>
        /// Number of account rows loaded or added; loops over the account arrays stop here.
        /// </summary>
        public static int iCnt;

        /// <summary>
        /// Parallel account arrays indexed by row, each with room for 300 rows; row i of every
        /// array describes the same account.
        /// </summary>
        public static string[] sType;
        public static string[] sHost;
        public static string[] sID;
        public static string[] sToken;
        public static string[] sTokenSecret;
        public static string[] sSelect;
        /// <summary>
        /// tTokens[i] is set only for rows of type Twitter and mClient[i] only for the other rows,
        /// so each row uses just one of the two.
        /// </summary>
        public static Tokens[] tTokens;
        public static MastodonClient[] mClient;

        // 一時データバッファ
        public static string strType;
        /// <summary>
        /// Single-value buffers; createToken overwrites strHost on each non-Twitter row.
        /// </summary>
        public static string strHost;
        public static string strID;
        public static string strToken;
        public static string strTokenSecret;
        public static string strSelect;
        public static int iInputMode;
        public static int iChange;
        public static int iSelect;

        /// <summary>
        /// Key passed to MastodonClientHelper.DecryptString for every stored token.
        /// </summary>
        public static string strpass;

        // Mastodon OAuth

        public static string mClientID;
        public static string mClientSecret;

        // 予約設定

        public static string strPostOld;

        public static string strDate;
        public static string strDay;
        public static string strHour;
        public static string strMin;
        public static string strSound;
        public static string strTweet;

        /// <summary>
        /// Number of schedule rows; timer_Tick and saveData2 loop only up to it.
        /// </summary>
        public static int iCnt2;
        public static int iSelect2;
        public static int iChange2;
        public static int iInputMode2;

        /// <summary>
        /// Parallel schedule arrays, 300 rows each; an empty sDate marks a row that is skipped and
        /// not written back.
        /// </summary>
        public static string[] sDate;
        public static string[] sDay;
        public static string[] sHour;
        public static string[] sMin;
        public static string[] sSound;
        public static string[] sTweet;

        /// <summary>
        /// Full path of the alarm sound, set in MainForm_Load after loadString has supplied
        /// strmp3name.
        /// </summary>
        private string wavname;

        /// <summary>
        /// 必要なデータを初期化
        /// </summary>

        public MainForm()
        {
            // Must run first, since the designer code creates the timer and tray icon that later
            // steps use.
            InitializeComponent();

            // Fixed capacity of 300 rows; loadData and loadData2 do no bounds check, so a 301st
            // line throws and the catch ends loading with 300 rows kept.
            sType = new string[300];
            sHost = new string[300];
            sID = new string[300];
            sToken = new string[300];
            sTokenSecret = new string[300];
            tTokens = new Tokens[300];
            mClient = new MastodonClient[300];
            sSelect = new string[300];

            sDate = new string[300];
            sDay = new string[300];
            sHour = new string[300];
            sMin = new string[300];
            sSound = new string[300];
            sTweet = new string[300];

            // Only the schedule arrays are filled with empty strings, so the Equals("") checks in
            // timer_Tick and saveData2 work on unused rows; account rows past iCnt stay null.
            for (int i = 0; i < 300; i++)
            {
                sDate[i] = "";
                sDay[i] = "";
                sHour[i] = "";
                sMin[i] = "";
                sSound[i] = "";
                sTweet[i] = "";
            }

            // 参照アセンブリの情報を取得する
            Assembly myAssembly = Assembly.GetEntryAssembly();

            // パス付きのファイル名を取得する
            path = myAssembly.Location;

            // パス付きのファイル名からファイル名のみを取得する
            curdir = Path.GetDirectoryName(path);
            // Taken before curdir may change below.
            helpdir = curdir;

            // アプリケーションデータフォルダの指定
            if (curdir.IndexOf("Program Files") != -1)
            {
                // When the executable's path contains "Program Files", data goes under the roaming
                // application data folder instead of beside the executable.
                curdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

                // アプリケーションデータフォルダ下にフォルダを作る
                curdir += "\\SampleDeveloper\\MultiPostTool";

                // CreateDirectory also makes the missing parent folders; when the executable lies
                // elsewhere, no data folder is created here.
                try
                {
                    // データフォルダを用意
                    System.IO.Directory.CreateDirectory(curdir + "\\data");
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// ロード
        /// </summary>

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 座標とパラメータをロード
            loadString();

            // データロード
            loadData();

            // 予約データ読み込み
            loadData2();

            // ワーニング音設定
            wavname = curdir + "\\data\\" + strmp3name;

            // 定数設定
            strpass = "YOUR_ENCRYPTION_PASSWORD";

            // Both keys must be set before createToken, which passes them to Tokens.Create for
            // each Twitter row.
            strConsumerKey = "YOUR_CONSUMER_KEY";

            strConsumerSecret = "YOUR_CONSUMER_SECRET";

            // ツイッターとの接続設定
            createToken();

            // アプリチェック
            WebClient client = new WebClient();

            // Version check: a text file is downloaded and must start with "Ver1.0".
            string getHtmlAddress = "http://www.downloads.example/web_data/MultiPostTool.dat";

            // Stays empty when the download fails, so the check below then fails as well.
            string strout = "";

            try
            {
                byte[] bdata = client.DownloadData(getHtmlAddress);
                // Decoded as Shift_JIS.
                strout = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(bdata);
            }
            catch
            {

            }

            // On mismatch the downloaded text is shown as the message and the form closes; the
            // timer below is still set but the form is closing.
            if (!strout.StartsWith("Ver1.0"))
            {
                MessageBox.Show(strout, "MultiPostToolの実行が禁止されています");
                Close();
            }

            // タイマースタート
            timer.Enabled = true;
        }

        /// <summary>
        /// アカウントデータの保存
        /// </summary>

        public static void saveData()
        {
            int i;
            string strbuf;

            // One line per account with six comma-separated fields: type, host, ID, token, token
            // secret, select flag.
            string filepath = curdir + "\\data\\list.dat";

            try
            {
                // false overwrites the file, so the saved list always matches the arrays as they
                // are now.
                StreamWriter writer = new StreamWriter(filepath, false, Encoding.GetEncoding("UTF-8")); // false:上書き

                for (i = 0; i < iCnt; i++)
                {
                    // Rows with an empty type are dropped, which removes them from the file; after
                    // the next load the remaining rows are numbered again from 0.
                    if (sType[i].Equals(""))
                    {
                        continue;
                    }

                    // 保存文字列を作る

                    strbuf = sType[i] + "," + sHost[i] + "," + sID[i] + "," + sToken[i] + "," + sTokenSecret[i] + "," + sSelect[i];

                    writer.WriteLine(strbuf);
                }

                writer.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// アカウントデータの読み込み　
        /// </summary>

        private void loadData()
        {
            string line;
            string[] buf;

            string filepath = curdir + "\\data\\list.dat";

            StreamReader reader = null;

            try
            {

                // テキストをStreamReaderで読みこむ
                reader = new StreamReader(filepath, System.Text.Encoding.GetEncoding("UTF-8"));

                // iCnt is not reset here and grows from its current value, which is 0 at startup.
                while ((line = reader.ReadLine()) != null)
                {

                    // A line with fewer than six fields throws on the missing index, which ends
                    // loading and keeps only the earlier rows; a comma inside a field would shift
                    // the fields.
                    buf = line.Split(',');

                    sType[iCnt] = buf[0];
                    sHost[iCnt] = buf[1];
                    sID[iCnt] = buf[2];
                    sToken[iCnt] = buf[3];
                    sTokenSecret[iCnt] = buf[4];
                    sSelect[iCnt] = buf[5];

                    iCnt++;
                }

                reader.Close();
            }
            catch
            {
                // A line that stops the loading leaves the file open otherwise.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// 予約投稿データの保存
        /// </summary>

        public static void saveData2()
        {
            int i;
            string strbuf;
            string strbuf2;

            // Tab-separated, one scheduled post per line: date, day rule, hour, minute, sound,
            // text.
            string filepath = curdir + "\\data\\rec.dat";

            try
            {
                StreamWriter writer = new StreamWriter(filepath, false, Encoding.GetEncoding("UTF-8")); // false:上書き

                for (i = 0; i < iCnt2; i++)
                {
                    if (sDate[i].Equals(""))
                    {
                        continue;
                    }

                    // 保存文字列を作る

                    strbuf2 = sTweet[i];

                    // WriteLine puts each row on one line, so the post's CRLF line breaks are
                    // stored as "<<<br>>>" and loadData2 turns them back.
                    strbuf2 = strbuf2.Replace("\r\n", "<<<br>>>"); // タブ区切りが使えないので変数内の改行を変換する

                    strbuf = sDate[i] + "\t" + sDay[i] + "\t" + sHour[i] + "\t" + sMin[i] + "\t" + sSound[i] + "\t" + strbuf2;

                    writer.WriteLine(strbuf);
                }

                writer.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 予約投稿データの読み込み　
        /// </summary>

        private void loadData2()
        {
            string line;
            string[] buf;

            string filepath = curdir + "\\data\\rec.dat";

            // Reset so a reload replaces the schedule instead of appending to it.
            iCnt2 = 0;

            StreamReader reader = null;

            try
            {

                // テキストをStreamReaderで読みこむ
                reader = new StreamReader(filepath, System.Text.Encoding.GetEncoding("UTF-8"));

                while ((line = reader.ReadLine()) != null)
                {

                    // Split on tab, matching saveData2; a post that itself contains a tab would
                    // shift the sixth field.
                    buf = line.Split('\t');

                    sDate[iCnt2] = buf[0];
                    sDay[iCnt2] = buf[1];
                    sHour[iCnt2] = buf[2];
                    sMin[iCnt2] = buf[3];
                    sSound[iCnt2] = buf[4];

                    sTweet[iCnt2] = buf[5];

                    // Reverses the replacement from saveData2, e.g. "a<<<br>>>b" becomes "a",
                    // CRLF, "b".
                    sTweet[iCnt2] = sTweet[iCnt2].Replace("<<<br>>>", "\r\n");

                    iCnt2++;
                }

                reader.Close();
            }
            catch
            {
                // A line that stops the loading leaves the file open otherwise.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// ツイッターとの接続設定
        /// </summary>

        public static void createToken()
        {
            int i;
            string strbuf;
            string strbuf2;

            // Needs loadData, strpass and both consumer keys to have run before it.
            for (i = 0; i < iCnt; i++)
            {
                // Only the exact type "Twitter" takes this branch; every other type, including
                // "Mastodon", is treated as a Mastodon row.
                if (sType[i].Equals("Twitter"))
                {
                    // Token and secret are stored encrypted in list.dat and decrypted here with
                    // strpass.
                    strbuf = MastodonClientHelper.DecryptString(sToken[i], strpass);

                    strbuf2 = MastodonClientHelper.DecryptString(sTokenSecret[i], strpass);
                    
                    // No network call happens here; a bad token shows up only when postfunc posts.
                    tTokens[i] = Tokens.Create(strConsumerKey, strConsumerSecret, strbuf, strbuf2);
                }
                else
                {
                    // Goes through the shared static buffers, so after the loop strHost and
                    // strAccessToken hold the last Mastodon row's values.
                    strHost = sHost[i];

                    MastodonClientHelper.setMastodonClient(strHost);

                    strAccessToken = MastodonClientHelper.DecryptString(sToken[i], strpass);

                    MastodonClient client = null;

                    // If the client can't be built, mClient[i] stays null and postfunc reports
                    // that account's failure through its catch.
                    try
                    {
                        client = new MastodonClient(strHost, strAccessToken);

                        mClient[i] = client;
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// 各フォームの位置とパラメータの保存
        /// </summary>

        public static void saveString()
        {
            // Root element is named MastodonBrowser; loadString ignores the root and matches only
            // the child element names.
            XmlTextWriter xmlOut = new XmlTextWriter(curdir + "\\data\\MultiPostTool.dat", new UTF8Encoding(false));

            xmlOut.Formatting = Formatting.Indented;

            // new UTF8Encoding(false) writes no byte-order mark, and Indented makes one element
            // per line.
            xmlOut.WriteStartElement("MastodonBrowser");

            xmlOut.WriteElementString("X", iX.ToString());
            xmlOut.WriteElementString("Y", iY.ToString());

            xmlOut.WriteElementString("X2", iX2.ToString());
            xmlOut.WriteElementString("Y2", iY2.ToString());
            xmlOut.WriteElementString("Width2", iWidth2.ToString());
            xmlOut.WriteElementString("Height2", iHeight2.ToString());

            xmlOut.WriteElementString("mp3name", strmp3name);
            xmlOut.WriteElementString("Volume", iVolume.ToString());

            xmlOut.WriteEndElement();

            xmlOut.Close();
        }

        /// <summary>
        /// 各フォームの位置とパラメータの呼出し
        /// </summary>

        public static void loadString()
        {
            // 設定ファイルのパスを調査
            String filename = curdir + "\\data\\MultiPostTool.dat";

            // When the file exists, any element missing from it keeps its current value, the
            // field's initial default at startup.
            if (File.Exists(filename))
            {
                // XMLファイルを扱う準備
                XmlTextReader xmlIn = new XmlTextReader(filename);
                // XmlResolver set to null so no external entity or DTD is fetched while reading.
                xmlIn.XmlResolver = null;

                while (xmlIn.Read())
                {
                    // Every node is checked by name; ReadString on an element start returns its
                    // text and leaves the reader on the end tag, which the next Read skips.
                    switch (xmlIn.LocalName)
                    {
                        case "X":
                            // A value that is not an integer makes Int32.Parse throw, and nothing
                            // in this method catches it.
                            iX = Int32.Parse(xmlIn.ReadString());
                            break;

                        case "Y":
                            iY = Int32.Parse(xmlIn.ReadString());
                            break;

                       case "X2":
                            iX2 = Int32.Parse(xmlIn.ReadString());
                            break;

                        case "Y2":
                            iY2 = Int32.Parse(xmlIn.ReadString());
                            break;

                        case "Width2":
                            iWidth2 = Int32.Parse(xmlIn.ReadString());
                            break;

                        case "Height2":
                            iHeight2 = Int32.Parse(xmlIn.ReadString());
                            break;

                        case "mp3name":
                            strmp3name = xmlIn.ReadString();
                            break;

                       case "Volume":
                            iVolume = Int32.Parse(xmlIn.ReadString());
                            break;
                   }
                }

                // ファイルをクローズ
                xmlIn.Close();
            }
            else
            {
                // First run: the same defaults as the field initialisers, then saveString writes
                // them so the file exists next time.
                iX = 100;
                iY = 100;

                iX2 = 100;
                iY2 = 100;
                iWidth2 = 920;
                iHeight2 = 156;

                strmp3name = "select01.mp3";
                iVolume = 30;

                saveString();
            }
        }

        /// <summary>
        /// ツイッターの初期化処理
        /// </summary>

        public static void OAuthFunc()
        {
            // An empty access token means no authorisation yet, so the OAuthForm dialog is shown
            // modally; a null strAccessToken would throw on Equals.
            if (strAccessToken.Equals(""))
            {     // 初めて時はアクセストークンを取得する

                OAuthForm oAuthForm = new OAuthForm();
                oAuthForm.ShowDialog();
            }
            else
            {

                // Later runs rebuild the single tokens object from the stored strings without user
                // input.
                tokens = Tokens.Create(strConsumerKey, strConsumerSecret, strAccessToken, strAccessTokenSecret);
            }
        }

        /// <summary>
        /// ツイッターのトークン情報を保存
        /// </summary>

        public void saveTwitter(string name)
        {
            // One file per name under the data folder, holding the current strAccessToken and
            // strAccessTokenSecret.
            XmlTextWriter xmlOut = new XmlTextWriter(curdir + "\\data\\" + name + ".dat", new UTF8Encoding(false));

            xmlOut.Formatting = Formatting.Indented;

            xmlOut.WriteStartElement("MultiPostTool");

            xmlOut.WriteElementString("AccessToken", strAccessToken);
            xmlOut.WriteElementString("AccessTokenSecret", strAccessTokenSecret);

            xmlOut.WriteEndElement();

            xmlOut.Close();
        }

        /// <summary>
        /// ツイッターのトークン情報を読み込む
        /// </summary>

        private void loadTwitter(string name)
        {
            // 設定ファイルのパスを調査
            String filename = curdir + "\\data\\" + name + ".dat";

            // A missing file clears both tokens and writes an empty file, so OAuthFunc then shows
            // the authorisation dialog.
            if (File.Exists(filename))
            {
                // XMLファイルを扱う準備
                XmlTextReader xmlIn = new XmlTextReader(filename);
                xmlIn.XmlResolver = null;

                while (xmlIn.Read())
                {
                    switch (xmlIn.LocalName)
                    {
                        case "AccessToken":
                            strAccessToken = xmlIn.ReadString();
                            break;
                        case "AccessTokenSecret":
                            strAccessTokenSecret = xmlIn.ReadString();
                            break;
                    }
                }

                // ファイルをクローズ
                xmlIn.Close();
            }
            else
            {
                strAccessToken = "";
                strAccessTokenSecret = "";

                saveTwitter(name);
            }
        }

        /// <summary>
        /// ツイッターに投稿する
        /// </summary>

        public static void TweetFunc(string strtext)
        {
            // ツイート投稿
            try
            {
                // Posts through the single tokens object only; a TwitterException is ignored,
                // other exceptions reach the caller.
                tokens.Statuses.Update(status => strtext);
            }
            catch (TwitterException)
            {

            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>

        private void menuExit_Click(object sender, EventArgs e)
        {
            // 座標とパラメータ保存
            saveString();

            // Settings are saved first because Close ends the form that owns the tray icon.
            Close();
        }

        /// <summary>
        /// 設定画面を呼び出し
        /// </summary>

        private void menuConfig_Click(object sender, EventArgs e)
        {
            // Guards against a second ConfigForm while the flag is 1.
            if (iConfigForm == 0)
            {
                iConfigForm = 1;

                ConfigForm configForm = new ConfigForm();

                configForm.Show();
            }
        }

        /// <summary>
        /// ヘルプ画面呼び出し
        /// </summary>

        private void menuHelp_Click(object sender, EventArgs e)
        {
            // Opens the help page from the executable's folder with the shell's default handler
            // for .htm files.
            Process.Start(helpdir + "\\help\\MultiPostTool.htm");
        }

        /// <summary>
        /// バージョン情報画面の呼び出し
        /// </summary>

        private void menuAbout_Click(object sender, EventArgs e)
        {
            if (iAboutForm == 0)
            {
                iAboutForm = 1;

                AboutForm aboutForm = new AboutForm();

                aboutForm.Show();
            }
        }

        /// <summary>
        /// アカウントリストの呼び出し
        /// </summary>

        private void menuList_Click(object sender, EventArgs e)
        {
            if (iListForm == 0)
            {
                iListForm = 1;

                ListForm listForm = new ListForm();

                listForm.Show();
            }
        }

        /// <summary>
        /// 投稿フォームの呼び出し
        /// </summary>

        private void menuPost_Click(object sender, EventArgs e)
        {
            postform();
        }
        
        /// <summary>
        /// Shared by the Post menu item and a double-click on the tray icon, so both open at most
        /// one PostForm.
        /// </summary>
        private void postform()
        {
            if (iPostForm == 0)
            {
                iPostForm = 1;

                PostForm postForm = new PostForm();

                postForm.Show();
            }
        }

        /// <summary>
        /// タスクトレイアイコンをダブルクリックしたときの処理
        /// </summary>

        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            postform();
        }

        /// <summary>
        /// 予約設定フォームの呼び出し
        /// </summary>

        private void menuRec_Click(object sender, EventArgs e)
        {
            if (iRecListForm == 0)
            {
                iRecListForm = 1;

                RecListForm recListForm = new RecListForm();

                recListForm.Show();
            }
        }

        /// <summary>
        /// 毎分ごとの監視
        /// </summary>

        private void timer_Tick(object sender, EventArgs e)
        {
            // Current day, hour and minute as strings in the same format as the schedule rows,
            // e.g. 5th, 7:03 gives "05日", "07", "03".
            string strbuf;
            string strbuf2;
            string strbuf3;
            string day;
            int i;

            DateTime todaytime = DateTime.Now;

            // 今日の確認

            strbuf = todaytime.Day.ToString() + "日";

            // "5日" has two characters and becomes "05日"; "15日" has three and is left unchanged.
            if (strbuf.Length < 3)
            {
                strbuf = "0" + strbuf;
            }

            // 時間の確認

            strbuf2 = todaytime.Hour.ToString();

            if (strbuf2.Length < 2)
            {
                strbuf2 = "0" + strbuf2;
            }

            // 分の確認

            strbuf3 = todaytime.Minute.ToString();

            if (strbuf3.Length < 2)
            {
                strbuf3 = "0" + strbuf3;
            }

            // 曜日の確認

            DayOfWeek dayOfWeek = todaytime.DayOfWeek;
            // Weekly rules are stored as the text "毎週" plus the weekday, so the current weekday is
            // turned into the same text to compare.
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday: // 月曜日 
                    day = "毎週月曜";
                    break;
                case DayOfWeek.Tuesday: // 火曜日 
                    day = "毎週火曜";
                    break;
                case DayOfWeek.Wednesday: // 水曜日 
                    day = "毎週水曜";
                    break;
                case DayOfWeek.Thursday: // 木曜日 
                    day = "毎週木曜";
                    break;
                case DayOfWeek.Friday: // 金曜日 
                    day = "毎週金曜";
                    break;
                case DayOfWeek.Saturday: // 土曜日 
                    day = "毎週土曜";
                    break;
                case DayOfWeek.Sunday: // 日曜日 
                    day = "毎週日曜";
                    break;
                default: // それ以外 
                    day = "";
                    break;
            }

            // 予約設定で時刻経過しているものがないかを監視する

            for (i = 0; i < iCnt2; i++)
            {
                // Empty sDate marks a used-up or deleted row.
                if (sDate[i].Equals(""))
                {
                    continue;
                }

                // Exact text match on hour and minute, so a row fires on any tick that falls in
                // its minute.
                if (strbuf2.Equals(sHour[i]) && strbuf3.Equals(sMin[i]))
                {
                    // Day rules accepted: "今日" (today), the current day-of-month text, "毎日" (every
                    // day), or the current weekday's weekly text.
                    if (sDay[i].Equals("今日") || sDay[i].Equals(strbuf) || sDay[i].Equals("毎日") || sDay[i].Equals(day))
                    {
                        try
                        {
                            // postfunc posts the row's text to every selected account.
                            postfunc(sTweet[i]);
                        }
                        catch
                        {

                        }

                        // Only "アラームあり" plays the sound; any other value is silent.
                        if (sSound[i].Equals("アラームあり"))
                        {
                            try
                            {
                                // 警告音再生

                                mp.URL = wavname;
                                mp.settings.volume = iVolume;
                                mp.controls.play();
                            }
                            catch
                            {

                            }
                        }

                        // One-time rules clear sDate so the row never fires again; it stays in the
                        // arrays until saveData2 skips it.
                        if (sDay[i].Equals("今日") || sDay[i].Equals(strbuf)) // 1回だけなので情報を削除
                        {
                            sDate[i] = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 投稿処理
        /// </summary>

        public static async void postfunc(string strPost)
        {
            // Up to four attachment paths.
            string[] strfname = new string[4];
            int icnt = 0;

            int index;

            // Keeps the post as received, attachment lines included, before it is trimmed below.
            strPostOld = strPost;

            // A CRLF followed by a line of dashes marks where the text ends and the attachment
            // list begins.
            index = strPost.IndexOf("\r\n----------------------------------------");

            if (index != -1)
            {
                string[] strsep;

                // Lines are taken from the whole post, so a line above the separator that contains
                // ":\" is also taken as a file path.
                strsep = strPost.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string str in strsep)
                {
                    // A line counts as a file path when it contains a drive-style ":\"; only the
                    // first four are kept.
                    if (str.IndexOf(":\\") != -1 && icnt < 4)
                    {
                        strfname[icnt] = str;

                        icnt++;
                    }
                }

                if (icnt > 4)
                {
                    icnt = 4;
                }

                // Text before the separator is posted, e.g. "Hi", CRLF, dashes, CRLF, "C:\a.png"
                // posts "Hi" with C:\a.png attached.
                strPost = strPost.Substring(0, index);
            }

            for (int i = 0; i < iCnt; i++)
            {
                // Only rows whose select flag is exactly "あり" receive the post.
                if (sSelect[i].Equals("あり"))
                {
                    if (sType[i].Equals("Mastodon"))
                    {
                        try
                        {
                            if (icnt > 0)
                            {
                                // Files are uploaded first; their ids are then passed with the
                                // status so the images appear on that post.
                                Attachment[] id = new Attachment[4];

                                for (int j = 0; j < icnt; j++)
                                {
                                    id[j] = await mClient[i].UploadMedia(strfname[j]);
                                }

                                // Sized to icnt, so only ids of the uploaded files are sent.
                                int[] m_id = new int[icnt];

                                for (int j = 0; j < icnt; j++)
                                {
                                    m_id[j] = id[j].Id;
                                }

                                // Posts with the attachments and public visibility.
                                await mClient[i].PostNewStatus(strPost, null, m_id, null, null, Visibility.Public);
                            }
                            else
                            {
                                // Text-only post when no attachment line was found.
                                await mClient[i].PostNewStatus(strPost);
                            }
                        }
                        catch 
                        {
                            // One message per failing account; the loop then goes on to the next
                            // row.
                            MessageBox.Show("マストドンへの投稿が失敗しました\r\n「アンドゥ」ボタンを押して再投稿してください", strApp);
                        }
                    }
                    else
                    {
                        try
                        {
                            if (icnt > 0)
                            {
                                // Same two steps as the Mastodon branch: upload each file, then
                                // post with the returned ids.
                                MediaUploadResult[] id = new MediaUploadResult[4];

                                for (int j = 0; j < icnt; j++)
                                {
                                    id[j] = tTokens[i].Media.Upload(new FileInfo(strfname[j]));
                                }

                                // Twitter media ids are long, unlike the int ids from Mastodon.
                                long[] m_id = new long[icnt];

                                for (int j = 0; j < icnt; j++)
                                {
                                    m_id[j] = id[j].MediaId;
                                }

                                // The ids go in media_ids, so the post carries the uploaded
                                // images.
                                tTokens[i].Statuses.Update(status => strPost, media_ids => m_id);
                            }
                            else
                            {
                                tTokens[i].Statuses.Update(status => strPost);
                            }
                        }
                        catch
                        {
                            // Any failure, a missing image file or the network included, is
                            // reported, as a failing Mastodon account is, and the loop goes on to
                            // the next account.
                            MessageBox.Show("Twitterへの投稿が失敗しました\r\n「アンドゥ」ボタンを押して再投稿してください", strApp);
                        }
                    }
                }
            }
        }
    }
}
