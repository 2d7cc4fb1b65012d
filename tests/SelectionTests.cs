// Selecting boxes and right-clicking a box, through Form1's mouse handlers and toolbar items.
// Sending to the document and going to code raise the editor window by its title
// (CTClient.SetVscodeFocus; a message box if it is missing), so each test shows a window so titled.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CTNet;
using FenteRix;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class SelectionTests : IDisposable
    {
        private readonly App app;
        private Form vscode;

        public SelectionTests(App app)
        {
            this.app = app;
            vscode = app.ShowEditorWindow();
            app.Drain();
        }

        public void Dispose()
        {
            app.Ui(() =>
            {
                Form1 f = app.Form;
                if (f.toolBelt != null)
                    f.toolBelt.Close();
                f.boxSel.boxSelFormatsIndex = 2;
                // Off, then Document and off again: each mode change resets every selection.
                if (f.ctClient.boxSelClient == boxSelDest.document)
                    app.Control<ToolStripItem>("docBoxSelToolStripMenuItem").PerformClick();
                else if (f.ctClient.boxSelClient == boxSelDest.boxNumMag)
                    app.Control<ToolStripItem>("boxNumMagToolStripMenuItem").PerformClick();
                app.Control<ToolStripItem>("docBoxSelToolStripMenuItem").PerformClick();
                app.Control<ToolStripItem>("docBoxSelToolStripMenuItem").PerformClick();
                vscode.Close();
            });
            app.Drain();
        }

        private void Mode(string item) => app.Ui(() => app.Control<ToolStripItem>(item).PerformClick());

        private string Clipboard() => app.Ui(() => System.Windows.Forms.Clipboard.GetText());

        private void NothingSent()
        {
            Assert.False(app.Received.TryTake(out CTMessage msg, 500), "unexpected message " + msg?.Command);
        }

        /// <summary>Whether the dotted or solid selection border is drawn on the box's top edge (black; the box's own outline is coloured).</summary>
        private bool Bordered(string box)
        {
            RectangleF r = app.Box(box).sbox;
            return app.Ui(() => Enumerable.Range(2, 16).Any(i =>
                app.Form.pdf1.bMap.GetPixel((int)r.X + i, (int)r.Y - 1).ToArgb() == Color.Black.ToArgb()));
        }

        [Fact]
        public void DocumentClickSendsTheBoxInTheChosenFormatAndASecondClickUnselectsIt()
        {
            Mode("docBoxSelToolStripMenuItem");
            app.Form.boxSel.boxSelFormatsIndex = 0;

            app.Click("box1_1");
            Assert.Equal("BoxSelDOC", app.Next().Command);
            Assert.Equal("box1_1.to_f()", Clipboard());
            Assert.True(app.Box("box1_1").leftBoxSel);
            Assert.True(Bordered("box1_1"));

            app.Click("box1_1");
            NothingSent();
            Assert.False(app.Box("box1_1").leftBoxSel);
            Assert.False(Bordered("box1_1"));
        }

        [Fact]
        public void SeveralBoxesLassoedInDocumentModeWaitInTheToolBelt()
        {
            Mode("docBoxSelToolStripMenuItem");
            Point from = app.At("box1_1"), to = app.At("box1_3");

            app.Mouse(MouseButtons.Left, new Point(from.X - 30, from.Y - 5), to);
            NothingSent();
            Assert.NotNull(app.Form.toolBelt);
            Assert.Equal(new[] { "box1_1", "box1_2", "box1_3" }, app.Form.boxSel.toolBeltOpWaitBoxes);
            Assert.True(app.Box("box1_2").leftBoxSel);

            // Closing the Tool Belt drops the boxes waiting there.
            app.Ui(() => app.Form.toolBelt.Close());
            Assert.Null(app.Form.toolBelt);
            Assert.Empty(app.Form.boxSel.toolBeltOpWaitBoxes);
            Assert.False(app.Box("box1_1").leftBoxSel || app.Box("box1_2").leftBoxSel || app.Box("box1_3").leftBoxSel);
        }

        [Fact]
        public void ToolModesSendTheBoxNamesToTheirTool()
        {
            app.Send("CBCBoxSel");
            Assert.Equal("CBCBoxSelAck", app.Next().Command);

            // Checkbox Control takes uncontrolled checkboxes only; another box is dropped silently.
            app.Click("box1_1");
            NothingSent();
            Assert.False(app.Box("box1_1").leftBoxSel);
            Point cb = app.At("box1_8");
            app.Mouse(MouseButtons.Left, new Point(cb.X - 20, cb.Y - 20), new Point(cb.X + 20, app.At("box1_9").Y));
            CTMessage msg = app.Next();
            Assert.Equal(new[] { "BoxSelCBC", "box1_8", app.Form.ctClient.vscFile }, new[] { msg.Command, msg.Data, msg.FileName });
            Assert.True(app.Box("box1_8").leftBoxSel);

            app.Send("DFRBoxSel");
            Assert.Equal("CHBoxSelOffCBC", app.Next().Command);
            Assert.Equal("DFRBoxSelAck", app.Next().Command);
            Assert.False(app.Box("box1_8").leftBoxSel);

            // Dataflow Retriever gets several boxes at once, joined by commas.
            Point from = app.At("box1_1");
            app.Mouse(MouseButtons.Left, new Point(from.X - 30, from.Y - 5), app.At("box1_3"));
            msg = app.Next();
            Assert.Equal(new[] { "BoxSelDFR", "box1_1,box1_2,box1_3" }, new[] { msg.Command, msg.Data });
            Assert.Null(app.Form.toolBelt);
        }

        [Fact]
        public void BoxNumberMagnificationKeepsOneBoxSelectedAndShowsItsName()
        {
            Mode("boxNumMagToolStripMenuItem");
            ToolTip tip = app.Form.boxNumMagToolTip;

            app.Click("box1_1");
            Assert.True(app.Box("box1_1").leftBoxSel);
            app.Click("box1_2");
            Assert.False(app.Box("box1_1").leftBoxSel);
            Assert.True(app.Box("box1_2").leftBoxSel);
            Assert.Equal("box1_2", app.Ui(() => tip.GetToolTip(app.Form.pdf1.pictureBox)));
            NothingSent();

            Mode("boxNumMagToolStripMenuItem");
            Assert.Equal(boxSelDest.off, app.Form.ctClient.boxSelClient);
            Assert.False(app.Box("box1_2").leftBoxSel);
        }

        [Fact]
        public void RightClickInDocumentModeMakesOneCalculatedBoxAndSendsItsName()
        {
            Mode("docBoxSelToolStripMenuItem");

            app.Click("box1_1", MouseButtons.Right);
            Assert.Equal("BoxSelDOC", app.Next().Command);
            Assert.Equal("box1_1", Clipboard());
            Assert.True(app.Box("box1_1").rightCalcBoxSel);
            RectangleF r = app.Box("box1_1").sbox;
            Assert.Equal(Color.Yellow.ToArgb(), app.Ui(() => app.Form.pdf1.bMap.GetPixel((int)r.Right - 4, (int)r.Bottom - 4).ToArgb()));

            app.Click("box1_2", MouseButtons.Right);
            Assert.Equal("BoxSelDOC", app.Next().Command);
            Assert.Equal("box1_2", Clipboard());
            Assert.False(app.Box("box1_1").rightCalcBoxSel);
            Assert.True(app.Box("box1_2").rightCalcBoxSel);

            app.Click("box1_2", MouseButtons.Right);
            NothingSent();
            Assert.False(app.Box("box1_2").rightCalcBoxSel);
        }

        [Fact]
        public void RightClickOnAControlBoxGoesToItsCode()
        {
            app.Click("box1_4", MouseButtons.Right);
            Assert.Equal("GotoCode", app.Next().Command);
            Assert.Equal(@"^\s*box1_4\s*=(?!=).+", Clipboard());
            Assert.True(app.Box("box1_4").rightCtrlBoxSel);
            Assert.True(Bordered("box1_4"));

            app.Click("box1_6", MouseButtons.Right);
            CTMessage msg = app.Next();
            Assert.Equal(new[] { "GotoCodeCloseFind", "ToFirstLine" }, new[] { msg.Command, msg.Data });
            Assert.Equal("box1_6", Clipboard());
            Assert.False(app.Box("box1_4").rightCtrlBoxSel);
            Assert.True(app.Box("box1_6").rightCtrlBoxSel);

            // A dataflow box: the pattern finds its StorageManager.setValue call in the script.
            app.Click("box1_12", MouseButtons.Right);
            Assert.Equal("GotoCode", app.Next().Command);
            Match found = Regex.Match(System.IO.File.ReadAllText(app.Script), Clipboard());
            Assert.Contains("\"box1_12\"", found.Value);

            // Locking the document (its effects, without the warning dialog) drops the control box selection.
            try
            {
                app.Ui(() => app.Form.ProcessDocLock(true));
                Assert.False(app.Box("box1_12").rightCtrlBoxSel);
                Assert.Null(app.Form.boxSel.rightCtrlBoxSel);
            }
            finally
            {
                app.Ui(() => app.Form.ProcessDocLock(false));
            }
        }

        [Fact]
        public void LeftAndControlSelectionsOfABoxReplaceEachOtherAndAModeChangeClearsAll()
        {
            Mode("docBoxSelToolStripMenuItem");
            app.Click("box1_4");
            Assert.Equal("BoxSelDOC", app.Next().Command);

            app.Click("box1_4", MouseButtons.Right);
            Assert.Equal("GotoCode", app.Next().Command);
            Assert.False(app.Box("box1_4").leftBoxSel);
            Assert.True(app.Box("box1_4").rightCtrlBoxSel);

            app.Click("box1_4");
            Assert.Equal("BoxSelDOC", app.Next().Command);
            Assert.True(app.Box("box1_4").leftBoxSel);
            Assert.False(app.Box("box1_4").rightCtrlBoxSel);
            Assert.Null(app.Form.boxSel.rightCtrlBoxSel);

            app.Click("box1_11", MouseButtons.Right);
            app.Click("box1_1", MouseButtons.Right);
            app.Drain();
            Mode("docBoxSelToolStripMenuItem");
            Assert.Equal(boxSelDest.off, app.Form.ctClient.boxSelClient);
            Assert.False(app.Box("box1_4").leftBoxSel || app.Box("box1_11").rightCtrlBoxSel || app.Box("box1_1").rightCalcBoxSel);
        }
    }
}
