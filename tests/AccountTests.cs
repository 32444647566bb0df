using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using CoreTweet;
using Mastodot.Enums;
using Mastodot.Utils;
using Xunit;

namespace MultiPostTool.Tests
{
    public class AccountTests
    {
        [Fact]
        public async Task AddedAccountsAreSavedWithEncryptedTokensAndGetClients()
        {
            // The folder starts with no list.dat, so the two accounts added here become the only
            // two rows.
            string dir = Ui.NewDir();
            Ui.Handler(Ui.Start(dir), "menuList_Click");
            Form list = Ui.Open("アカウント設定");

            Ui.When("アカウント入力", f =>
            {
                Ui.Find<ComboBox>(f, "cmbType").Text = "Mastodon";
                Ui.Find<TextBox>(f, "txtHost").Text = "mstdn.jp";
                Ui.Find<TextBox>(f, "txtID").Text = "user@example.com";
                Ui.Find<TextBox>(f, "txtPass").Text = "secret";
                Ui.Click(f, "cmdOK");
            });
            Ui.Click(list, "cmdAdd");
            // Ui.When acts on the newest visible window with that title and then stops, so the
            // Twitter callbacks are armed only after the Mastodon entry has been added.
            Ui.When("アカウント入力", f =>
            {
                Ui.Find<ComboBox>(f, "cmbType").Text = "Twitter";
                Ui.Find<TextBox>(f, "txtID").Text = "tw_user";
                Ui.Click(f, "cmdOK");
            });
            Ui.When("Twitter認証", f =>
            {
                Ui.Find<TextBox>(f, "txtPin").Text = "1234567";
                Ui.Click(f, "cmdOK");
            });
            Ui.Click(list, "cmdAdd");
            Ui.Click(list, "cmdOK");

            // Rows are expected in the order added: type, host, ID, encrypted token, encrypted
            // secret (Twitter), and a sixth field that a new Mastodon account is expected to get
            // as あり.
            string[] lines = File.ReadAllLines(Path.Combine(dir, "data", "list.dat"));
            Assert.Equal(2, lines.Length);
            string[] mastodon = lines[0].Split(',');
            string[] twitter = lines[1].Split(',');
            Assert.Equal(new[] { "Mastodon", "mstdn.jp", "user@example.com" }, new[] { mastodon[0], mastodon[1], mastodon[2] });
            Assert.Equal(new[] { "Twitter", "twitter.com", "tw_user" }, new[] { twitter[0], twitter[1], twitter[2] });
            Assert.Equal("あり", mastodon[5]);

            // The client is built for the host before the token is re-derived, just as it would be
            // after loading the list.
            MastodonClientHelperSetsClientFor("mstdn.jp");
            string issued = (await ApplicationManager.GetAccessTokenByEmail("mstdn.jp", MainForm.mClientID, MainForm.mClientSecret, Scope.Read | Scope.Write, "user@example.com", "secret")).AccessToken;
            Tokens pinTokens = OAuth.Authorize(MainForm.strConsumerKey, MainForm.strConsumerSecret).GetTokens("1234567");
            // The stored field must not be the plain token, yet it must decrypt to that token with
            // strpass.
            Assert.NotEqual(issued, mastodon[3]);
            Assert.Equal(issued, Ui.Decrypt(mastodon[3]));
            Assert.Equal(pinTokens.AccessToken, Ui.Decrypt(twitter[3]));
            Assert.Equal(pinTokens.AccessTokenSecret, Ui.Decrypt(twitter[4]));
            // The client and token arrays are indexed by row, so index 0 is the Mastodon row and
            // index 1 the Twitter row.
            Assert.NotNull(MainForm.mClient[0]);
            Assert.NotNull(MainForm.tTokens[1]);
        }

        /// <summary>
        /// Reaches MastodonClientHelper.setMastodonClient by name through reflection and calls it
        /// with the host as its only argument.
        /// </summary>
        static void MastodonClientHelperSetsClientFor(string host)
        {
            typeof(MainForm).Assembly.GetType("MultiPostTool.MastodonClientHelper").GetMethod("setMastodonClient").Invoke(null, new object[] { host });
        }

