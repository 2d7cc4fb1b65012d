/*
 * Drives the PDF viewer panes of Form1: page navigation, zoom-fit modes, window resize handling,
 * single and split screen layouts, and mouse-driven box selection on the rendered page. Each pane
 * is a Pdf plus its PageArray, held in the pdf1/pa1 and pdf2/pa2 fields and passed by ref into the
 * per-pane handlers. Most view changes follow the same order: rescale through Pdf.ScaleRects,
 * redraw with Pdf.ShowPage, then update the page number or zoom/reset buttons. Box selection
 * starts with a click or with mouse down, move and up for a lasso, and marks fields through
 * boxSel. SendOffLeftBoxSel then routes the chosen box names either straight to ctClient or
 * through the ToolBelt window as BoxSelArgs events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Ionic.Zip;
using Newtonsoft.Json;
using FenteRix;
using PdfDocument;
using Selections;

namespace CalcHelper {
    partial class Form1 : Form {
        /// <summary>
        /// Jumps the given pane to its last page, after a message box and early return if either
        /// argument is null. In plain page mode this is page numPages. In any boxed mode it is the
        /// last entry of boxedPageList, which must be nonempty: with an empty list the index
        /// becomes -1 and the list indexer throws.
        /// </summary>
        public void ProcessLastPageNav(ref Pdf pdf, ref PageArray pa) {
            if (pdf == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null ProcessPdf argument:\n\n" +
                    "ProcessLastPageNav() received a null pdf argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }

            if (pa == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null PageArray argument:\n\n" +
                    "ProcessLastPageNav() received a null pa argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }

            // boxedPageIndex is updated together with curPage so that later steps through the
            // boxed list continue from the last entry and not from a stale position.
            if (pdf.pageNav == Pdf.pageNavMode.page) {
                pdf.curPage = pdf.numPages;
            } else {
                pdf.boxedPageIndex = pdf.boxedPageList.Count - 1;
                pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
            }
            // The page is drawn first, and only then are the page number display and the
            // zoom/reset button states refreshed from the updated curPage.
            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
            ProcessPageNum(ref pdf);
            ProcessZoomResetBtns(ref pdf, ref pa);
        }

        /// <summary>
        /// Refits the current page with the "FullPage" scaling mode and redraws it. The null guards
        /// stop before any scaling, so nothing changes when either argument is null.
        /// </summary>
        public void ProcessFullPage(ref Pdf pdf, ref PageArray pa) {
            if (pdf == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null ProcessPdf argument:\n\n" +
                    "ProcessFullPage() received a null pdf argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (pa == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null PageArray argument:\n\n" +
                    "ProcessFullPage() received a null pa argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }
            // Scaling must come before ShowPage, because the redraw uses the rectangles that
            // ScaleRects has just recomputed in pa.
            pdf.ScaleRects(ref docFile.hPdf, "FullPage", ref pa);
            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
            // Once the page has been refitted, the zoom/reset buttons for this pane are disabled.
            DisableZoomResetBtns(ref pdf);
        }

        /// <summary>
        /// Same sequence as ProcessFullPage, but with the "FullWidth" scaling mode passed to
        /// ScaleRects.
        /// </summary>
        public void ProcessFullWidth(ref Pdf pdf, ref PageArray pa) {
            if (pdf == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null ProcessPdf argument:\n\n" +
                    "ProcessFullWidth() received a null pdf argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (pa == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null PageArray argument:\n\n" +
                    "ProcessFullWidth() received a null pa argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }
            pdf.ScaleRects(ref docFile.hPdf, "FullWidth", ref pa);
            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
            DisableZoomResetBtns(ref pdf);

        }

        /// <summary>
        /// Reacts to a minimize, maximize or restore of the form. Only pa is checked for null here;
        /// pdf and its panel are dereferenced directly, so the caller must pass a live pdf.
        /// </summary>
        public void ProcessMinMaxRestore(ref Pdf pdf, ref PageArray pa) {
            if (pa == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null PageArray argument:\n\n" +
                    "ProcessMinMaxRestore() received a null pa argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }

            // After a maximize, the pane's panel is made visible before any rescaling is
            // attempted.
            if (WindowState == FormWindowState.Maximized) {
                pdf.panel.Visible = true;
            }

            // A rescale happens only while the panel's BackColor equals SystemColors.Control. The
            // page is redrawn only when ScaleRects reports success and the document has at least
            // one page, so a zero-page document is never passed to ShowPage.
            if (pdf.panel.BackColor == SystemColors.Control) {
                if (pdf.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa)) {
                    if (pdf.numPages > 0) {
                        pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                        DisableZoomResetBtns(ref pdf);
                    }
                }
            }
        }

        /// <summary>
        /// Rescales the pane after a form resize and then fixes where the picture box sits inside
        /// its panel. sumIf packs two yes/no tests into one number: the tens digit is 1 when the
        /// panel is wider than the picture box, and the ones digit is 1 when it is taller. The
        /// switch then picks one of four layout cases.
        /// </summary>
        public void ProcessResize(ref Pdf pdf, ref PageArray pa) {
            int sumIf = 0;

            if (pdf == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null ProcessPdf argument:\n\n" +
                    "ProcessResize() received a null pdf argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (pa == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                            "null PageArray argument:\n\n" +
                            "ProcessResize() received a null pa argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }

            // Any zoom delta on the current page is dropped by the "Resize" rescale, so
            // curPageZoomDelta is cleared and the zoom/reset buttons are disabled to match.
            pdf.ScaleRects(ref docFile.hPdf, "Resize", ref pa);
            if (pdf.curPageZoomDelta) {
                pdf.curPageZoomDelta = false;
                DisableZoomResetBtns(ref pdf);
            }

            if (WindowState == FormWindowState.Maximized) {
                pdf.panel.Visible = true;
            }

            // Example: a panel client area of 800x600 with a 700x900 picture box gives 10 + 0 =
            // 10, so the page is centred. If the picture box is 900x900 instead, the sum is 0 and
            // the box is pinned to the top left. The two terms can only produce 0, 1, 10 or 11.
            sumIf = ((pdf.panel.ClientSize.Width > pdf.pictureBox.Width)  ? 10 : 0) +
                    ((pdf.panel.ClientSize.Height > pdf.pictureBox.Height) ? 1 : 0);

            switch (sumIf) {
                case 0:
                    // pdf.pictureBox does not fit inside the pdf.panel.ClientSize -
                    // move it back to the left and or top.
                    if (pdf.pictureBox.Location.X > 0 || pdf.pictureBox.Location.Y > 0) {
                        Point pt = pdf.pictureBox.Location;
                        if (pdf.pictureBox.Location.X > 0) {
                            pt.X = 0;
                        }
                        if (pdf.pictureBox.Location.Y > 0) {
                            pt.Y = 0;
                        }
                        pdf.pictureBox.Location = pt;
                    }
                    break;
                case 1:
                case 10:
                    //picBox portrait or landscape view alignment change.
                    pdf.resetScrollBars = false;
                    // resetScrollBars is held false only for the duration of the CenterPicPanel
                    // call and is set back to true right afterward, so it is not left cleared for
                    // later scrolling.
                    pdf.CenterPicPanel();
                    pdf.resetScrollBars = true;
                    break;
                case 11:
                    // pdf.pictureBox is smaller than the panel in both directions - redraw the page
                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                    break;
                default: {
                    }
                    break;
            }
        }

        /// <summary>
        /// Switches the pane's navigation mode, for example plain pages versus pages that hold a
        /// given box type. In any boxed mode, curPage is snapped onto the matching page list.
        /// Afterwards the page number and mode indicators are always refreshed, even in plain page
        /// mode where curPage is left untouched.
        /// </summary>
        public void ProcessPageNavToolStripClick(Pdf.pageNavMode navMode, ref Pdf pdf, ref PageArray pa) {
            if (pdf == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null ProcessPdf argument:\n\n" +
                    "ProcessPageNavToolStripClick() received a null pdf argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (pa == null) {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                    "null PageArray argument:\n\n" +
                    "ProcessPageNavToolStripClick() received a null pa argument.")){
                    msgForm.ShowDialog(this);
                }
                return;
            }

            pdf.pageNav = navMode;
            // GetBoxedPageList is keyed by the enum name as a string. The list must be nonempty,
            // because element 0 and the last element are read without a count check;
            // EnablePageNavMenuItems only enables a mode's menu item when its count is above zero.
            if (pdf.pageNav != Pdf.pageNavMode.page) {
                pdf.boxedPageList = pa.GetBoxedPageList(navMode.ToString());
                // If the current page lies before the first boxed page or after the last one, it
                // is clamped to that end of the list. If it is already in the list, only
                // boxedPageIndex is synced and the page is not redrawn.
                if (pdf.curPage < pdf.boxedPageList[0]) {
                    pdf.boxedPageIndex = 0;
                    pdf.curPage = pdf.boxedPageList[0];
                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                } else if (pdf.curPage > pdf.boxedPageList[pdf.boxedPageList.Count - 1]) {
                    pdf.boxedPageIndex = pdf.boxedPageList.Count - 1;
                    pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                } else {
                    if (pdf.boxedPageList.Contains(pdf.curPage)){
                        pdf.boxedPageIndex = pdf.boxedPageList.IndexOf(pdf.curPage);
                    } else {
                        // Finds the first boxed page above curPage and picks whichever neighbour
                        // is closer; on a tie the lower page wins. Example: list [2,5,9] with
                        // curPage 7 gives 9-7=2, which is not less than 7-5=2, so index 1 (page 5)
                        // is chosen. With curPage 8, 1 is less than 3, so index 2 (page 9) is
                        // chosen.
                        for (int idx = 1; idx < pdf.boxedPageList.Count; idx++) {
                            if (pdf.curPage < pdf.boxedPageList[idx]) {
                                if (pdf.boxedPageList[idx] - pdf.curPage <
                                    pdf.curPage - pdf.boxedPageList[idx - 1]) {
                                    pdf.boxedPageIndex = idx;
                                } else {
                                    pdf.boxedPageIndex = idx - 1;
                                }
                                break;
                            }
                        }
                        pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
                        pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);                    
                    }
                }
            }
            ProcessPageNum(ref pdf);
            ProcessPageNavMode(pdf.pageNav, pdf.id);
        }

        /// <summary>
        /// Builds a rectangle from any two opposite corners, whatever order they come in. Example:
        /// (50,80) and (10,100) give X=10, Y=80, Width=40, Height=20.
        /// </summary>
        public static Rectangle GetRectangle(Point p1, Point p2) {
            return new Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), 
                Math.Abs(p1.X - p2.X),Math.Abs(p1.Y - p2.Y));
        }

        /// <summary>
        /// Collapses the split view back to a single pane. pdfCount encodes which panes exist: 10
        /// for pdf1 and 1 for pdf2, so 11 means both exist and 0 means neither does.
        /// </summary>
        public void ProcessSingleScrnCLick() {
            int pdfCount = (pdf1 == null ? 0 : 10) + (pdf2 == null ? 0 : 1);
                        
            splitScreen = false;
            splitContainer1.Panel2Collapsed = true;

            // Cases 1 and 10 leave every layout button as it is. Case 0 disables all three layout
            // commands, because there is no document to lay out.
            switch (pdfCount) {
                case 0:
                    singleScrnBtn.Enabled = false;
                    singleScreenToolStripMenuItem.Enabled = false;
                    splitVertBtn.Enabled = false;
                    splitScreenVerticallyToolStripMenuItem.Enabled = false;
                    splitHorizBtn.Enabled = false;
                    splitScreenHorizontallyToolStripMenuItem.Enabled = false;
                    break;
                case 1:
                    break;
                case 10:
                    break;
                case 11:
                    singleScrnBtn.Enabled = false;
                    singleScreenToolStripMenuItem.Enabled = false;
                    splitVertBtn.Enabled = true;
                    splitScreenVerticallyToolStripMenuItem.Enabled = true;
                    splitHorizBtn.Enabled = true;
                    splitScreenHorizontallyToolStripMenuItem.Enabled = true;
                   // pdf1 now fills the whole container, so it is rescaled with the "OpenFile"
                   // mode and redrawn when there are pages.
                   if (pdf1.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa1)) {
                        if (pdf1.numPages > 0) {
                            pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, true, ref pa1);
                            DisableZoomResetBtns(ref pdf1);
                        }
                    }
                    // The second pane's bitmaps are cleared and its buttons disabled before pdf2
                    // and pa2 are set to null. Both steps need the live object, so this order must
                    // be kept.
                    pdf2.ClearBmaps();
                    DisableZoomResetBtns(ref pdf2);
                    pdf2 = null;
                    pa2 = null;
                    break;
                default: {
                    }
                    break;
            }
        }

        /// <summary>
        /// Puts the two panes one above the other, with the splitter at half the client height; for
        /// example, 700 px gives 350. The horizontal command is disabled because it is now the
        /// current layout.
        /// </summary>
        public void ProcessSplitHorScrnCLick() {
            splitHorizBtn.Enabled = false;
            splitScreenHorizontallyToolStripMenuItem.Enabled = false;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.SplitterDistance = (int)(splitContainer1.ClientSize.Height * 0.5f);
            // When the view is already split, only the orientation changes. The vertical command
            // is re-enabled, and pdf2 is rescaled and redrawn for its new shape if it exists.
            if (splitScreen) {
                splitVertBtn.Enabled = true;
                splitScreenVerticallyToolStripMenuItem.Enabled = true;
                if (pdf2 != null && pa2 != null) {
                    if (pdf2.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa2)) {
                        if (pdf2.numPages > 0) {
                            pdf2.ShowPage(ref docFile.hPdf, (int)pdf2.curPage, true, ref pa2);
                            DisableZoomResetBtns(ref pdf2);
                        }
                    }
                }

            } else {
                // Entering split mode from a single pane shows Panel2 and, when a first document
                // is open, builds the second pane from the same docFile.zipFile.
                splitScreen = true;
                singleScrnBtn.Enabled = true;
                singleScreenToolStripMenuItem.Enabled = true;
                splitContainer1.Panel2Collapsed = false;
                if (pdf1 != null) {
                    SetupPdf2(docFile.zipFile, true);
                }
            }
            // pdf1's panel changes size in both branches, so it is always rescaled and redrawn
            // last, after pdf2 has been set up or reshaped.
            if (pdf1 != null && pa1 != null) {
                if (pdf1.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa1)) {
                    if (pdf1.numPages > 0) {
                        pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, true, ref pa1);
                        DisableZoomResetBtns(ref pdf1);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of ProcessSplitHorScrnCLick for side-by-side panes: the splitter goes to half the
        /// client width, and the vertical and horizontal commands swap roles.
        /// </summary>
        public void ProcessSplitVerScrnCLick() {
            splitVertBtn.Enabled = false;
            splitScreenVerticallyToolStripMenuItem.Enabled = false;
            splitContainer1.Orientation = Orientation.Vertical;
            splitContainer1.SplitterDistance = (int)(splitContainer1.ClientSize.Width * 0.5f);
            if (splitScreen) {
                splitHorizBtn.Enabled = true;
                splitScreenHorizontallyToolStripMenuItem.Enabled = true;
                if (pdf2 != null && pa2 != null) {
                    if (pdf2.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa2)) {
                        if (pdf2.numPages > 0) {
                            pdf2.ShowPage(ref docFile.hPdf, (int)pdf2.curPage, true, ref pa2);
                            DisableZoomResetBtns(ref pdf2);
                        }
                    }
                }
            } else {
                splitScreen = true;
                singleScrnBtn.Enabled = true;
                singleScreenToolStripMenuItem.Enabled = true;
                splitContainer1.Panel2Collapsed = false;
                if (pdf1 != null) {
                    SetupPdf2(docFile.zipFile, true);
                }
            }
            if (pdf1 != null && pa1 != null) {
                if (pdf1.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa1)) {
                    if (pdf1.numPages > 0) {
                        pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, true, ref pa1);
                        DisableZoomResetBtns(ref pdf1);
                    }
                }
            }
        }

        /// <summary>
        /// Records the lasso anchor point. mLassoDown tells ProcessLeftMouseMove to start drawing.
        /// </summary>
        public void ProcessLeftMouseDown(ref Pdf pdf, Point location) {
            pdf.mDown = location;
            pdf.mLassoDown = true;
        }

        /// <summary>
        /// While the button is held down, draws a dotted rectangle from the anchor to the pointer
        /// and marks that a drag happened. ProcessLeftMouseUp uses that mark to tell a lasso apart
        /// from a plain click.
        /// </summary>
        public void ProcessLeftMouseMove(ref Pdf pdf, Point location) {
            if (pdf.mLassoDown) {
                Pen mPen = null;
                pdf.mLassoMove = true;
                // The rectangle is drawn on a temporary Graphics from CreateGraphics, so it is not
                // part of the picture box image and is wiped by the next Refresh.
                using (Graphics g = pdf.pictureBox.CreateGraphics()) {
                    mPen = new Pen(Color.Black, 2F);
                    mPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // Refresh runs before drawing so that the previous frame's rectangle is
                    // erased; lassoRect is stored for the hit test on mouse up.
                    pdf.pictureBox.Refresh();
                    pdf.lassoRect = GetRectangle(pdf.mDown, location);
                    g.DrawRectangle(mPen, pdf.lassoRect);
                    mPen.Dispose();
                }
            }
        }

        /// <summary>
        /// Toggles the left-box selection of the first field on the current page whose screen box
        /// contains the click point. If nothing is hit, lbsList stays empty and no selection or
        /// unselection is processed.
        /// </summary>
        public void ProcessLeftMouseClick(ref Pdf pdf, ref PageArray pa, Point location) {
            pdf.mLassoDown = false;
            List<Field> fldList = null;
            List<LeftBoxSel> lbsList = new List<LeftBoxSel>();
            LeftBoxSel lbs;
            bool boxSelected = true;
            bool chkBoxMode = false;
            bool vscodeMode = false;
            bool documentMode = false;
            bool errorOcurred = false;
            // curPage is 1-based while the PageArray field lists are 0-based; for example, page 3
            // maps to pageIdx 2.
            int pageIdx = (int)pdf.curPage - 1;
            string message = "";

            pa.GetFieldArrayRef(pageIdx, ref fldList );
            if (fldList != null) {
                for(int i = 0; i < fldList.Count; i++) { 
                    if (fldList[i].sbox.Contains(location)) {
                        // The click direction follows the field's current state: an unselected box
                        // becomes a selection, and an already selected box becomes an unselection.
                        boxSelected = !fldList[i].leftBoxSel;

                        if (boxSelected) {
                            // Checkbox-control mode is always allowed. Any other destination needs
                            // document or dfRetriever mode with vscodeLock off; otherwise the
                            // error is shown and the loop ends with errorOcurred set.
                            chkBoxMode = ctClient.boxSelClient == CTNet.boxSelDest.chkBoxCtrl;
                            vscodeMode = ctClient.boxSelClient == CTNet.boxSelDest.dfRetriever;
                            documentMode = ctClient.boxSelClient == CTNet.boxSelDest.document;
                            if (!chkBoxMode && (ctClient.vscodeLock || (!vscodeMode && !documentMode)) ) {
                                message =
                                    "Box Selection Error:\n\n" +
                                    "Calc Helper's Box Selection Mode is OFF (red 'X').\n\n" +
                                    "Box will not be selected.";
                                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, message)) {
                                    msgForm.ShowDialog(this);
                                }
                                errorOcurred = true;
                                break;
                            }
                            // The selection records the field's ref_name, page index and index in
                            // the page's field list.
                            lbs = new LeftBoxSel(fldList[i].ref_name, pageIdx, i);
                            // In checkbox mode, only text-field checkboxes with ctrlType -1 are
                            // collected. A controlled checkbox shows an error, and any other field
                            // is skipped silently. Either way lbsList stays empty, so nothing is
                            // sent.
                            if (chkBoxMode) {
                                Field fld = fldList[i];
                                if (fld is TextField && ((TextField)fld).checkbox) {
                                    if(fld.ctrlType == -1) {
                                        lbsList.Add(lbs);
                                    } else {
                                        message = $"Bad Checkbox Selection:\n\n" +
                                        $"You cannot select a controlled checkbox.\n\n{fld.ref_name} will be ignored.";
                                        using(MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, message)) {
                                            msgForm.ShowDialog(this);
                                        }
                                    }
                                }
                                break;
                            } else {    // currently vscode or document connections only here
                                // A left selection takes the place of a right-ctrl selection on
                                // the same field, so that flag is cleared on both the field and
                                // boxSel.
                                if (fldList[i].rightCtrlBoxSel) {
                                    fldList[i].rightCtrlBoxSel = false;
                                    boxSel.rightCtrlBoxSel = null;
                                }
                                lbsList.Add(lbs);
                            }
                        } else {    // !boxSelected
                            // The unselection is queued by name in boxSel.unselLeftBoxes, and
                            // ResetSelections for left selections runs after the loop.
                            boxSel.unselLeftBoxes.Add(fldList[i].ref_name);
                        }
                        // Only the first field that contains the point is handled, even when
                        // screen boxes overlap.
                        break;
                    }
                }
                if (!errorOcurred) {
                    if (boxSelected) {
                        if (lbsList.Count > 0) {
                            // ProcessLeftBoxSel always works on both panes through the
                            // pdf1/pa1/pdf2/pa2 fields, not the pdf argument. Panels are repainted
                            // and the selection is sent only when it returns true.
                            if (boxSel.ProcessLeftBoxSel(ref lbsList, ref pdf1, ref pa1, ref pdf2, ref pa2)) {
                                RefreshPanels();
                                SendOffLeftBoxSel(ref lbsList);
                            }
                        }
                    } else {
                        // Pa1OrPdf1AreNull guards the reset and receives the context text;
                        // unselection goes ahead only when it returns false.
                        if (!Pa1OrPdf1AreNull("ProcessLeftMouseClick", 
                            "Can not handle box unselection.")) {
                            boxSel.ResetSelections(boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                            RefreshPanels();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends a lasso drag. It does nothing unless the mouse actually moved while the button was
        /// down, so a plain click is left to ProcessLeftMouseClick. Every field whose screen box
        /// intersects lassoRect is gathered, and all of them must share one direction: all
        /// unselected (select them) or all selected (unselect them).
        /// </summary>
        public void ProcessLeftMouseUp(ref Pdf pdf, ref PageArray pa) {
            if (pdf.mLassoMove) {
                List<Field> fldList = null;
                List<LeftBoxSel> lbsList = new List<LeftBoxSel>();
                LeftBoxSel lbs;
                bool boxSelected = true;
                bool chkBoxMode = false;
                bool vscodeMode = false;
                bool documentMode = false;
                int foundCount = 0;
                int pageIdx = (int)pdf.curPage - 1;
                string message = "";
                // The destination mode is read once before the loop, since every box in the lasso
                // is checked against the same mode.
                chkBoxMode = ctClient.boxSelClient == CTNet.boxSelDest.chkBoxCtrl;
                vscodeMode = ctClient.boxSelClient == CTNet.boxSelDest.dfRetriever;
                documentMode = ctClient.boxSelClient == CTNet.boxSelDest.document;

                pa.GetFieldArrayRef(pageIdx, ref fldList);
                if (fldList != null) {
                    for (int i = 0; i < fldList.Count; i++) {
                        if (fldList[i].sbox.IntersectsWith(pdf.lassoRect)) {
                            if (chkBoxMode) {
                                Field fld = fldList[i];
                                // In checkbox mode, fields that are not checkboxes are skipped
                                // without a message. Controlled checkboxes are skipped with an
                                // error and are not counted.
                                if (!(fld is TextField && ((TextField)fld).checkbox)) {
                                    continue;
                                }
                                if(fld.ctrlType != -1) {
                                    message = $"Bad Checkbox Lasso:\n\n" +
                                    $"You cannot lasso a controlled checkbox.\n\n{fld.ref_name} will be ignored.";
                                    using(MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, message)) {
                                        msgForm.ShowDialog(this);
                                    }
                                    continue;
                                }
                            }
                            // The first counted field sets boxSelected. Each later field must
                            // match it, otherwise the whole lasso is aborted. Example: if the
                            // first box is unselected and the second is already selected,
                            // foundCount drops to 0 at the second box.
                            ++foundCount;
                            if (foundCount > 1) {
                                if ((boxSelected && fldList[i].leftBoxSel)
                                 || (!boxSelected && !fldList[i].leftBoxSel)) {
                                    message = $"Bad {(chkBoxMode ? "Checkbox" : "")} Lasso:\n\n" +
                                    $"All boxes must be either selected or unselected.\n\n" +
                                    $"Aborting the operation.";
                                    using(MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, message)) {
                                        msgForm.ShowDialog(this);
                                    }
                                    foundCount = 0;
                                    break;
                                }
                            } else {
                                // The mode-off check runs only once, on the first box, and only
                                // for selection outside checkbox mode; unselecting is always
                                // allowed.
                                boxSelected = !fldList[i].leftBoxSel;
                                if (boxSelected && !chkBoxMode) {
                                    if (ctClient.vscodeLock || (!vscodeMode && !documentMode)) {
                                        message =
                                        "Box Selection Error:\n\n" +
                                        "Calc Helper's Box Selection Mode is OFF (red 'X').\n\n" +
                                        "Boxes will not be selected.";
                                        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, message)) {
                                            msgForm.ShowDialog(this);
                                        }
                                        foundCount = 0;
                                        break;
                                    }
                                }
                            }
                            // Boxes gathered before an abort may already be in lbsList or
                            // unselLeftBoxes. Resetting foundCount to 0 skips processing them, and
                            // the cleanup below clears the queued unselections.
                            if (boxSelected) {
                                lbs = new LeftBoxSel(fldList[i].ref_name, pageIdx, i);
                                if(fldList[i].rightCtrlBoxSel) {
                                    fldList[i].rightCtrlBoxSel = false;
                                    boxSel.rightCtrlBoxSel = null;
                                }
                                lbsList.Add(lbs);
                            } else {
                                boxSel.unselLeftBoxes.Add(fldList[i].ref_name);
                            }
                        }
                    } // for
                    // Any failed outcome sets foundCount back to 0: ProcessLeftBoxSel returning
                    // false, an empty list, or the null guard tripping. The block below relies on
                    // that value.
                    if (foundCount > 0) {
                        if (boxSelected) {
                            if (lbsList.Count > 0) {
                                if (boxSel.ProcessLeftBoxSel(ref lbsList, ref pdf1, ref pa1, ref pdf2, ref pa2)) {
                                    RefreshPanels();
                                    SendOffLeftBoxSel(ref lbsList);
                                } else {
                                    foundCount = 0;
                                }
                            } else {
                                foundCount = 0;
                            }
                        } else {      // !boxSelected
                            if (Pa1OrPdf1AreNull("ProcessLeftMouseUp",
                                "Can not handle box unselection(s).")) {
                                foundCount = 0;
                            } else {
                                boxSel.ResetSelections(boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                                RefreshPanels();
                            }
                        }
                    }
                }
                // On abort or failure, pending unselections are dropped and the picture box is
                // refreshed to erase the lasso. The drag flags are cleared in every case so that
                // the next mouse move does not keep drawing.
                if(foundCount == 0) {
                    if(boxSel.unselLeftBoxes.Count > 0) {
                        boxSel.unselLeftBoxes.Clear();
                    }
                    pdf.pictureBox.Refresh();
                }
                pdf.mLassoMove = false;
                pdf.mLassoDown = false;
            }
        }

        /// <summary>
        /// Delivers the selected box names. They go directly to ctClient, or to the ToolBelt window
        /// through OnBoxSel when a multi-box operation or a pending tool belt step has to handle
        /// them first. The lock state boxSel.bsOpLockState and the tool belt's one-shot and wait
        /// state decide the path.
        /// </summary>
        public void SendOffLeftBoxSel(ref List<LeftBoxSel> boxSelList) {          
            bool sendDone = false;
            string response = "";
            string boxSeps = "";
            string boxFormat = "";
            

            // dfRetriever and checkbox-control clients take a plain comma-joined list; for
            // example, boxes A1 and B2 are sent as "A1,B2", and nothing else in this method runs.
            switch (ctClient.boxSelClient) {
                case CTNet.boxSelDest.dfRetriever:
                case CTNet.boxSelDest.chkBoxCtrl: {
                        foreach (LeftBoxSel lbs in boxSelList) {
                            response = response + lbs.box + ",";
                        }
                        // The trailing comma added after the last name is stripped; an empty list
                        // sends an empty string.
                        response = response.TrimEnd(',');
                        ctClient.SendBoxSelections(response);
                        sendDone = true;
                    }
                    break;
                default: {
                    break;
                    }
            }
            
            if (sendDone) {
                return;
            }
            // With several boxes and no operation lock, the tool belt is opened or brought forward
            // on its box-selection tab, and the boxes are handed over as a "MultiBoxWait" event
            // instead of being sent.
            if (boxSelList.Count > 1) {
                if (boxSel.bsOpLockState == Selections.boxSelOpLock.none) {
                    if (toolBelt == null) { 
                        ToolBeltStartUp(ToolBelt.tbTabPage.boxSel);
                        
                    } else {
                        // An existing tool belt is switched to the box-selection tab, restored if
                        // minimized and then activated, so the user sees where the boxes went.
                        if (toolBelt.tabPage != ToolBelt.tbTabPage.boxSel) {
                            toolBelt.SelectTabPage(ToolBelt.tbTabPage.boxSel);                            
                        }
                        // toolbelt - WindowState == FormWindowState.Minimized
                        if (toolBelt.WindowState == FormWindowState.Minimized) {
                            toolBelt.WindowState = FormWindowState.Normal;
                        }
                        toolBelt.Activate();
                    }

                    BoxSelArgs boxSelArgs = new BoxSelArgs();
                    boxSelArgs.cmd = "MultiBoxWait";
                    boxSelArgs.boxes = new List<string>();
                    foreach (LeftBoxSel lbs in boxSelList) {
                        boxSelArgs.boxes.Add(lbs.box);
                    }
                    OnBoxSel(boxSelArgs);

                    sendDone = true;
                    return;
                } else {
                    // With an operation lock and a tool belt one-shot pending, the boxes go to the
                    // tool belt as "MultiBoxOpLockOneShot" and are not sent to ctClient.
                    if (toolBelt != null && toolBelt.bsOneShotState != ToolBelt.boxSelOneShot.none) {
                        if (toolBelt.tabPage != ToolBelt.tbTabPage.boxSel) {
                            toolBelt.SelectTabPage(ToolBelt.tbTabPage.boxSel);
                        }
                        BoxSelArgs boxSelArgs = new BoxSelArgs();
                        boxSelArgs.cmd = "MultiBoxOpLockOneShot";
                        boxSelArgs.boxes = new List<string>();
                        foreach (LeftBoxSel lbs in boxSelList) {
                            boxSelArgs.boxes.Add(lbs.box);
                        }
                        OnBoxSel(boxSelArgs);
                        sendDone = true;
                    }
                    if (!sendDone) {
                        // Otherwise the lock state picks the operator placed between boxes, and
                        // each box is wrapped in the current format. Example: with a format of
                        // "{0}" and the add lock, boxes A, B and C are sent as "A + B + C".
                        switch (boxSel.bsOpLockState) {
                            case boxSelOpLock.add:
                                boxSeps = " + ";
                                break;
                            case boxSelOpLock.div:
                                boxSeps = " / ";
                                break;
                            case boxSelOpLock.mult:
                                boxSeps = " * ";
                                break;
                            case boxSelOpLock.sub:
                                boxSeps = " - ";
                                break;
                            default: {
                                }
                                break;
                        }
                        boxFormat = boxSel.boxSelFormats[boxSel.boxSelFormatsIndex];
                        // The separator goes after every box except the last, so the expression
                        // neither starts nor ends with an operator.
                        for (int i = 0; i < boxSelList.Count; i++) {
                            if (i < boxSelList.Count - 1) {
                                response = response + string.Format(boxFormat, boxSelList[i].box) + boxSeps;
                            } else {
                                response = response + string.Format(boxFormat, boxSelList[i].box);
                            }
                        }
                        ctClient.SendBoxSelections(response);
                        sendDone = true;
                        return;
                    }
                }
            } else {
                    // single box selection and a bs operation could be
                    // pending in toolbelt that needs to be done first
                if (toolBelt != null) {
                    // A single box is handed to the tool belt when it is waiting for operand boxes
                    // or has a one-shot pending; the wait case takes priority when choosing the
                    // command name.
                    if (boxSel.toolBeltOpWaitBoxes.Count > 0 || 
                        toolBelt.bsOneShotState != ToolBelt.boxSelOneShot.none)    {
                        if (toolBelt.tabPage != ToolBelt.tbTabPage.boxSel) {
                            toolBelt.SelectTabPage(ToolBelt.tbTabPage.boxSel);
                        }
                        BoxSelArgs boxSelArgs = new BoxSelArgs();
                        boxSelArgs.cmd = boxSel.toolBeltOpWaitBoxes.Count > 0 ?
                                        "SingleBoxWait" : "SingleBoxOneShot";
                        boxSelArgs.boxes = new List<string>();                        
                        boxSelArgs.boxes.Add(boxSelList[0].box);
                        OnBoxSel(boxSelArgs);
                        sendDone = true;
                    }
                }
                if (!sendDone) {

                    // Only the first list entry is formatted and sent here, since this branch
                    // handles a list of at most one box.
                    response = string.Format(boxSel.boxSelFormats[boxSel.boxSelFormatsIndex], boxSelList[0].box);
                    ctClient.SendBoxSelections(response);
                }
            }
        }

         /// <summary>
         /// Creates the tool belt window and shares the form's boxSel, ctClient, docFile and pa1
         /// with it. It stores the window in docFile.tb and subscribes to ToolBelt's static event.
         /// The window is shown with this form as owner, and ToolBeltClosed is hooked to its
         /// FormClosed.
         /// </summary>
         public void ToolBeltStartUp(ToolBelt.tbTabPage tabPage) {
            toolBelt = new ToolBelt(ref boxSel, ref ctClient, ref docFile, ref pa1, tabPage);
            docFile.tb = toolBelt;
            ToolBelt.ToolBeltEvent += toolBelt_ToolBeltEvent;
            toolBelt.Show(this);
            toolBelt.FormClosed += new FormClosedEventHandler(ToolBeltClosed);
        }

        /// <summary>
        /// Enables the page-navigation menu items of the pane named by pdfId ("pdf1" or "pdf2") for
        /// every box category that has at least one page. This method only ever enables items and
        /// never disables them. Any other id changes nothing.
        /// </summary>
        public void EnablePageNavMenuItems(string pdfId, ref PageArray pa) {

            if(pa == null) {
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error,
                        "null PageArray argument:\n\n" +
                        "EnablePageNavMenuItems() received a null pa argument.")) {
                        msgForm.ShowDialog(this);
                    }
                return;
            }
            switch (pdfId) {
                case "pdf1": 
                    if (pa.GetBoxedPageListCount("boxedpages") > 0) {
                        boxedPageToolStripMenuItem.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("checkbox") > 0) {
                        chkboxPageToolStripMenuItem.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("code39") > 0) {
                        code39ToolStripMenuItem.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("int2of5") > 0) {
                        int2of5ToolStripMenuItem.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("pdf417") > 0) {
                        pdf417ToolStripMenuItem.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("qrcode") > 0) {
                        qrCodesToolStripMenuItem.Enabled = true;
                    }
                    break;
                case "pdf2":
                    if (pa.GetBoxedPageListCount("boxedpages") > 0) {
                        boxedPageToolStripMenuItem2.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("checkbox") > 0) {
                        chkboxToolStripMenuItem2.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("code39") > 0) {
                        code39ToolStripMenuItem2.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("int2of5") > 0) {
                        int2of5ToolStripMenuItem2.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("pdf417") > 0) {
                        pdf417ToolStripMenuItem2.Enabled = true;
                    }
                    if (pa.GetBoxedPageListCount("qrcode") > 0) {
                        qrCodesToolStripMenuItem2.Enabled = true;
                    }
                    break;
                default: {
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the document lock. Turning it on switches box selection off when the document is
        /// the current destination, and otherwise clears any right-ctrl selection. It then closes
        /// the tool belt and turns off the refresh, tools and document box-selection controls.
        /// Turning it off restores the icon and re-enables the tools and document box-selection
        /// menus, but leaves the refresh button as it was.
        /// </summary>
        public void ProcessDocLock(bool mode) {
            if (mode) { // document lock on
                if (ctClient != null) {
                    if (ctClient.boxSelClient == CTNet.boxSelDest.document) {
                        ProcessBoxSelMode(CTNet.boxSelDest.off);
                    } else {    // off or toolbalt but not document
                        // The right-ctrl selection is reset only when one exists and the pa1/pdf1
                        // guard passes, and the panels are repainted so the unselection shows.
                        if (boxSel.rightCtrlBoxSel != null) {
                            string errMsg = $"Cannot unselect {boxSel.rightCtrlBoxSel.box}.";
                            if (!Pa1OrPdf1AreNull("ProcessDocLock", errMsg)) {
                                boxSel.ResetSelections(boxSelTypes.rightCtrlSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                                RefreshPanels();
                            }
                        }
                    }
                }
                if (toolBelt != null) {
                    toolBelt.Close();
                }
                vsCodeIconLbl.Image = Properties.Resources.VscodeYellow;
                vsCodeIconLbl.ToolTipText = "Not Connected To Vscode File";
                refreshBtn.Image = Properties.Resources.RefreshOff;
                refreshBtn.Enabled = false;
                toolsToolStripMenuItem.Enabled = false;
                docBoxSelToolStripMenuItem.Enabled = false;
            } else {    // document lock off
                vsCodeIconLbl.Image = Properties.Resources.VscodeGreen;
                vsCodeIconLbl.ToolTipText = "Connected To Vscode File";
                toolsToolStripMenuItem.Enabled = true;
                docBoxSelToolStripMenuItem.Enabled = true;
            }

        }
    }
}
