using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Manhattan_Control_Panel.Tests
{
    /// <summary>
    /// The board stand-in (stubs/board.sh) on its own port, hardware type 161 and a pulse-length
    /// range of 1500..3000 µs, shared by the tests of the "board" collection.
    /// </summary>
    public sealed class Board : IDisposable
    {
        public const string Port = "/dev/ttyUSB7";
        readonly Process script;

        public Board()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "board.sh")))
                root = Path.GetDirectoryName(root);
            ProcessStartInfo psi = new ProcessStartInfo("bash", Path.Combine(root, "stubs", "board.sh") + " --hw 161 --min 1500 --max 3000");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["BOARD_PORT"] = Port;
            script = Process.Start(psi);
            for (int i = 0; i < 100 && !File.Exists(Port); i++)
                Thread.Sleep(100);
            Thread.Sleep(1500);
        }

        /// <summary>Stops (SIGSTOP) or resumes (SIGCONT) the stand-in's processes.</summary>
        public void Signal(string signal)
        {
            Process.Start("pkill", "-" + signal + " -f \"" + Port + "|BoardStub.exe --hw 161 --min 1500\"").WaitForExit();
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + script.Id).WaitForExit();
            script.WaitForExit(5000);
        }
    }

    [CollectionDefinition("board")]
    public class BoardCollection : ICollectionFixture<Board>
    {
    }

    /// <summary>
    /// The main window opened on the stand-in's port. Its private members are reached by name.
    /// </summary>
    public sealed class Window : IDisposable
    {
        public readonly frmMain Form = new frmMain();

        public Window()
        {
            Form.Show();
            Call("OpenPort", Board.Port);
            Pump();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(frmMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(Form, args);
        }

        /// <summary>Runs a click handler as the program does.</summary>
        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
            Pump();
        }

        public string[] Log
        {
            get
            {
                Pump();
                return Get<ListView>("lvLog").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            }
        }

        public static void Pump(int ms = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Of<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static string Texts(Control c)
        {
            return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));
        }

        /// <summary>
        /// Runs action while answering every modal window it opens: a file dialog gets fileName
        /// and its Save/Open button, any other window (message boxes) is closed. Returns the texts
        /// of the windows that were closed.
        /// </summary>
        public static string[] Dismissing(Action action, string fileName = null)
        {
            var texts = new System.Collections.Generic.List<string>();
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (name != null && fileName != null)
                        {
                            name.Text = fileName;
                            fileName = null;
                            f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                            continue;
                        }
                        FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(message != null ? (string)message.GetValue(f) : Texts(f));
                        f.Close();
                    }
                };
                t.Start();
                action();
            }
            return texts.ToArray();
        }

        public void Dispose()
        {
            CommPort.Instance.StatusChanged = null;
            CommPort.Instance.UnsolicitedLog = null;
            CommPort.Instance.Close();
            Form.Close();
            Form.Dispose();
        }
    }
}
