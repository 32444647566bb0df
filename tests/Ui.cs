using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MultiPostTool.Tests
{
    // Drives the program's windows as a user would: dialogs are answered from a timer started before
    // they open, buttons are clicked, and private handlers are reached as the tray menu reaches them.
    static class Ui
    {
        public const string Refusal = "MultiPostToolの実行が禁止されています";

        // A fresh folder holding data\ with the given files; it is also the current directory, so that
        // image paths such as C:\img\a.png resolve inside it under MONO_IOMAP=all.
        public static string NewDir(params string[] nameAndText)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mpt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            for (int i = 0; i < nameAndText.Length; i += 2)
                File.WriteAllText(Path.Combine(dir, "data", nameAndText[i]), nameAndText[i + 1]);
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        public static string Data(string dir, string name)
        {
            return File.ReadAllText(Path.Combine(dir, "data", name));
        }

        // The title of the message that the start-up check showed in the last Start.
        public static string Refused;

        // MainForm as Program builds it, with curdir moved to dir, through its Load: it reads the data
        // files and builds the clients, then the start-up check refuses and closes the form. Load is
        // called as the form's Load event calls it: Mono keeps a form closed in a shown Load among
        // the open forms, and that stops later dialogs.
        public static MainForm Start(string dir)
        {
            MainForm form = new MainForm();
            MainForm.curdir = dir;
            MainForm.iCnt = 0;
            Refused = null;
            When(Refusal, box => { Refused = box.Text; box.Close(); });
            Handler(form, "MainForm_Load");
            return form;
        }

        public static void When(string title, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Open(title);
                if (form != null && form.Visible)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        public static Form Open(string title)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == title);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        public static void Handler(MainForm form, string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        public static string Decrypt(string token)
        {
            Type helper = typeof(MainForm).Assembly.GetType("MultiPostTool.MastodonClientHelper");
            return (string)helper.GetMethod("DecryptString").Invoke(null, new object[] { token, MainForm.strpass });
        }

        // What the stand-ins write to standard output while act runs.
        public static string Output(Action act)
        {
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                act();
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString();
        }
    }
}
