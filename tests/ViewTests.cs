// Page navigation, zoom and fit, split screen and the box selection mode, through the window's
// controls and handlers. Dispose puts the window back: page 1, boxed pages, zoom reset, single screen, mode off.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CTNet;
using FenteRix;
using PdfDocument;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class ViewTests : IDisposable
    {
        private const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly App app;
        private Form1 f => app.Form;

        public ViewTests(App app) { this.app = app; app.Drain(); }

        private bool On(string item) => app.Ui(() => app.Control<ToolStripItem>(item).Enabled);
        private string Text(string control) => app.Ui(() => app.Control<object>(control) is Label l ? l.Text : app.Control<ToolStripItem>(control).Text);

        /// <summary>A user's click: only on an enabled item (Mono's PerformClick ignores Enabled).</summary>
        private void Click(string item) => app.Ui(() =>
        {
            ToolStripItem i = app.Control<ToolStripItem>(item);
            Assert.True(i.Enabled, item + " is disabled");
            i.PerformClick();
        });

        private bool Key(Keys keys) => app.Ui(() => (bool)typeof(Form1).GetMethod("ProcessCmdKey", Priv).Invoke(f, new object[] { new Message(), keys }));

        /// <summary>Left click at the middle of a box in view 1 or 2: MouseDown, MouseClick, MouseUp.</summary>
        private void ClickBox(int view, Field box) => app.Ui(() =>
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)(box.sbox.X + box.sbox.Width / 2), (int)(box.sbox.Y + box.sbox.Height / 2), 0);
            foreach (string ev in new[] { "MouseDown", "MouseClick", "MouseUp" })
                typeof(Form1).GetMethod("pictureBox" + view + "_" + ev, Priv).Invoke(f, new object[] { app.Control<PictureBox>("pictureBox" + view), e });
        });

        private static Field Box(PageArray pa, string name) => pa.GetFieldArray(int.Parse(name.Substring(3, 1)) - 1).Find(x => x.ref_name == name);
        private double Scale(PageArray pa, int page = 0) => pa.GetPageScale(page).yScale;
        private Size Pic => app.Ui(() => f.pdf1.pictureBox.Size);
        private boxSelDest Mode => f.ctClient.boxSelClient;
        private SplitContainer Split => app.Control<SplitContainer>("splitContainer1");
        private string ModeTip => app.Ui(() => app.Control<ToolStripItem>("boxSelModeDropDwnBtn").ToolTipText);

        public void Dispose()
        {
            app.Ui(() =>
            {
                if (f.splitScreen) app.Control<ToolStripItem>("singleScrnBtn").PerformClick();
                if (Mode == boxSelDest.chkBoxCtrl) app.Control<ToolStripItem>("chkBoxCtrlToolStripMenuItem").PerformClick();
                else if (Mode == boxSelDest.dfRetriever) app.Control<ToolStripItem>("dfRetToolStripMenuItem").PerformClick();
                else if (Mode != boxSelDest.off) f.ProcessBoxSelMode(boxSelDest.off);
                if (f.pdf1.pageNav != Pdf.pageNavMode.boxedpages) app.Control<ToolStripItem>("boxedPageToolStripMenuItem").PerformClick();
                app.Control<ToolStripItem>("firstPageBtn").PerformClick();
                if (app.Control<ToolStripItem>("zoomResetBtn").Enabled) app.Control<ToolStripItem>("zoomResetBtn").PerformClick();
            });
            app.Drain();
        }

        private void AssertPage(uint page, bool first, bool last)
        {
            Assert.Equal(page, f.pdf1.curPage);
            Assert.Equal("Page " + page + " of 3", Text("pageLabel"));
            foreach (string b in new[] { "firstPageBtn", "prevPageBtn", "firstPageToolStripMenuItem", "previousPageToolStripMenuItem" })
                Assert.Equal(!first, On(b));
            foreach (string b in new[] { "nextPageBtn", "lastPageBtn", "nextPageToolStripMenuItem", "lastPageToolStripMenuItem" })
                Assert.Equal(!last, On(b));
        }

        // Buttons, View menu and keys move between pages; boxed-page mode skips page 3 (no boxes).
        [Fact]
        public void NavigatesPagesWithButtonsMenuAndKeys()
        {
            Assert.Equal(Pdf.pageNavMode.boxedpages, f.pdf1.pageNav);
            Assert.Equal("Boxed", Text("pageNavigateModeBtn"));
            Assert.True(On("goToPageToolStripMenuItem"));
            AssertPage(1, true, false);
            Click("nextPageBtn");
            AssertPage(2, false, true);
            Assert.True(Key(Keys.Control | Keys.PageDown));   // Next is off on the last boxed page: no move
            AssertPage(2, false, true);

            Click("pageToolStripMenuItem");
            Assert.Equal("Page", Text("pageNavigateModeBtn"));
            AssertPage(2, false, false);
            Assert.True(Key(Keys.Control | Keys.PageDown));
            AssertPage(3, false, true);

            Click("boxedPageToolStripMenuItem");              // page 3 has no boxes: back to 2
            AssertPage(2, false, true);
            Click("previousPageToolStripMenuItem");
            AssertPage(1, true, false);
            Click("lastPageToolStripMenuItem");
            AssertPage(2, false, true);
            Assert.True(Key(Keys.Control | Keys.Home));
            AssertPage(1, true, false);
        }

        // Each mode item is enabled only for the kinds of boxes the form has and moves to the
        // nearest page of that kind.
        [Fact]
        public void NavigationModesFollowTheFormsPages()
        {
            string[] items = { "chkboxPageToolStripMenuItem", "code39ToolStripMenuItem", "int2of5ToolStripMenuItem", "pdf417ToolStripMenuItem", "qrCodesToolStripMenuItem" };
            Click("int2of5ToolStripMenuItem");                // Int 2 of 5 only on page 2
            Assert.Equal(Pdf.pageNavMode.int2of5, f.pdf1.pageNav);
            Assert.Equal("Int2of5", Text("pageNavigateModeBtn"));
            AssertPage(2, true, true);
            Click("qrCodesToolStripMenuItem");
            Assert.Equal("QR Code", Text("pageNavigateModeBtn"));
            AssertPage(2, true, true);
            Click("code39ToolStripMenuItem");                 // Code 39 only on page 1
            Assert.Equal("First Code39 Page", Text("firstPageToolStripMenuItem"));
            AssertPage(1, true, true);
            Click("chkboxPageToolStripMenuItem");             // checkboxes on pages 1 and 2
            AssertPage(1, true, false);
            Click("nextPageBtn");
            AssertPage(2, false, true);

            PageArray onlyCode39 = new PageArray();
            onlyCode39.AddBoxPage("code39", 1);
            app.Ui(() =>
            {
                foreach (string i in items) app.Control<ToolStripItem>(i).Enabled = false;
                f.EnablePageNavMenuItems("pdf1", ref onlyCode39);
                foreach (string i in items) Assert.Equal(i == "code39ToolStripMenuItem", app.Control<ToolStripItem>(i).Enabled);
                f.EnablePageNavMenuItems("pdf1", ref f.pa1);  // the sample has every kind
                foreach (string i in items) Assert.True(app.Control<ToolStripItem>(i).Enabled, i);
            });
        }

        // Zoom in/out/reset (buttons and keys) redraw page and boxes at the new scale, keep the
        // scroll position, and light zoom reset while zoomed.
        [Fact]
        public void ZoomRedrawsAtTheNewScaleAndKeepsTheScroll()
        {
            double s0 = Scale(f.pa1);
            Size pic0 = Pic;
            float w0 = Box(f.pa1, "box1_1").sbox.Width;
            Assert.False(On("zoomResetBtn"));
            app.Ui(() => f.pdf1.panel.VerticalScroll.Value = 100);

            Click("zoomInBtn");
            Assert.Equal(s0 * 1.25, Scale(f.pa1), 6);
            Assert.InRange(Pic.Width, pic0.Width * 1.25 - 1, pic0.Width * 1.25 + 1);
            Assert.Equal(w0 * 1.25, Box(f.pa1, "box1_1").sbox.Width, 2);
            Assert.Equal(125, app.Ui(() => f.pdf1.panel.VerticalScroll.Value));
            Assert.True(On("zoomResetBtn") && On("zoomResetToolStripMenuItem"));

            Assert.True(Key(Keys.Control | Keys.Oemplus));
            Assert.Equal(s0 * 1.25 * 1.25, Scale(f.pa1), 6);
            Click("zoomOutBtn");
            Assert.Equal(s0 * 1.25, Scale(f.pa1), 6);
            Assert.True(On("zoomResetBtn"));

            Assert.True(Key(Keys.Control | Keys.NumPad0));
            Assert.Equal(s0, Scale(f.pa1), 6);
            Assert.Equal(pic0, Pic);
            Assert.Equal(w0, Box(f.pa1, "box1_1").sbox.Width, 2);
            Assert.InRange(app.Ui(() => f.pdf1.panel.VerticalScroll.Value), 98, 100);   // truncated on each step
            Assert.False(On("zoomResetBtn") || On("zoomResetToolStripMenuItem"));
        }

        // Zoom in stops after 5 steps; zoom out stops once the page fits the panel, and as many
        // zoom-ins bring back the exact starting size with zoom reset off again.
        [Fact]
        public void ZoomStopsAtItsLimits()
        {
            double s0 = Scale(f.pa1);
            Size pic0 = Pic;
            for (int i = 0; i < 6; i++) Click("zoomInBtn");
            Assert.Equal(s0 * Math.Pow(1.25, 5), Scale(f.pa1), 6);
            Click("zoomResetBtn");
            Assert.Equal(pic0, Pic);

            int outs = 0;
            for (Size before = Size.Empty; Pic != before && outs < 10; outs++)
            {
                before = Pic;
                Click("zoomOutBtn");
            }
            Assert.Equal(app.Ui(() => f.pdf1.panel.Height) - 2, Pic.Height);   // fitted, not smaller
            for (int i = 1; i < outs; i++)
            {
                Assert.True(On("zoomResetBtn"));
                Click("zoomInBtn");
            }
            Assert.Equal(pic0, Pic);
            Assert.False(On("zoomResetBtn"));
        }

        // Full page, full width, and a larger window refit a fitted page to the new panel.
        [Fact]
        public void FitsPageWidthAndWindowSize()
        {
            Size size0 = app.Ui(() => f.Size);
            try
            {
                Click("fullPageBtn");
                Assert.Equal(app.Ui(() => f.pdf1.panel.Height) - 2, Pic.Height);
                Assert.False(On("zoomResetBtn"));
                double s1 = Scale(f.pa1);

                app.Ui(() => f.Size = new Size(size0.Width + 50, size0.Height + 100));
                Assert.Equal(app.Ui(() => f.pdf1.panel.Height) - 2, Pic.Height);
                double s2 = Scale(f.pa1);
                Assert.True(s2 > s1);
                Assert.Equal(Box(f.pa1, "box1_1").bbox.right - Box(f.pa1, "box1_1").bbox.left, Box(f.pa1, "box1_1").sbox.Width / s2, 2);

                Click("fullWidthBtn");                        // taller than the panel: room for the scroll bar
                Assert.Equal(app.Ui(() => f.pdf1.panel.Width) - 2 - SystemInformation.VerticalScrollBarWidth, Pic.Width);
            }
            finally
            {
                app.Ui(() =>
                {
                    f.Size = size0;
                    f.pdf1.ScaleRects(ref f.docFile.hPdf, "OpenFile", ref f.pa1);   // as after opening
                    f.pdf1.ShowPage(ref f.docFile.hPdf, (int)f.pdf1.curPage, true, ref f.pa1);
                });
            }
        }

        // A second view with its own navigation and zoom; vertical split; back to single screen.
        [Fact]
        public void SplitScreenHasItsOwnNavigationAndZoom()
        {
            Click("splitHorizBtn");
            Assert.True(f.splitScreen && f.pdf2 != null && f.pa2 != null);
            Assert.False(app.Ui(() => Split.Panel2Collapsed));
            Assert.Equal(Orientation.Horizontal, app.Ui(() => Split.Orientation));
            Assert.Equal(Pdf.pageNavMode.boxedpages, f.pdf2.pageNav);
            Assert.Equal("Page 1 of 3", Text("pageLabel2"));
            Assert.True(On("singleScrnBtn") && On("splitVertBtn") && !On("splitHorizBtn"));

            Click("nextPageBtn2");
            Assert.Equal("Page 2 of 3", Text("pageLabel2"));
            Assert.True(!On("nextPageBtn2") && On("prevPageBtn2"));
            AssertPage(1, true, false);
            Click("pageToolStripMenuItem2");
            Assert.Equal(Pdf.pageNavMode.page, f.pdf2.pageNav);
            Assert.Equal(Pdf.pageNavMode.boxedpages, f.pdf1.pageNav);

            double s1 = Scale(f.pa1, 1), s2 = Scale(f.pa2, 1);
            Click("zoomInBtn2");
            Assert.Equal(s2 * 1.25, Scale(f.pa2, 1), 6);
            Assert.Equal(s1, Scale(f.pa1, 1), 6);
            Assert.True(On("zoomResetBtn2") && !On("zoomResetBtn"));
            Assert.True(Key(Keys.Alt | Keys.NumPad0));
            Assert.Equal(s2, Scale(f.pa2, 1), 6);

            Click("splitVertBtn");
            Assert.Equal(Orientation.Vertical, app.Ui(() => Split.Orientation));
            Assert.True(On("splitHorizBtn") && !On("splitVertBtn"));
            Assert.Equal(2u, f.pdf2.curPage);

            Click("singleScrnBtn");
            Assert.True(!f.splitScreen && f.pdf2 == null && f.pa2 == null);
            Assert.True(app.Ui(() => Split.Panel2Collapsed));
            Assert.True(!On("singleScrnBtn") && On("splitHorizBtn") && On("splitVertBtn"));
        }

        // Selections made before or after the split, in either view, and the box colours
        // (control types) show in both views.
        [Fact]
        public void SelectionsAndColoursShowInBothViews()
        {
            app.Send("DFRBoxSel");                            // a mode that selects any box without a dialog
            Assert.Equal("DFRBoxSelAck", app.Next().Command);
            ClickBox(1, Box(f.pa1, "box1_1"));
            Assert.Equal("BoxSelDFR box1_1", app.Next() is var m ? m.Command + " " + m.Data : "");

            Click("splitVertBtn");
            Assert.True(Box(f.pa2, "box1_1").leftBoxSel);
            for (int p = 0; p < 2; p++)
                Assert.Equal(f.pa1.GetFieldArray(p).ConvertAll(x => x.ctrlType), f.pa2.GetFieldArray(p).ConvertAll(x => x.ctrlType));
            Assert.Equal(1, Box(f.pa2, "box1_4").ctrlType);

            ClickBox(2, Box(f.pa2, "box1_2"));
            Assert.Equal("box1_2", app.Next().Data);
            Assert.True(Box(f.pa1, "box1_2").leftBoxSel && Box(f.pa2, "box1_2").leftBoxSel);
            ClickBox(2, Box(f.pa2, "box1_1"));                // unselect from the second view
            Assert.False(Box(f.pa1, "box1_1").leftBoxSel || Box(f.pa2, "box1_1").leftBoxSel);
        }

        // Document and Box Number Magnification from the drop-down, each item again turns its
        // mode off; a magnification click shows the box number and sends nothing.
        [Fact]
        public void PicksDocumentMagnificationOrOff()
        {
            Assert.Equal(boxSelDest.off, Mode);
            Click("docBoxSelToolStripMenuItem");
            Assert.Equal(boxSelDest.document, Mode);
            Assert.Equal("Box Selection Mode: Document's Vscode File", ModeTip);

            Click("boxNumMagToolStripMenuItem");
            Assert.Equal(boxSelDest.boxNumMag, Mode);
            Assert.True(app.Ui(() => f.boxNumMagToolTip.Active));
            ClickBox(1, Box(f.pa1, "box1_1"));
            ClickBox(1, Box(f.pa1, "box1_2"));
            Assert.Equal("box1_2", app.Ui(() => f.boxNumMagToolTip.GetToolTip(app.Control<PictureBox>("pictureBox1"))));
            Assert.True(!Box(f.pa1, "box1_1").leftBoxSel && Box(f.pa1, "box1_2").leftBoxSel);

            Click("boxNumMagToolStripMenuItem");
            Assert.Equal(boxSelDest.off, Mode);
            Assert.False(app.Ui(() => f.boxNumMagToolTip.Active));
            Assert.False(Box(f.pa1, "box1_2").leftBoxSel);
            Click("docBoxSelToolStripMenuItem");
            Click("docBoxSelToolStripMenuItem");
            Assert.Equal(boxSelDest.off, Mode);
            Assert.Equal("Box Selection Mode: No Selection", ModeTip);
            app.Ui(() => { });
            Assert.Empty(app.Received);
        }

        // The tools' modes, entered on their request, are exclusive; their items and the
        // Document item turn them off and tell the tool.
        [Fact]
        public void ToolModesTurnOffAndTellTheTool()
        {
            app.Send("CBCBoxSel");
            Assert.Equal("CBCBoxSelAck", app.Next().Command);
            Assert.Equal(boxSelDest.chkBoxCtrl, Mode);
            Assert.True(On("chkBoxCtrlToolStripMenuItem") && !On("toolsToolStripMenuItem"));
            Assert.Equal(Pdf.pageNavMode.checkbox, f.pdf1.pageNav);

            app.Send("DFRBoxSel");
            Assert.Equal("CHBoxSelOffCBC", app.Next().Command);
            Assert.Equal("DFRBoxSelAck", app.Next().Command);
            Assert.Equal(boxSelDest.dfRetriever, Mode);
            Assert.True(!On("chkBoxCtrlToolStripMenuItem") && On("dfRetToolStripMenuItem"));
            Assert.Equal(Pdf.pageNavMode.boxedpages, f.pdf1.pageNav);

            Click("dfRetToolStripMenuItem");
            Assert.Equal("CHBoxSelOffDFR", app.Next().Command);
            Assert.Equal(boxSelDest.off, Mode);
            Assert.True(!On("dfRetToolStripMenuItem") && On("toolsToolStripMenuItem"));

            app.Send("CBCBoxSel");
            Assert.Equal("CBCBoxSelAck", app.Next().Command);
            Click("docBoxSelToolStripMenuItem");
            Assert.Equal("CHBoxSelOffCBC", app.Next().Command);
            Assert.Equal(boxSelDest.document, Mode);
            Assert.Equal(Pdf.pageNavMode.boxedpages, f.pdf1.pageNav);

            app.Send("CBCBoxSel");
            Assert.Equal("CBCBoxSelAck", app.Next().Command);
            Click("chkBoxCtrlToolStripMenuItem");
            Assert.Equal("CHBoxSelOffCBC", app.Next().Command);
            Assert.Equal(boxSelDest.off, Mode);
            Assert.False(On("chkBoxCtrlToolStripMenuItem"));
        }

        // "Document Box Selection Mode at startup" flips the saved setting and its item text.
        [Fact]
        public void StartupDocumentModeIsSaved()
        {
            bool was = Properties.Settings.Default.DocBoxSelMode;
            try
            {
                foreach (bool now in new[] { !was, was })
                {
                    Click("docBoxSelModeAtStartupToolStripMenuItem");
                    Assert.Equal(now, Properties.Settings.Default.DocBoxSelMode);
                    Assert.Equal(now, new Properties.Settings().DocBoxSelMode);   // as saved
                    Assert.StartsWith(now ? "Disable" : "Enable", Text("docBoxSelModeAtStartupToolStripMenuItem"));
                }
            }
            finally
            {
                if (Properties.Settings.Default.DocBoxSelMode != was)
                    app.Ui(() => f.ProcessDocBoxSelStartupMode(was));
            }
        }
    }
}
