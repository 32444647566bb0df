using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MultiPostTool.Tests
{
    public class PostTests
    {
        const string Separator = "----------------------------------------";

        [Fact]
        public void TextAndImagesGoToSelectedAccountsAndUndoBringsThemBack()
        {
            // The third row has なし in its sixth field and is expected to get nothing, unlike the
            // two あり rows.
            string dir = Ui.NewDir("list.dat", "Mastodon,mstdn.jp,a@example.com,,,あり\nTwitter,twitter.com,tw_user,,,あり\nMastodon,pawoo.net,b@example.com,,,なし\n");
            Directory.CreateDirectory("C:/img");
            File.WriteAllText("C:/img/a.png", "a");
            File.WriteAllText("C:/img/b.png", "b");
            Ui.Handler(Ui.Start(dir), "menuPost_Click");
            Form post = Ui.Open("投稿");
            TextBox text = Ui.Find<TextBox>(post, "txtPost");
            // Text above the separator line is the status, with its last CRLF dropped. Each line
            // below the separator is an image path, and each path becomes one media id per
            // service.
            string typed = "Hello\r\nworld\r\n" + Separator + "\r\nC:\\img\\a.png\r\nC:\\img\\b.png";
            text.Text = typed;

            string output = Ui.Output(() => Ui.Click(post, "cmdPost"));

            Assert.Matches("Mastodon mstdn.jp token= status=\"Hello\\\\nworld\" media_ids=\\d+,\\d+ visibility=Public", output);
            Assert.Matches("Twitter twitter.com token= status=\"Hello\\\\nworld\" media_ids=\\d+,\\d+", output);
            Assert.DoesNotContain("pawoo.net", output);
            // Two newlines mean exactly two WriteLine calls, one for each selected account.
            Assert.Equal(2, Regex.Matches(output, "\n").Count);
            Assert.Equal("", text.Text);
            Ui.Click(post, "cmdUndo");
            Assert.Equal(typed, text.Text);

            // Closing after a move is expected to save the new X2 and reset iPostForm to 0.
            post.Location = new Point(150, 160);
            post.Close();
            Assert.Equal(0, MainForm.iPostForm);
            Assert.Contains("<X2>150</X2>", Ui.Data(dir, "MultiPostTool.dat"));
        }

        [Theory]
        [InlineData("")]
        [InlineData("Hi\r\n" + Separator + "\r\nC:\\img\\missing.png")]
        public void FailedTwitterPostAsksForUndo(string typed)
        {
            Ui.Start(Ui.NewDir("list.dat", "Twitter,twitter.com,tw_user,,,あり\n"));
            string title = null;
            Ui.When(MainForm.strApp, box => { title = box.Text; box.Close(); });

            // postfunc is static, so it runs without a post window.
            string output = Ui.Output(() => MainForm.postfunc(typed));

            Assert.Equal(MainForm.strApp, title);
            Assert.Equal("", output);
        }
    }
}
