// Launch checks, connecting and the window state: through Program.ProcessArgs, VSCFileInfo,
// CTClient and Form1's own handlers, on the shared window (see Harness.cs).
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CTNet;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class LaunchTests
    {
        private readonly App app;
        public LaunchTests(App app) { this.app = app; }

        private static FieldInfo Member(Type type, string name)
        {
            return type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        }

        [Fact]
        public void LaunchAcceptsTheScriptWithItsZipBesideIt()
        {
            VSCFileInfo running = Form1.vscFileInfo;
            try
            {
                Assert.True(Program.ProcessArgs(new[] { app.Script, "VSC" }));
                VSCFileInfo info = Form1.vscFileInfo;
                Assert.Equal(verifyFile.fileOk, info.verifyResult);
                Assert.Equal(Sample.PortFile(app.Folder), info.portFileTmp);
                Assert.Equal(app.Folder, info.workFolderTmp);
                Assert.Equal("ABCD1234", info.fileNameNoExtTmp);
                Assert.Equal(Path.Combine(app.Folder, "ABCD1234.zip"), info.zipFileTmp);
            }
            finally
            {
                Form1.vscFileInfo = running;
            }
        }

        [Fact]
        public void VerifyFileInfoRejectsOtherScriptsAMissingPortFileAndAMissingZip()
        {
            VSCFileInfo info = new VSCFileInfo();

            info.VerifyFileInfo("");
            Assert.Equal(verifyFile.nullEmptyPath, info.verifyResult);
            info.VerifyFileInfo(Path.Combine(app.Folder, "abcd123.js"));
            Assert.Equal(verifyFile.notDocFile, info.verifyResult);
            info.VerifyFileInfo(Path.Combine(app.Folder, "abcd1234.ts"));
            Assert.Equal(verifyFile.notDocFile, info.verifyResult);

            // The name is matched without case.
            info.VerifyFileInfo(Path.Combine(app.Folder, "ABCD1234.JS"));
            Assert.Equal(verifyFile.fileOk, info.verifyResult);

            // No zip beside the script: the last document folder (Form1.pdfCurDir) is tried.
            // The script itself need not exist.
            Assert.Equal(app.Folder, Form1.pdfCurDir);
            string elsewhere = Path.Combine(Path.GetTempPath(), "calchelper-t1-none");
            info.VerifyFileInfo(Path.Combine(elsewhere, "abcd1234.js"));
            Assert.Equal(verifyFile.fileOk, info.verifyResult);
            Assert.Equal(Path.Combine(app.Folder, "ABCD1234.zip"), info.zipFileTmp);

            // In neither folder: noZipFile (ProcessArgs then opens the Open dialog, not tested).
            info.VerifyFileInfo(Path.Combine(elsewhere, "wxyz9876.js"));
            Assert.Equal(verifyFile.noZipFile, info.verifyResult);
            Assert.Equal("WXYZ9876.zip", info.zipFileNameTmp);

            // The port file comes from the settings and is checked before the zip.
            string portFile = Properties.Settings.Default.PortFile;
            try
            {
                Properties.Settings.Default["PortFile"] = Path.Combine(app.Folder, "missing", ".calctools");
                info = new VSCFileInfo();
                info.VerifyFileInfo(app.Script);
                Assert.Equal(verifyFile.noPortFile, info.verifyResult);
            }
            finally
            {
                Properties.Settings.Default["PortFile"] = portFile;
            }
        }

        [Fact]
        public void ConnectsToTheEditorAndShowsTheIconGreen()
        {
            Form1 form = app.Form;
            Assert.True(form.isConnected);
            Assert.True(form.ctClient.IsConnected());
            // The icon images are placeholders here; the tooltip is set with the green image.
            ToolStripLabel icon = (ToolStripLabel)Member(typeof(Form1), "vsCodeIconLbl").GetValue(form);
            Assert.Equal("Connected To Vscode File", app.Ui(() => icon.ToolTipText));
            Assert.Equal(Path.GetFullPath(app.Script).ToLower(), form.ctClient.vscFile);
            Assert.Equal(Path.Combine(app.Folder, "ABCD1234.zip"), form.ctClient.zipFile);

            // StartClient again, as on a reconnect: it waits for its own connection, not for the
            // signals the first left set, so its Connect reaches the editor. The shared window's
            // socket is put back afterwards.
            FieldInfo socket = Member(typeof(CTClient), "client"), portFile = Member(typeof(CTClient), "portFile");
            object running = socket.GetValue(null), runningPort = portFile.GetValue(null);
            TcpListener editor = new TcpListener(IPAddress.Loopback, 0);
            editor.Start();
            VSCFileInfo info = new VSCFileInfo();
            info.VerifyFileInfo(app.Script);
            info.portFileTmp = Path.Combine(app.Folder, "second.calctools");
            File.WriteAllText(info.portFileTmp, ((IPEndPoint)editor.LocalEndpoint).Port.ToString());
            CTClient second = new CTClient(info);
            ctEvent? result = null;
            second.CtClientEvent += (s, e) => result = e.eventType;
            try
            {
                new Thread(second.StartClient) { IsBackground = true }.Start();
                using (TcpClient peer = editor.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    stream.ReadTimeout = 10000;
                    Assert.Equal("Connect", App.ReadFrame(new BinaryReader(stream)).Command);
                    App.WriteFrame(stream, new CTMessage { Id = "VSC", Command = "ConnectAck" });
                    app.Wait(() => result != null, "the second handshake");
                    Assert.Equal(ctEvent.connected, result);
                }
            }
            finally
            {
                ((Socket)socket.GetValue(null)).Close();
                socket.SetValue(null, running);
                portFile.SetValue(null, runningPort);
                editor.Stop();
            }
        }

        [Fact]
        public void ConnectAckCountsOnlyFromTheEditor()
        {
            // The handshake state is static; it is put back as the real ack left it.
            FieldInfo connected = Member(typeof(CTClient), "bConnected");
            ManualResetEvent ackDone = (ManualResetEvent)Member(typeof(CTClient), "receiveMsgDone").GetValue(null);
            Assert.True((bool)connected.GetValue(null));
            try
            {
                ackDone.Reset();
                connected.SetValue(null, false);
                app.Form.ctClient.ProcessMessage(null, new CTMessage { Id = "CH", Command = "ConnectAck" });
                Assert.False(ackDone.WaitOne(0));
                Assert.False((bool)connected.GetValue(null));
                app.Form.ctClient.ProcessMessage(null, new CTMessage { Id = "VSC-1", Command = "ConnectAck" });
                Assert.True(ackDone.WaitOne(0));
                Assert.True((bool)connected.GetValue(null));
            }
            finally
            {
                connected.SetValue(null, true);
                ackDone.Set();
            }
        }

        [Fact]
        public void ClosingSavesTheWindowStateThatLoadRestored()
        {
            Form1 form = app.Form;
            Properties.Settings settings = Properties.Settings.Default;
            // Form1_Load placed the window from the settings the harness gave it.
            Assert.Equal(new Size(1200, 900), app.Ui(() => form.Size));
            Assert.Equal(FormWindowState.Normal, app.Ui(() => form.WindowState));

            Point location = settings.Location;
            Size size = settings.Size;
            bool maximized = settings.Maximized, minimized = settings.Minimized;
            // Form1_FormClosing also removes the temp files and stops the shared client; with
            // docFile and ctClient held back for the call, its own null checks skip both.
            var docFile = form.docFile;
            var client = form.ctClient;
            try
            {
                settings.Location = new Point(7, 7);
                settings.Size = new Size(11, 11);
                settings.Maximized = true;
                settings.Minimized = true;
                app.Ui(() =>
                {
                    form.docFile = null;
                    form.ctClient = null;
                    try
                    {
                        typeof(Form1).GetMethod("Form1_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(form, new object[] { form, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                    }
                    finally
                    {
                        form.docFile = docFile;
                        form.ctClient = client;
                    }
                });
                Assert.Equal(app.Ui(() => form.Location), settings.Location);
                Assert.Equal(app.Ui(() => form.Size), settings.Size);
                Assert.False(settings.Maximized);
                Assert.False(settings.Minimized);
                Assert.True(Directory.Exists(docFile.ExtPath));
            }
            finally
            {
                settings.Location = location;
                settings.Size = size;
                settings.Maximized = maximized;
                settings.Minimized = minimized;
            }
        }
    }
}
