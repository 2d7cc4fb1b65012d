// Test harness: the sample document (stubs/sample) in a temp folder, a loopback editor peer that
// speaks CTClient's framing, and one Calc Helper window started as Program.Main starts it, on a
// UI thread of its own. CTClient keeps its socket and handshake in static fields, so the process
// holds one connected window, shared by every test in the "app" collection.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CalcHelper;
using CTNet;
using FenteRix;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalcHelper.Tests
{
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App> { }

    public sealed class App : IDisposable
    {
        public readonly string Folder;
        public readonly string Script;
        public Form1 Form;
        public readonly BlockingCollection<CTMessage> Received = new BlockingCollection<CTMessage>();
        private readonly TcpListener listener;
        private NetworkStream stream;
        private readonly Thread ui;

        public App()
        {
            Folder = Sample.Copy();
            Script = Path.Combine(Folder, "abcd1234.js");
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(Sample.PortFile(Folder), ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            new Thread(Serve) { IsBackground = true }.Start();

            // Xvfb has no window manager to maximize the window.
            Properties.Settings.Default.Maximized = false;
            Properties.Settings.Default.Size = new System.Drawing.Size(1200, 900);
            string[] args = { Script, "VSC" };
            Assert.True(Program.ProcessArgs(args));
            ui = new Thread(() =>
            {
                Form = new Form1(args);
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Wait(() => Form != null && Form.IsHandleCreated && Form.pdf1 != null, "the document to open");
        }

        private void Serve()
        {
            stream = listener.AcceptTcpClient().GetStream();
            BinaryReader reader = new BinaryReader(stream);
            try
            {
                while (true)
                {
                    CTMessage msg = ReadFrame(reader);
                    if (msg.Command == "Connect")
                        Send("ConnectAck");
                    else
                        Received.Add(msg);
                }
            }
            catch (IOException) { }
        }

        /// <summary>A control of the window, by its field name.</summary>
        public T Control<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>A box of the first view, by name: boxP_N stands on page P.</summary>
        public Field Box(string name)
        {
            int page = int.Parse(name.Substring(3, name.IndexOf('_') - 3));
            return Form.pa1.GetFieldArray(page - 1).Single(f => f.ref_name == name);
        }

        /// <summary>
        /// A window with the editor's caption, which CTClient.SetVscodeFocus looks for before it sends
        /// (without one it shows a message box): the folder cut at its last '\\', on Linux the whole path.
        /// </summary>
        public Form ShowEditorWindow()
        {
            return Ui(() =>
            {
                string folder = Form1.vscFileInfo.workFolderTmp;
                Form vscode = new Form
                {
                    Text = string.Format("{0} - {1} - Visual Studio Code", Form1.vscFileInfo.workFileTmp,
                                         folder.Substring(folder.LastIndexOf('\\') + 1)),
                    ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
                    Location = new Point(0, 0), Size = new Size(150, 60)
                };
                vscode.Show();
                return vscode;
            });
        }

        /// <summary>The middle of a box of the first view, in the picture's pixels.</summary>
        public Point At(string box)
        {
            RectangleF r = Box(box).sbox;
            return new Point((int)(r.X + r.Width / 2), (int)(r.Y + r.Height / 2));
        }

        /// <summary>A press at from and a release at to: pictureBox1's handlers in the order WinForms raises them.</summary>
        public void Mouse(MouseButtons button, Point from, Point to)
        {
            Action<string, Point> raise = (name, p) => typeof(Form1).GetMethod("pictureBox1_" + name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { Form.pdf1.pictureBox, new MouseEventArgs(button, 1, p.X, p.Y, 0) });
            Ui(() =>
            {
                raise("MouseDown", from);
                if (to != from)
                    raise("MouseMove", to);
                raise("MouseClick", to);
                raise("MouseUp", to);
            });
        }

        public void Click(string box, MouseButtons button = MouseButtons.Left) => Mouse(button, At(box), At(box));

        /// <summary>Sends a message as the editor's extension does; file defaults to the script.</summary>
        public void Send(string command, string data = "", string file = null)
        {
            CTMessage msg = new CTMessage { Id = "VSC", Command = command, FileName = file ?? Script, Data = data };
            lock (listener)
                WriteFrame(stream, msg);
        }

        /// <summary>One message in CTClient's framing: a 4-byte little-endian length, then UTF-8 JSON.</summary>
        public static CTMessage ReadFrame(BinaryReader reader)
        {
            return JsonConvert.DeserializeObject<CTMessage>(Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32())));
        }

        public static void WriteFrame(Stream stream, CTMessage msg)
        {
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg));
            stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
            stream.Write(body, 0, body.Length);
        }

        /// <summary>The editor saves the script, lighting Refresh, and the user clicks it.</summary>
        public void Refresh()
        {
            ToolStripButton refresh = Control<ToolStripButton>("refreshBtn");
            Ui(() => refresh.PerformClick());       // in case a save left it lit
            Assert.False(Ui(() => refresh.Enabled));
            Send("SaveDoc");
            Wait(() => Ui(() => refresh.Enabled), "Refresh to light after SaveDoc");
            Ui(() => refresh.PerformClick());
            Assert.False(Ui(() => refresh.Enabled));
        }

        /// <summary>The next message from Calc Helper; fails after 10 s.</summary>
        public CTMessage Next()
        {
            Assert.True(Received.TryTake(out CTMessage msg, 10000), "no message reached the editor");
            return msg;
        }

        public void Drain()
        {
            Ui(() => { });
            Thread.Sleep(200);
            while (Received.TryTake(out _)) { }
        }

        /// <summary>Runs on the UI thread; fails instead of hanging when a dialog blocks it.</summary>
        public void Ui(Action action)
        {
            if (Thread.CurrentThread == ui)
            {
                action();
                return;
            }
            Exception error = null;
            IAsyncResult done = Form.BeginInvoke((Action)(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            Assert.True(done.AsyncWaitHandle.WaitOne(20000), "the UI thread is blocked");
            if (error != null)
                throw new Exception("on the UI thread", error);
        }

        public T Ui<T>(Func<T> func)
        {
            T result = default(T);
            Ui(() => { result = func(); });
            return result;
        }

        public void Wait(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            if (Form != null && Form.IsHandleCreated)
                Form.Invoke((Action)(() => Form.Close()));
            ui.Join(10000);
        }
    }

    public static class Sample
    {
        public static readonly string Dir = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(Sample).Assembly.Location), "../../../../stubs/sample"));

        /// <summary>A fresh copy of the sample folder, with the settings pointed into it.</summary>
        public static string Copy()
        {
            string folder = Path.Combine(Path.GetTempPath(), "calchelper-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Dir))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            Properties.Settings.Default["PortFile"] = PortFile(folder);
            Properties.Settings.Default["CodeSnippetsFile"] = Path.Combine(folder, "snippets.json");
            Properties.Settings.Default["FcnSnippetsFile"] = Path.Combine(folder, "functions.json");
            return folder;
        }

        public static string PortFile(string folder)
        {
            return Path.Combine(folder, ".calctools");
        }
    }
}