        [Fact]
        public void RefusedSignInsAddNothingCancelKeepsAllAndDeleteRemovesFocusedRow()
        {
            // Both rows have empty token fields, and the file text is compared byte for byte after
            // Cancel at 357.
            string list1 = "Mastodon,mstdn.jp,a@example.com,,,あり\nTwitter,twitter.com,tw_user,,,なし\n";
            string dir = Ui.NewDir("list.dat", list1);
            MainForm main = Ui.Start(dir);
            Ui.Handler(main, "menuList_Click");
            Form list = Ui.Open("アカウント設定");
            ListView rows = Ui.Find<ListView>(list, "lvList");

            List<string> refused = new List<string>();
            bool stayedOpen = false;
            // One entry dialog tries three refusals in turn. Each is expected to raise a message
            // box titled strApp, which a nested When armed just before the click closes.
            Ui.When("アカウント入力", f =>
            {
                Ui.Find<TextBox>(f, "txtHost").Text = "mastodon.example";
                Ui.Find<TextBox>(f, "txtID").Text = "c@example.com";
                Ui.Find<TextBox>(f, "txtPass").Text = "secret";
                // mastodon.example is expected to be refused before any sign-in.
                Ui.When(MainForm.strApp, box => { refused.Add("host"); box.Close(); });
                Ui.Click(f, "cmdOK");
                Ui.Find<TextBox>(f, "txtHost").Text = "mstdn.jp";
                Ui.Find<TextBox>(f, "txtPass").Text = "";
                Ui.When(MainForm.strApp, box => { refused.Add("sign-in"); box.Close(); });
                Ui.Click(f, "cmdOK");
                Ui.Find<ComboBox>(f, "cmbType").Text = "Twitter";
                Ui.When("Twitter認証", o =>
                {
                    Ui.Find<TextBox>(o, "txtPin").Text = "abc";
                    Ui.When(MainForm.strApp, box => { refused.Add("pin"); box.Close(); });
                    Ui.Click(o, "cmdOK");
                    Ui.Click(o, "cmdCancel");
                });
                Ui.Click(f, "cmdOK");
                // Cancelling the PIN dialog must leave the entry dialog open; only its own Cancel
                // closes it, with no row added.
                stayedOpen = f.Visible;
                Ui.Click(f, "cmdCancel");
            });
            Ui.Click(list, "cmdAdd");
            Assert.Equal(new[] { "host", "sign-in", "pin" }, refused);
            Assert.True(stayedOpen);
            Assert.Equal(2, rows.Items.Count);

            rows.Items[0].Focused = true;
            // Setting DialogResult on a modal box closes it with Yes, which confirms the deletion
            // of the focused row.
            Ui.When(MainForm.strApp, box => box.DialogResult = DialogResult.Yes);
            Ui.Click(list, "cmdDel");
            Assert.Single(rows.Items);
            // Cancel drops the deletion: list.dat, iCnt and sHost keep both rows.
            Ui.Click(list, "cmdCancel");
            Assert.Equal(list1, Ui.Data(dir, "list.dat"));
            Assert.Equal(2, MainForm.iCnt);
            Assert.Equal("mstdn.jp", MainForm.sHost[0]);

            Ui.Handler(main, "menuList_Click");
            list = Ui.Open("アカウント設定");
            rows = Ui.Find<ListView>(list, "lvList");
            // Row 1 is the Twitter row, so after OK only the Mastodon line is left in the file.
            rows.Items[1].Focused = true;
            Ui.When(MainForm.strApp, box => box.DialogResult = DialogResult.Yes);
            Ui.Click(list, "cmdDel");
            Ui.Click(list, "cmdOK");
            Assert.Equal(new[] { "Mastodon,mstdn.jp,a@example.com,,,あり" }, File.ReadAllLines(Path.Combine(dir, "data", "list.dat")));
            Assert.Equal(1, MainForm.iCnt);
        }
    }
}
