/*
 * The tests reach the tray menu's private handlers by reflection and check the settings, About,
 * help and exit paths. The settings test checks both the saved MultiPostTool.dat and the statics
 * that loadString reads back from it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MultiPostTool.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SettingsAreSavedOnOKAndKeptOnCancel()
        {
            string dir = Ui.NewDir();
            MainForm main = Ui.Start(dir);
            Ui.Handler(main, "menuConfig_Click");
            Form config = Ui.Open("設定");
            Ui.Find<TextBox>(config, "txtMp3").Text = "alarm.mp3";
            Ui.Find<NumericUpDown>(config, "numVolume").Value = 55;
            Ui.Click(config, "cmdOK");

            string saved = Ui.Data(dir, "MultiPostTool.dat");
            Assert.Contains("<mp3name>alarm.mp3</mp3name>", saved);
            Assert.Contains("<Volume>55</Volume>", saved);
            // The statics are cleared first, so the asserts after loadString can only pass if the
            // values come from the file.
            MainForm.strmp3name = "";
            MainForm.iVolume = 0;
            MainForm.loadString();
            Assert.Equal("alarm.mp3", MainForm.strmp3name);
            Assert.Equal(55, MainForm.iVolume);

            Ui.Handler(main, "menuConfig_Click");
            config = Ui.Open("設定");
            Ui.Find<TextBox>(config, "txtMp3").Text = "other.mp3";
            Ui.Find<NumericUpDown>(config, "numVolume").Value = 10;
            // Cancel must leave the statics and the file unchanged, and iConfigForm is expected to
            // drop back to 0 once the dialog closes.
            Ui.Click(config, "cmdCancel");
            Assert.Equal("alarm.mp3", MainForm.strmp3name);
            Assert.Equal(55, MainForm.iVolume);
            Assert.Equal(saved, Ui.Data(dir, "MultiPostTool.dat"));
            Assert.Equal(0, MainForm.iConfigForm);
        }

        [Fact]
        public void AboutShowsNameAndVersionAndOpensAgainAfterClosing()
        {
            MainForm main = Ui.Start(Ui.NewDir());
            Ui.Handler(main, "menuAbout_Click");
            Form about = Ui.Open("バージョン情報");
            Assert.Equal(MainForm.strApp, Ui.Find<Label>(about, "lblApp").Text);
            Assert.Equal("Ver1.0", Ui.Find<Label>(about, "lblVersion").Text);
            Ui.Click(about, "cmdOK");
            // After OK the About window must have left the open forms; the second open shows that
            // the menu can show it again.
            Assert.Null(Ui.Open("バージョン情報"));

            Ui.Handler(main, "menuAbout_Click");
            about = Ui.Open("バージョン情報");
            Assert.NotNull(about);
            about.Close();
        }

        [Fact]
        public void HelpPageShipsBesideTheExe()
        {
            // The help page is looked for under help beside the built assembly, not in the data
            // folder.
            string exeDir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            Assert.Contains("ヘルプ", File.ReadAllText(Path.Combine(exeDir, "help", "MultiPostTool.htm")));
        }

        [Fact]
        public void ExitSavesPositionsAndCloses()
        {
            string dir = Ui.NewDir();
            MainForm main = Ui.Start(dir);
            // The positions are set directly on the statics; exit is expected to write them to the
            // file and dispose the form.
            MainForm.iX = 321;
            MainForm.iY2 = 222;
            Ui.Handler(main, "menuExit_Click");
            Assert.Contains("<X>321</X>", Ui.Data(dir, "MultiPostTool.dat"));
            Assert.Contains("<Y2>222</Y2>", Ui.Data(dir, "MultiPostTool.dat"));
            Assert.True(main.IsDisposed);
        }
    }
}
