/*
 * Checks that a schedule row entered through the dialogs is saved to rec.dat and read back by the
 * next start, and that one timer tick posts the rows due in the current minute. The tick is
 * expected to play the alarm once and to clear only the one-time row.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MultiPostTool.Tests
{
    public class ScheduleTests
    {
        [Fact]
        public void AddedRowIsSavedAndReadBackByTheNextStart()
        {
            string dir = Ui.NewDir();
            Ui.Handler(Ui.Start(dir), "menuRec_Click");
            Form list = Ui.Open("予約設定");
            Ui.When("予約入力", f =>
            {
                Ui.Find<ComboBox>(f, "cmbDay").Text = "毎週水曜";
                Ui.Find<ComboBox>(f, "cmbHour").Text = "07";
                Ui.Find<ComboBox>(f, "cmbMin").Text = "05";
                Ui.Find<ComboBox>(f, "cmbSound").Text = "アラームなし";
                Ui.Find<TextBox>(f, "txtTweet").Text = "first\r\nsecond";
                Ui.Click(f, "cmdOK");
            });
            Ui.Click(list, "cmdAdd");
            Ui.Click(list, "cmdOK");

            // The row's first field is not checked. The CRLF in the text is stored as <<<br>>> so
            // that it stays on one line.
            Assert.Contains("\t毎週水曜\t07\t05\tアラームなし\tfirst<<<br>>>second", Ui.Data(dir, "rec.dat"));
            Assert.Equal(0, MainForm.iRecListForm);
            // sTweet[0] is cleared, so its value after the next Start can only come from rec.dat.
            MainForm.sTweet[0] = "";
            Ui.Start(dir);
            Assert.Equal(1, MainForm.iCnt2);
            Assert.Equal(new[] { "毎週水曜", "07", "05", "アラームなし", "first\r\nsecond" }, new[] { MainForm.sDay[0], MainForm.sHour[0], MainForm.sMin[0], MainForm.sSound[0], MainForm.sTweet[0] });
        }

        [Fact]
        public void TimerPostsDueRowsRingsTheAlarmAndDropsOneTimeRows()
        {
            // The rows are due in this minute: start early enough in it that the tick falls in it too.
            if (DateTime.Now.Second > 45)
                Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            // For example, starting at 10:20:50 sleeps (61 − 50) × 1000 = 11000 ms, so now falls
            // near 10:21:01 with the whole minute left for the tick.
            DateTime now = DateTime.Now;
            // other is 30 minutes away, so its minute never equals min, and d3 is not due whatever
            // hour AddMinutes rolls into.
            string hour = now.ToString("HH"), min = now.ToString("mm"), other = now.AddMinutes(30).ToString("mm");
            string dir = Ui.NewDir(
                "list.dat", "Mastodon,mstdn.jp,a@example.com,,,あり\n",
                "rec.dat", "d1\t今日\t" + hour + "\t" + min + "\tアラームあり\tdue today\n" +
                           "d2\t毎日\t" + hour + "\t" + min + "\tアラームなし\tdue daily\n" +
                           "d3\t毎日\t" + hour + "\t" + other + "\tアラームあり\tnot yet\n");
            MainForm main = Ui.Start(dir);

            string output = Ui.Output(() => Ui.Handler(main, "timer_Tick"));

            Assert.Contains("Mastodon mstdn.jp token= status=\"due today\"", output);
            Assert.Contains("Mastodon mstdn.jp token= status=\"due daily\"", output);
            Assert.DoesNotContain("not yet", output);
            // Only d1 asks for the alarm, so there is a single play, using the default
            // select01.mp3 from data at volume 30.
            Assert.Single(Regex.Matches(output, "WMPLib play"));
            Assert.Contains("WMPLib play " + dir + "\\data\\select01.mp3 volume=30", output);
            // The one-time row d1 has its first field emptied after posting, while the two daily
            // rows keep theirs.
            Assert.Equal(new[] { "", "d2", "d3" }, new[] { MainForm.sDate[0], MainForm.sDate[1], MainForm.sDate[2] });
        }
    }
}
