// Stand-in for WMPLib, the COM interop of Windows Media Player (a sound device), which isn't here.
// It holds only the members MultiPostTool calls, and writes each played sound to standard output.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public string URL { get; set; }
        public Settings settings { get; private set; }
        public Controls controls { get; private set; }

        public WindowsMediaPlayer()
        {
            settings = new Settings();
            controls = new Controls(this);
        }

        public class Settings
        {
            public int volume { get; set; }
        }

        public class Controls
        {
            readonly WindowsMediaPlayer player;

            internal Controls(WindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                Console.WriteLine("WMPLib play {0} volume={1}", player.URL, player.settings.volume);
            }
        }
    }
}
