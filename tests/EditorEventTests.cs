// Editor events from the loopback editor peer. Messages are handled in arrival order, so an
// answered request (Sync) marks the end of those before it. Locking events show a warning dialog:
// the lock is set as their handler sets it, minus the dialog; only unlocking goes through the socket.
// Disconnecting is not sent: it exits the program, ending the shared window.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CTNet;
using PdfDocument;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class EditorEventTests : IDisposable
    {
        private readonly App app;
        private readonly string other;

        public EditorEventTests(App app)
        {
            this.app = app;
            other = Path.Combine(app.Folder, "efgh5678.js");
            app.Drain();
        }

        public void Dispose()
        {
            app.Ui(() =>
            {
                // The item of the mode turns it off.
                string item = app.Form.ctClient.boxSelClient == boxSelDest.chkBoxCtrl ? "chkBoxCtrlToolStripMenuItem"
                    : app.Form.ctClient.boxSelClient == boxSelDest.dfRetriever ? "dfRetToolStripMenuItem"
                    : app.Form.ctClient.boxSelClient == boxSelDest.document ? "docBoxSelToolStripMenuItem" : null;
                if (item != null)
                    app.Control<ToolStripItem>(item).PerformClick();
            });
            app.Drain();
        }

        /// <summary>Waits until the messages sent before are handled: a request for another file is refused.</summary>
        private void Sync()
        {
            app.Send("DFRBoxSel", "", other);
            Assert.Equal("DFRBoxSelFileNack", app.Next().Command);
        }

        private bool Enabled(string item) => app.Ui(() => app.Control<ToolStripItem>(item).Enabled);

        [Fact]
        public void ToolRequestsSwitchTheModeAndAreAnsweredAckOrFileNack()
        {
            app.Send("CBCBoxSel", "", other);
            CTMessage msg = app.Next();
            Assert.Equal(new[] { "CBCBoxSelFileNack", app.Form.ctClient.vscFile }, new[] { msg.Command, msg.FileName });
            Assert.Equal(boxSelDest.off, app.Form.ctClient.boxSelClient);

            app.Send("CBCBoxSel");
            Assert.Equal("CBCBoxSelAck", app.Next().Command);
            Assert.Equal(boxSelDest.chkBoxCtrl, app.Form.ctClient.boxSelClient);
            Assert.False(Enabled("toolsToolStripMenuItem"));
            Assert.Equal(Pdf.pageNavMode.checkbox, app.Form.pdf1.pageNav);

            // The retriever takes the mode from Checkbox Control, which is told it lost it.
            app.Send("DFRBoxSel");
            Assert.Equal("CHBoxSelOffCBC", app.Next().Command);
            Assert.Equal("DFRBoxSelAck", app.Next().Command);
            Assert.Equal(boxSelDest.dfRetriever, app.Form.ctClient.boxSelClient);
            Assert.Equal(Pdf.pageNavMode.boxedpages, app.Form.pdf1.pageNav);

            // A script in a folder named with letters outside ASCII: its path crosses the socket
            // intact both ways. A request naming no file is skipped, and the next one is answered.
            string script = app.Form.ctClient.vscFile;
            try
            {
                app.Form.ctClient.vscFile = Path.Combine(app.Folder, "café", "abcd1234.js");
                app.Send("DFRBoxSel", "", app.Form.ctClient.vscFile);
                Assert.Equal("DFRBoxSelAck", app.Next().Command);
                app.Send("DFRBoxSel", "", "");
                app.Send("DFRBoxSel", "", other);
                msg = app.Next();
                Assert.Equal(new[] { "DFRBoxSelFileNack", app.Form.ctClient.vscFile }, new[] { msg.Command, msg.FileName });
            }
            finally
            {
                app.Form.ctClient.vscFile = script;
            }
        }

        [Fact]
        public void OffAndDisconnectMessagesTurnOffOnlyTheirOwnMode()
        {
            foreach (string[] c in new[] {
                new[] { "CBCBoxSel", "CBCBoxSelOff", "DFRBoxSelOff" },
                new[] { "CBCBoxSel", "Disconnect-CBC", "Disconnect-DFR" },
                new[] { "DFRBoxSel", "DFRBoxSelOff", "CBCBoxSelOff" },
                new[] { "DFRBoxSel", "Disconnect-DFR", "Disconnect-CBC" } })
            {
                app.Send(c[0]);
                Assert.Equal(c[0] + "Ack", app.Next().Command);
                boxSelDest mode = app.Form.ctClient.boxSelClient;

                app.Send(c[2]);
                Sync();
                Assert.Equal(mode, app.Form.ctClient.boxSelClient);

                // The tool asked for it, so it is not told back (Sync fails on any other message).
                app.Send(c[1]);
                Sync();
                Assert.Equal(boxSelDest.off, app.Form.ctClient.boxSelClient);
                Assert.True(Enabled("toolsToolStripMenuItem"), c[1]);
            }
        }

        [Fact]
        public void CheckboxSetsColourTheControlledBoxesAndUnSelUnselects()
        {
            const string sets = "[[\"box1_6\", \"box1_7\"], [\"box2_4\"]]";
            app.Send("CBCBoxSel");
            Assert.Equal("CBCBoxSelAck", app.Next().Command);
            RectangleF r = app.Box("box1_8").sbox;
            Func<int> pixel = () => app.Ui(() => app.Form.pdf1.bMap.GetPixel((int)r.X + 4, (int)r.Bottom - 4).ToArgb());
            try
            {
                app.Click("box1_8");
                Assert.Equal("BoxSelCBC", app.Next().Command);
                Assert.True(app.Box("box1_8").leftBoxSel);
                app.Send("CBCBoxUnSel", "box1_8,");
                Sync();
                Assert.False(app.Box("box1_8").leftBoxSel);

                app.Send("CBCBoxSets", sets.Replace("\"box2_4\"", "\"box2_4\", \"box1_8\""));
                Sync();
                Assert.Equal(0, app.Box("box1_8").ctrlType);
                Assert.Equal(Color.Silver.ToArgb(), pixel());
            }
            finally
            {
                app.Send("CBCBoxSets", sets);
                Sync();
            }
            Assert.Equal(-1, app.Box("box1_8").ctrlType);
            Assert.Equal(0, app.Box("box1_6").ctrlType);
            Assert.Equal(Color.White.ToArgb(), pixel());
        }

        [Fact]
        public void UnlockingMessagesReleaseTheDocumentAndSaveDocLightsRefresh()
        {
            ToolStripItem refresh = app.Control<ToolStripItem>("refreshBtn");
            Func<string> icon = () => app.Ui(() => app.Control<ToolStripItem>("vsCodeIconLbl").ToolTipText);
            Action lockDoc = () => app.Ui(() =>
            {
                // What the docLock event does before its warning dialog.
                app.Form.ctClient.vscodeLock = true;
                app.Form.ProcessDocLock(true);
            });
            try
            {
                app.Ui(() => { app.Control<ToolStripItem>("docBoxSelToolStripMenuItem").PerformClick(); app.Control<ToolStripItem>("boxSelToolStripMenuItem").PerformClick(); });
                Assert.NotNull(app.Form.toolBelt);
                lockDoc();
                Assert.Equal(boxSelDest.off, app.Form.ctClient.boxSelClient);
                Assert.Null(app.Form.toolBelt);
                Assert.Equal("Not Connected To Vscode File", icon());
                Assert.False(Enabled("toolsToolStripMenuItem") || Enabled("docBoxSelToolStripMenuItem"));

                foreach (string command in new[] { "OpenDoc", "ActiveTextEditorDelta" })
                {
                    app.Send(command);
                    Sync();
                    Assert.False(app.Form.ctClient.vscodeLock, command);
                    Assert.Equal("Connected To Vscode File", icon());
                    Assert.True(Enabled("toolsToolStripMenuItem") && Enabled("docBoxSelToolStripMenuItem"), command);
                    lockDoc();
                }

                app.Send("SaveDoc");
                Sync();
                Assert.False(app.Form.ctClient.vscodeLock);
                Assert.Equal("Connected To Vscode File", icon());
                Assert.True(Enabled("refreshBtn"));

                app.Ui(() => refresh.PerformClick());
                Assert.False(Enabled("refreshBtn"));
                app.Send("SaveDoc");
                Sync();
                Assert.True(Enabled("refreshBtn"));
            }
            finally
            {
                app.Ui(() =>
                {
                    if (app.Form.ctClient.vscodeLock)
                    {
                        app.Form.ctClient.vscodeLock = false;
                        app.Form.ProcessDocLock(false);
                    }
                    if (refresh.Enabled)
                        refresh.PerformClick();
                });
            }
        }
    }
}
