/*
 * Checks that the first start writes the default settings file and that the start-up check then
 * refuses and closes the form.
 */
using System;
using Xunit;

namespace MultiPostTool.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadWritesDefaultsThenTheCheckRefusesAndCloses()
        {
            string dir = Ui.NewDir();

            MainForm form = Ui.Start(dir);

            // Ui.Start records the title of the box that it closed, so equality shows that the
            // refusal message was shown.
            Assert.Equal(Ui.Refusal, Ui.Refused);
            Assert.True(form.IsDisposed);
            Assert.Contains("<Width2>920</Width2>", Ui.Data(dir, "MultiPostTool.dat"));
            Assert.Contains("<mp3name>select01.mp3</mp3name>", Ui.Data(dir, "MultiPostTool.dat"));
        }
    }
}
