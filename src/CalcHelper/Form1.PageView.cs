/*
 * Opens a document archive and runs one or two side-by-side views of its PDF, keeping each view's
 * page navigation and zoom controls in step with where that view is. OpenFile closes any open
 * document and extracts the new one. It then builds view 1 through SetupPdf1, and only after that
 * view 2 through SetupPdf2, which copies view 1's navigation state. The shared fields are docFile
 * (the open document), pdf1/pa1 and pdf2/pa2 (each view and its page data) and splitScreen. Every
 * control-updating helper switches on the view's id, "pdf1" or "pdf2", to pick that view's buttons
 * and menu items. The page and zoom handlers change the view's state, redraw through ShowPage, and
 * then refresh the page buttons and the zoom-reset controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens and displays the .pdf and displays the textboxes in an STFXml file zipped in a .vsc file.
        /// </summary>

        public void OpenFile(string zipFile, string vscFile)
        {
            // Each argument check shows a modal error dialog and then calls Application.Exit.
            if (string.IsNullOrEmpty(zipFile) == true)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null or empty zipFile argument:" + 
                    "\n\nOpenFile() received a null or empty zipFile argument.\n\nAborting application."))
                    mf.ShowDialog(this);

                Application.Exit();
                }

            if (string.IsNullOrEmpty(vscFile) == true)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null or empty vscFile argument:" +
                    "\n\nOpenFile() received a null or empty vscFile argument.\n\nAborting application."))
                    mf.ShowDialog(this);

                Application.Exit();
                }

            // An open document is closed first. That clears docFile, both views and both page
            // arrays, so the setup below starts with pdf1, pa1, pdf2 and pa2 all null.
            if (docFile != null)
                ProcessFileClose();

            // The document object is built from both archive paths plus the code-snippet and
            // function-snippet file fields.
            docFile = new PdfDocument.DocFile(zipFile, vscFile, codeSnippetsFile, fcnSnippetsFile);

            // pdfCurDir records the folder that holds the archive.
            pdfCurDir = Path.GetDirectoryName(zipFile);

            // A false result from ExtractFiles is reported as the archive lacking the .pdf or the
            // .xml boxes file.
            if (docFile.ExtractFiles() == true)
                {
                // The && operators short-circuit left to right. View 2 is set up only if the PDF
                // buffer loads, view 1 fully succeeds and split-screen mode is already on. It is
                // passed false because pa2 is read fresh from the XML and has nothing to copy from
                // pa1.
                if (docFile.SetPdfBuffer() == true && SetupPdf1(zipFile) == true && splitScreen == true)
                    SetupPdf2(zipFile, false);
                }
            else
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.information,
                    String.Format("Calc Helper can not open {0}:\n\nCalc Helper needs BOTH the .pdf and the .xml [boxes] files." +
                    "\n\nCalc Helper will close.", Path.GetFileName(zipFile))))
                    mf.ShowDialog(this);

                Application.Exit();
                }
        }


        // Setup Pdf1 WinForm...

        public bool SetupPdf1(string fileName)
        {
            // rc turns true only if the XML boxes load, scaling succeeds with at least one page,
            // and ProcessJSFile succeeds. Any earlier failure returns false and leaves the
            // controls unchanged, though pdf1 has already been replaced by then.
            bool rc = false;

            // The id "pdf1" is the key that ProcessPageNum, ProcessPageNavMode and the zoom-reset
            // helpers switch on to reach panel 1's controls.
            pdf1 = new PdfDocument.Pdf("pdf1", ref panel1, ref pictureBox1);
            // GetXmlData fills pa1, and ScaleRects runs in its "OpenFile" mode against the shared
            // hPdf handle. The page count is tested only after both calls return true.
            if (docFile.GetXmlData(ref pa1) == true && pdf1.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa1) == true && 
                pdf1.numPages > 0)
                {
                // docBoxList is taken from pa1 before ProcessJSFile, which gets both views' page
                // arrays and view objects by ref. When reopening, ProcessFileClose has already set
                // pa2 and pdf2 to null by this point.
                docFile.docBoxList = pa1.GetDocBoxList();
                if (docFile.ProcessJSFile(false, ref pa1, ref pdf1, ref pa2, ref pdf2) == true)
                    {
                    rc = true;

                    // SetCodeNavLists runs only after ProcessJSFile succeeds.
                    docFile.SetCodeNavLists();

                    // EnablePageNavMenuItems runs for this view before the boxed-page menu item's
                    // Enabled state is read below.
                    EnablePageNavMenuItems(pdf1.id, ref pa1);

                    this.Text = Path.GetFileName(fileName) + " - Calc Helper 1.1";
                    docLabel.Text = fileName;

                    pdf1.panel.BackColor = SystemColors.Control;

                    // Boxed-page navigation is chosen whenever that menu item is enabled. It
                    // starts at index 0 of the boxed list, so the list must have at least one
                    // entry; curPage then holds a real page number taken from the list.
                    if (boxedPageToolStripMenuItem.Enabled == true)
                        {
                        pdf1.pageNav = PdfDocument.Pdf.pageNavMode.boxedpages;
                        pdf1.boxedPageList = pa1.GetBoxedPageList(pdf1.pageNav.ToString());
                        pdf1.boxedPageIndex = 0;
                        pdf1.curPage = pdf1.boxedPageList[0];
                        }
                    else
                        {
                        // Plain page mode counts pages from 1, so the view opens on the first
                        // page.
                        pdf1.pageNav = PdfDocument.Pdf.pageNavMode.page;
                        pdf1.curPage = 1;
                        }

                    // The navigation labels and tooltips are set for the chosen mode before the
                    // first draw. ProcessPageNum then enables or disables the page buttons for the
                    // starting position.
                    ProcessPageNavMode(pdf1.pageNav, pdf1.id);

                    pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, true, ref pa1);
                    ProcessPageNum(ref pdf1);

                    // The zoom controls are enabled only once a page has been shown. Zoom reset
                    // stays as it is, so after a reopen it remains disabled from ProcessFileClose.
                    zoomInBtn.Enabled = true;
                    zoomInToolStripMenuItem.Enabled = true;
                    zoomOutBtn.Enabled = true;
                    zoomOutToolStripMenuItem.Enabled = true;
                    fullWidthBtn.Enabled = true;
                    fullWidthToolStripMenuItem.Enabled = true;
                    fullPageBtn.Enabled = true;
                    fullPageToolStripMenuItem.Enabled = true;
                    pageNavigateModeBtn.Enabled = true;

                    toolsToolStripMenuItem.Enabled = true;

                    // The split buttons are enabled only in single-view mode. In split mode they
                    // are left as they are.
                    if (splitScreen == false)
                        {
                        splitHorizBtn.Enabled = true;
                        splitScreenHorizontallyToolStripMenuItem.Enabled = true;
                        splitVertBtn.Enabled = true;
                        splitScreenVerticallyToolStripMenuItem.Enabled = true;
                        }

                    // Set Data Entry library & Function library contents...
                    docFile.GetJSONCodeSnippets();
                    // Both snippet libraries load last, and only when setup has succeeded.
                    docFile.GetJSONFcnSnippets();
                    }
                }

            // The caller in OpenFile uses this result to decide whether view 2 is set up.
            return rc;
        }


        /// <summary>
        /// Setup 2nd pdf for viewing, setBoxScaCal = true synchronizes box selection & calculated statuses in pa2 fields. Leave false for 
        /// first time loading Pdf2 or for reloading after a document Open().
        /// </summary>
        public void SetupPdf2(string fileName, bool setBoxSelCal)
        {
            // View 2 copies its navigation state from view 1, so without pdf1 it shows an error
            // and returns with pdf2 unchanged.
            if (pdf1 == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "SetupPdf2(): pdf1 is null."))
                    mf.ShowDialog(this);

                return;
                }

            // View 2 reads its own copy of the XML boxes into pa2 and is scaled for panel2. Its
            // page data and zoom are kept apart from view 1's from here on.
            pdf2 = new PdfDocument.Pdf("pdf2", ref panel2, ref pictureBox2);
            if (docFile.GetXmlData(ref pa2) == true && pdf2.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa2) == true && 
                pdf2.numPages > 0)
                {
                // Page-navigation menu items are enabled from pa2 for view 2's own menu set.
                EnablePageNavMenuItems(pdf2.id, ref pa2);

                // Temporarily borrow this label...
                docLabel2.Text = fileName;

                pdf2.panel.BackColor = SystemColors.Control;

                // Use pdf1 settings for pdf2...
                pdf2.boxedPageList = pdf1.boxedPageList;
                // View 2 opens on the same mode, boxed-list position and page as view 1, so
                // ProcessPageNum below gives both views the same button states.
                pdf2.pageNav = pdf1.pageNav;
                pdf2.boxedPageIndex = pdf1.boxedPageIndex;
                pdf2.curPage = pdf1.curPage;

                // Only when requested, the selection and calculated flags of each field are copied
                // from pa1 to pa2 at the same index. Pages whose field list is null in pa1 are
                // skipped. For non-null pages, pa2Fields is indexed with pa1Fields' count, so pa2
                // must have at least as many fields there.
                if (setBoxSelCal == true && pa1 != null && pa2 != null)
                    {
                    List<FenteRix.Field> pa1Fields = null, pa2Fields = null;
                    // The loop runs over pa1.Length() entries, with i passed as the 0-based entry
                    // index to both page arrays.
                    int pa1Len = pa1.Length(), i, j;

                    for (i = 0; i < pa1Len; i++)
                        {
                        pa1.GetFieldArrayRef(i, ref pa1Fields);

                        if (pa1Fields != null)
                            {
                            pa2.GetFieldArrayRef(i, ref pa2Fields);

                            for (j = 0; j < pa1Fields.Count; j++)
                                {
                                pa2Fields[j].leftBoxSel = pa1Fields[j].leftBoxSel;
                                pa2Fields[j].isCalculated = pa1Fields[j].isCalculated;
                                pa2Fields[j].rightCalcBoxSel = pa1Fields[j].rightCalcBoxSel;
                                pa2Fields[j].rightCtrlBoxSel = pa1Fields[j].rightCtrlBoxSel;
                                pa2Fields[j].ctrlType = pa1Fields[j].ctrlType;
                                }
                            }
                        }
                    }

                // The order matches SetupPdf1: navigation texts, then the draw, then the page
                // buttons.
                ProcessPageNavMode(pdf2.pageNav, pdf2.id);

                // ShowPage draws from pa2, so the selection and calculated flags must be copied
                // above before this call for them to show.
                pdf2.ShowPage(ref docFile.hPdf, (int)pdf2.curPage, true, ref pa2);
                ProcessPageNum(ref pdf2);

                // Only view 2's zoom controls are enabled here. Split and tools controls stay
                // under SetupPdf1 and ProcessFileClose.
                zoomInBtn2.Enabled = true;
                zoomInToolStripMenuItem2.Enabled = true;
                zoomOutBtn2.Enabled = true;
                zoomOutToolStripMenuItem2.Enabled = true;
                fullWidthBtn2.Enabled = true;
                fullWidthToolStripMenuItem2.Enabled = true;
                fullPageBtn2.Enabled = true;
                fullPageToolStripMenuItem2.Enabled = true;
                pageNavigateModeBtn2.Enabled = true;
                }
        }


        /// <summary>
        /// Setup Page Nav labels according to pdf.viewState, pdf.pageNav & pdf.curPage...
        /// </summary>
        public void ProcessPageNum(ref PdfDocument.Pdf pdf)
        {
            // These three values reduce both navigation schemes to one range check: the current
            // position against the first and last valid positions.
            int curPageIx, lastPageIx, firstPageIx;

            // With a null view it shows an error and changes no controls.
            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessPageNum() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            // Page mode counts pages from 1. For example, with numPages 10 and curPage 10, cur
            // equals last, so next/last are disabled. With curPage 1, previous/first are disabled.
            if (pdf.pageNav == PdfDocument.Pdf.pageNavMode.page)
                {
                curPageIx = (int)pdf.curPage;
                lastPageIx = (int)pdf.numPages;
                firstPageIx = 1;
                }
            else
                {
                // Every other mode (boxed, checkbox or barcode pages) uses a 0-based index into
                // boxedPageList. For example, with list {3,7,12} and index 1, cur 1 lies between
                // first 0 and last 2, so all four move controls are enabled. With an empty list,
                // last is -1 and both pairs are disabled.
                curPageIx = pdf.boxedPageIndex;
                lastPageIx = pdf.boxedPageList.Count - 1;
                firstPageIx = 0;
                }

            // The view id picks the control set, and an unknown id changes nothing.
            switch (pdf.id)
                {
                case "pdf1":
                    if (curPageIx < lastPageIx)
                        {
                        // Enabling depends on lastPageBtn's state alone, so the next and last
                        // buttons and their menu items must always be toggled together. Changing
                        // one by itself elsewhere would stop this branch from enabling the others.
                        if (lastPageBtn.Enabled == false)
                            {
                            nextPageBtn.Enabled = true;
                            nextPageToolStripMenuItem.Enabled = true;
                            lastPageBtn.Enabled = true;
                            lastPageToolStripMenuItem.Enabled = true;
                            }
                        }
                    else
                        {
                        nextPageBtn.Enabled = false;
                        nextPageToolStripMenuItem.Enabled = false;
                        lastPageBtn.Enabled = false;
                        lastPageToolStripMenuItem.Enabled = false;
                        }

                    // First/previous follow the same pattern, keyed on firstPageBtn's state.
                    if (curPageIx > firstPageIx)
                        {
                        if (firstPageBtn.Enabled == false)
                            {
                            prevPageBtn.Enabled = true;
                            previousPageToolStripMenuItem.Enabled = true;
                            firstPageBtn.Enabled = true;
                            firstPageToolStripMenuItem.Enabled = true;
                            }
                        }
                    else
                        {
                        prevPageBtn.Enabled = false;
                        previousPageToolStripMenuItem.Enabled = false;
                        firstPageBtn.Enabled = false;
                        firstPageToolStripMenuItem.Enabled = false;
                        }

                    // Go-to-page depends on the total page count, not on the boxed list.
                    if (pdf.numPages > 1)
                        goToPageToolStripMenuItem.Enabled = true;
                    else
                        goToPageToolStripMenuItem.Enabled = false;

                    // The label shows the real page number even in the list-based modes, never the
                    // list index.
                    pageLabel.Text = String.Format("Page {0} of {1}", pdf.curPage, pdf.numPages);
                    break;

                // This mirrors the pdf1 branch for view 2's controls.
                case "pdf2":
                    if (curPageIx < lastPageIx)
                        {
                        if (lastPageBtn2.Enabled == false)
                            {
                            nextPageBtn2.Enabled = true;
                            nextPageToolStripMenuItem2.Enabled = true;
                            lastPageBtn2.Enabled = true;
                            lastPageToolStripMenuItem2.Enabled = true;
                            }
                        }
                    else
                        {
                        nextPageBtn2.Enabled = false;
                        nextPageToolStripMenuItem2.Enabled = false;
                        lastPageBtn2.Enabled = false;
                        lastPageToolStripMenuItem2.Enabled = false;
                        }

                    if (curPageIx > firstPageIx)
                        {
                        if (firstPageBtn2.Enabled == false)
                            {
                            prevPageBtn2.Enabled = true;
                            previousPageToolStripMenuItem2.Enabled = true;
                            firstPageBtn2.Enabled = true;
                            firstPageToolStripMenuItem2.Enabled = true;
                            }
                        }
                    else
                        {
                        prevPageBtn2.Enabled = false;
                        previousPageToolStripMenuItem2.Enabled = false;
                        firstPageBtn2.Enabled = false;
                        firstPageToolStripMenuItem2.Enabled = false;
                        }

                    if (pdf.numPages > 1)
                        goToPageToolStripMenuItem2.Enabled = true;
                    else
                        goToPageToolStripMenuItem2.Enabled = false;

                    pageLabel2.Text = String.Format("Page {0} of {1}", pdf.curPage, pdf.numPages);
                    break;

                default: break;
                }
        }


        /// <summary>
        /// Setup Pdf Nav button & menu tooltip contents & navigation button display texts.
        /// </summary>
        public void ProcessPageNavMode(PdfDocument.Pdf.pageNavMode pageMode, string pdfId)
        {
            // Every string starts empty. A mode that no case matches leaves them empty, and they
            // are still written to the controls below.
            string navState = "", 
                navText = "", 
                firstPageText = "", 
                prevPageText = "", 
                nextPageText = "", 
                lastPageText = "";

            // Each mode yields a tooltip for the mode button, a short caption for it, and the four
            // first/previous/next/last texts.
            switch (pageMode)
                {
                case PdfDocument.Pdf.pageNavMode.page:
                    navState = "Navigate: To Any Page";
                    navText = "Page";
                    firstPageText = "First Page";
                    prevPageText = "Previous Page";
                    nextPageText = "Next Page";
                    lastPageText = "Last Page";
                    break;

                case PdfDocument.Pdf.pageNavMode.boxedpages:
                    navState = "Navigate: To Just Pages With Boxes";
                    navText = "Boxed";
                    firstPageText = "First Boxed Page";
                    prevPageText = "Previous Boxed Page";
                    nextPageText = "Next Boxed Page";
                    lastPageText = "Last Boxed Page";
                    break;

                case PdfDocument.Pdf.pageNavMode.checkbox:
                    navState = "Navigate: To Just Pages With Checkboxes";
                    navText = "Checkbox";
                    firstPageText = "First Checkbox Page";
                    prevPageText = "Previous Checkbox Page";
                    nextPageText = "Next Checkbox Page";
                    lastPageText = "Last Checkbox Page";
                    break;

                case PdfDocument.Pdf.pageNavMode.code39:
                    navState = "Navigate: To Just Pages With Code39 Barcodes";
                    navText = "Code39";
                    firstPageText = "First Code39 Page";
                    prevPageText = "Previous Code39 Page";
                    nextPageText = "Next Code39 Page";
                    lastPageText = "Last Code39 Page";
                    break;

                case PdfDocument.Pdf.pageNavMode.int2of5:
                    navState = "Navigate: To Just Pages With Int2of5 Barcodes";
                    navText = "Int2of5";
                    firstPageText = "First Int2of5 Page";
                    prevPageText = "Previous Int2of5 Page";
                    nextPageText = "Next Int2of5 Page";
                    lastPageText = "Last Int2of5 Page";
                    break;

                case PdfDocument.Pdf.pageNavMode.pdf417:
                    navState = "Navigate: To Just Pages With Pdf417 Barcodes";
                    navText = "Pdf417";
                    firstPageText = "First Pdf417 Page";
                    prevPageText = "Previous Pdf417 Page";
                    nextPageText = "Next Pdf417 Page";
                    lastPageText = "Last Pdf417 Page";
                    break;

                case PdfDocument.Pdf.pageNavMode.qrcode:
                    navState = "Navigate: To Just Pages With QR Codes";
                    navText = "QR Code";
                    firstPageText = "First QR Code Page";
                    prevPageText = "Previous QR Code Page";
                    nextPageText = "Next QR Code Page";
                    lastPageText = "Last QR Code Page";
                    break;
                }

            // Only texts and tooltips change here, and enabled states are left to ProcessPageNum.
            // An unknown pdfId does nothing.
            switch (pdfId)
                {
                case "pdf1":
                    // Toolstrip button text references.
                    pageNavigateModeBtn.ToolTipText = navState;
                    pageNavigateModeBtn.Text = navText;
                    firstPageBtn.ToolTipText = firstPageText;
                    firstPageToolStripMenuItem.Text = firstPageText;
                    prevPageBtn.ToolTipText = prevPageText;
                    previousPageToolStripMenuItem.Text = prevPageText;
                    nextPageBtn.ToolTipText = nextPageText;
                    nextPageToolStripMenuItem.Text = nextPageText;
                    lastPageBtn.ToolTipText = lastPageText;
                    lastPageToolStripMenuItem.Text = lastPageText;
                    break;

                case "pdf2":
                    // Toolstrip button text references.
                    pageNavigateModeBtn2.ToolTipText = navState;
                    pageNavigateModeBtn2.Text = navText;
                    firstPageBtn2.ToolTipText = firstPageText;
                    firstPageToolStripMenuItem2.Text = firstPageText;
                    prevPageBtn2.ToolTipText = prevPageText;
                    previousPageToolStripMenuItem2.Text = prevPageText;
                    nextPageBtn2.ToolTipText = nextPageText;
                    nextPageToolStripMenuItem2.Text = nextPageText;
                    lastPageBtn2.ToolTipText = lastPageText;
                    lastPageToolStripMenuItem2.Text = lastPageText;
                    break;

                default: break;
                }
        }


        /// <summary>
        /// Perform Close() operation.
        /// </summary>
        public void ProcessFileClose()
        {
            // Dump current doc temp files...
            docFile.CleanupFiles();
            // docFile must be non-null on entry, which OpenFile checks before calling. From here
            // it stays null until OpenFile builds a new one.
            docFile = null;

            // Close any open child toolBelt...
            if (toolBelt != null)
                toolBelt.Close();

            // The tools menu is disabled whether or not any view exists.
            toolsToolStripMenuItem.Enabled = false;

            // Each view is reset only if it exists. Its bitmaps are cleared, its panel goes to
            // ControlDark, and zoom reset is disabled through the same helper the zoom handlers
            // use.
            if (pdf1 != null)
                {
                pdf1.ClearBmaps();

                pdf1.panel.BackColor = SystemColors.ControlDark;
                DisableZoomResetBtns(ref pdf1);

                // The single-screen and split controls are disabled only in single-view mode. In
                // split mode they are left untouched.
                if (splitScreen == false)
                    {
                    singleScrnBtn.Enabled = false;
                    singleScreenToolStripMenuItem.Enabled = false;
                    splitHorizBtn.Enabled = false;
                    splitScreenHorizontallyToolStripMenuItem.Enabled = false;
                    splitVertBtn.Enabled = false;
                    splitScreenVerticallyToolStripMenuItem.Enabled = false;
                    }

                firstPageBtn.Enabled = false;
                firstPageToolStripMenuItem.Enabled = false;
                prevPageBtn.Enabled = false;
                previousPageToolStripMenuItem.Enabled = false;
                nextPageBtn.Enabled = false;
                nextPageToolStripMenuItem.Enabled = false;
                lastPageBtn.Enabled = false;
                lastPageToolStripMenuItem.Enabled = false;
                goToPageToolStripMenuItem.Enabled = false;
                pageNavigateModeBtn.Enabled = false;

                zoomInBtn.Enabled = false;
                zoomInToolStripMenuItem.Enabled = false;
                zoomOutBtn.Enabled = false;
                zoomOutToolStripMenuItem.Enabled = false;
                fullWidthBtn.Enabled = false;
                fullWidthToolStripMenuItem.Enabled = false;
                fullPageBtn.Enabled = false;
                fullPageToolStripMenuItem.Enabled = false;

                // The title and view 1's labels go back to their empty-document state.
                this.Text = "Calc Helper 1.0";

                docLabel.Text = "";
                pageLabel.Text = "";
                // Setting pdf1 and pa1 to null lets SetupPdf1 rebuild them and stops later
                // handlers from reaching stale page data.
                pdf1 = null;
                pa1 = null;
                }

            // View 2 is reset the same way, without touching the split controls.
            if (pdf2 != null)
                {
                pdf2.ClearBmaps();

                pdf2.panel.BackColor = SystemColors.ControlDark;
                DisableZoomResetBtns(ref pdf2);

                firstPageBtn2.Enabled = false;
                firstPageToolStripMenuItem2.Enabled = false;
                prevPageBtn2.Enabled = false;
                previousPageToolStripMenuItem2.Enabled = false;
                nextPageBtn2.Enabled = false;
                nextPageToolStripMenuItem2.Enabled = false;
                lastPageBtn2.Enabled = false;
                lastPageToolStripMenuItem2.Enabled = false;
                goToPageToolStripMenuItem2.Enabled = false;
                pageNavigateModeBtn2.Enabled = false;

                zoomInBtn2.Enabled = false;
                zoomInToolStripMenuItem2.Enabled = false;
                zoomOutBtn2.Enabled = false;
                zoomOutToolStripMenuItem2.Enabled = false;
                fullWidthBtn2.Enabled = false;
                fullWidthToolStripMenuItem2.Enabled = false;
                fullPageBtn2.Enabled = false;
                fullPageToolStripMenuItem2.Enabled = false;

                docLabel2.Text = "";
                pageLabel2.Text = "";
                pdf2 = null;
                pa2 = null;
                }
        }



        /// <summary>
        /// Enable ZoomReset buttons in menus & toolstrips.
        /// </summary>
        public void EnableZoomResetBtns(ref PdfDocument.Pdf pdf)
        {
            // With a null view it shows an error and changes nothing.
            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nEnableZoomResetBtns() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            switch (pdf.id)
                {
                case "pdf1":
                    // The image swap and enabling happen only when going from disabled to enabled,
                    // so repeated calls do nothing.
                    if (zoomResetBtn.Enabled == false)
                        {
                        zoomResetBtn.Image = Properties.Resources.ZoomResetOn;
                        zoomResetBtn.Enabled = true;
                        zoomResetToolStripMenuItem.Enabled = true;
                        }
                    break;

                case "pdf2":
                    if (zoomResetBtn2.Enabled == false)
                        {
                        zoomResetBtn2.Image = Properties.Resources.ZoomResetOn;
                        zoomResetBtn2.Enabled = true;
                        zoomResetToolStripMenuItem2.Enabled = true;
                        }
                    break;

                default: break;
                }
        }


        /// <summary>
        /// Disable ZoomReset buttons in menus & toolstrips.
        /// </summary>
        public void DisableZoomResetBtns(ref PdfDocument.Pdf pdf)
        {
            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nDisableZoomResetBtns() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            switch (pdf.id)
                {
                case "pdf1":
                    // Likewise, the off image is set only when going from enabled to disabled.
                    if (zoomResetBtn.Enabled == true)
                        {
                        zoomResetBtn.Image = Properties.Resources.ZoomResetOff;
                        zoomResetBtn.Enabled = false;
                        zoomResetToolStripMenuItem.Enabled = false;
                        }
                    break;

                case "pdf2":
                    if (zoomResetBtn2.Enabled == true)
                        {
                        zoomResetBtn2.Image = Properties.Resources.ZoomResetOff;
                        zoomResetBtn2.Enabled = false;
                        zoomResetToolStripMenuItem2.Enabled = false;
                        }
                    break;

                default: break;
                }
        }


        /// <summary>
        /// Process ZoomIn command from menu & toolbar...
        /// </summary>
        public void ProcessZoomIn(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            // Zooms the view in one step and then redraws, keeping the visible area roughly in
            // place by scaling the scroll offsets. Both view and page array must be non-null.
            FenteRix.PgZoomData pgZD;

            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessZoomIn() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessZoomIn() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            pgZD = null;

            if (pdf.initZoomReset == true) // set when ZoomResetBtn was pressed.
                {
                // Override with custom zoom settings for this page
                pdf.SetZoomResets(ref pdf, ref pa);
                }

            // The ScaleRects result is ignored. The curPageZoomDelta flag alone decides whether
            // anything is redrawn, and it is cleared at once so the next call reacts only to its
            // own change.
            pdf.ScaleRects(ref docFile.hPdf, "ZoomIn", ref pa);
            if (pdf.curPageZoomDelta == true)
                {
                pdf.curPageZoomDelta = false;

                // The current scroll values are scaled before the redraw. For example, with Value
                // 400 and a zoomInVal of 1.25, the stored position becomes 500.
                pdf.vScrollPos = (int)(pdf.panel.VerticalScroll.Value * pdf.zoomInVal);
                pdf.hScrollPos = (int)(pdf.panel.HorizontalScroll.Value * pdf.zoomInVal);
                pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

                // Zoom data is indexed from 0, so page 3 reads entry 2. A null result shows an
                // error after the page is already redrawn.
                pa.GetPgZoomDataRef((int)(pdf.curPage - 1), ref pgZD);
                if (pgZD == null)
                    {
                    using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, String.Format("ProcessZoomIn():" +
                        "\n\npa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData.", (pdf.curPage - 1))))
                        mf.ShowDialog(this);

                    return;
                    }

                // A zoom count of 0 on this page disables reset, and any other count enables it.
                if (pgZD.zoomCnt == 0)
                    {
                    DisableZoomResetBtns(ref pdf);
                    }
                else
                    {
                    EnableZoomResetBtns(ref pdf);
                    }

                // The positions are applied after ShowPage, so they act on the redrawn page.
                // ScrollProperties.Value throws ArgumentOutOfRangeException outside
                // Minimum..Maximum, so the scaled positions must fit the panel's new range.
                pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                }
        }


        /// <summary>
        /// Process ZoomOut command from menu & toolbar...
        /// </summary>
        public void ProcessZoomOut(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            // Zooms the view out one step. Unlike ProcessZoomIn, it scales the scroll offsets only
            // after the redraw, and only on axes that can still scroll.
            FenteRix.PgZoomData pgZD;

            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessZoomOut() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessZoomOut() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            pgZD = null;

            if (pdf.initZoomReset == true) // set when ZoomResetBtn was pressed.
                {
                // Override with custom zoom settings for this page
                pdf.SetZoomResets(ref pdf, ref pa);
                }

            // As in ProcessZoomIn, the ScaleRects result is unused and curPageZoomDelta gates the
            // rest.
            pdf.ScaleRects(ref docFile.hPdf, "ZoomOut", ref pa);

            if (pdf.curPageZoomDelta == true)
                {
                pdf.curPageZoomDelta = false;

                // The raw positions are captured before the redraw and scaled after it.
                pdf.vScrollPos = pdf.panel.VerticalScroll.Value;
                pdf.hScrollPos = pdf.panel.HorizontalScroll.Value;

                pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

                pa.GetPgZoomDataRef((int)(pdf.curPage - 1), ref pgZD);
                if (pgZD == null)
                    {
                    using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, String.Format("ProcessZoomOut():" +
                        "\n\npa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData.", (pdf.curPage - 1))))
                        mf.ShowDialog(this);

                    return;
                    }

                if (pgZD.zoomCnt == 0)
                    {
                    DisableZoomResetBtns(ref pdf);
                    }
                else
                    {
                    EnableZoomResetBtns(ref pdf);
                    }

                // An axis is rescaled only when the bitmap is more than the panel size less 2
                // pixels. For example, a 900-pixel bitmap in an 800-pixel panel passes (900 >
                // 798), and with a zoomOutVal of 0.8, hScrollPos 300 becomes 240. On an axis that
                // fails, the stored value stays unscaled and the panel is not written.
                if (pdf.bMap.Width > pdf.panel.Width - 2)
                {
                    pdf.hScrollPos = (int)(pdf.hScrollPos * pdf.zoomOutVal);
                    pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;

                    pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                }

                if (pdf.bMap.Height > pdf.panel.Height - 2)
                {
                    pdf.vScrollPos = (int)(pdf.vScrollPos * pdf.zoomOutVal);
                    pdf.panel.VerticalScroll.Value = pdf.vScrollPos;

                    pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                }
            }
        }


        /// <summary>
        /// Process ZoomReset command from menu & toolbar...
        /// </summary>
        ///
        public void ProcessZoomReset(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            // Undoes the current page's accumulated zoom in one step, scaling the scroll offsets
            // by the inverse of the zoom count.
            FenteRix.PgZoomData pgZD;
            int pgZoomCnt;

            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessZoomReset() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessZoomReset() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            pgZD = null;

            // The page's zoom data is fetched first. A null result aborts with a dialog before
            // anything is rescaled or redrawn.
            pa.GetPgZoomDataRef((int)(pdf.curPage - 1), ref pgZD);
            if (pgZD == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, String.Format("ProcessZoomReset():" +
                    "\n\npa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData.\n\nAborting Zoom Reset operation.", 
                    (pdf.curPage - 1))))
                    mf.ShowDialog(this);

                return;
                }

            // The count is read before ScaleRects, so any change that call makes to the page data
            // cannot affect the scroll scaling below.
            pgZoomCnt = pgZD.zoomCnt;

            pdf.ScaleRects(ref docFile.hPdf, "ZoomReset", ref pa);

            // The positions are captured before the redraw and scaled after it, as in
            // ProcessZoomOut.
            pdf.vScrollPos = pdf.panel.VerticalScroll.Value;
            pdf.hScrollPos = pdf.panel.HorizontalScroll.Value;

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            if (pdf.bMap.Width > pdf.panel.Width - 2)
                {
                // A negative count multiplies by zoomInVal raised to its magnitude, and a positive
                // count by zoomOutVal raised to the count. For example, with count 2 and a
                // zoomOutVal of 0.8, 500 becomes 320. A count of 0 gives Pow = 1, which leaves the
                // position unchanged.
                if (pgZoomCnt < 0)
                    pdf.hScrollPos = (int)(pdf.hScrollPos * Math.Pow(pdf.zoomInVal, Math.Abs(pgZoomCnt)));
                else
                    pdf.hScrollPos = (int)(pdf.hScrollPos * Math.Pow(pdf.zoomOutVal, pgZoomCnt));

                pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                }

            if (pdf.bMap.Height > pdf.panel.Height - 2)
                {
                if (pgZoomCnt < 0)
                    pdf.vScrollPos = (int)(pdf.vScrollPos * Math.Pow(pdf.zoomInVal, Math.Abs(pgZoomCnt)));
                else
                    pdf.vScrollPos = (int)(pdf.vScrollPos * Math.Pow(pdf.zoomOutVal, pgZoomCnt));

                pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                }

            // The reset controls are disabled at the end in every case, even when neither axis was
            // rescaled.
            DisableZoomResetBtns(ref pdf);
        }


        /// <summary>
        /// Process Zoom buttons on menu activate.
        /// </summary>
        public void ProcessZoomResetBtns(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            // Sets the zoom-reset controls to match the current page. It is used after page
            // changes and when menus open.
            FenteRix.PgZoomData pgZD;

            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessZoomResetBtns() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessZoomResetBtns() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            pgZD = null;

            // A null zoom entry returns quietly with the controls unchanged, unlike the zoom
            // handlers, which show a dialog.
            pa.GetPgZoomDataRef((int)(pdf.curPage - 1), ref pgZD);
            if (pgZD == null)
                {
                return;
                }

            // Reset stays disabled while the page has a zero count or while a reset is pending
            // through initZoomReset. Otherwise it is enabled.
            if (pgZD.zoomCnt == 0 || pdf.initZoomReset == true)
                {
                DisableZoomResetBtns(ref pdf);
                }
            else
                {
                EnableZoomResetBtns(ref pdf);
                }
        }


        /// <summary>
        /// Process first page command.
        /// </summary>
        public void ProcessFirstPageNav(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessFirstPageNav() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessFirstPageNav() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            // Page mode jumps to page 1. Every list-based mode jumps to index 0 and takes its page
            // from the list, which must be non-empty.
            if (pdf.pageNav == PdfDocument.Pdf.pageNavMode.page)
                pdf.curPage = 1;
            else
                {
                pdf.boxedPageIndex = 0;
                pdf.curPage = pdf.boxedPageList[0];
                }

            // The order is: draw the new page, let ProcessPageNum set the buttons from the new
            // position, then set zoom reset from the new page's own zoom data.
            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
            ProcessPageNum(ref pdf);
            ProcessZoomResetBtns(ref pdf, ref pa);
        }


        /// <summary>
        /// Process prev page command.
        /// </summary>
        public void ProcessPrevPageNav(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessPrevPageNav() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessPrevPageNav() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            // There is no bounds check here. Callers must only invoke this when the current
            // position is past the first, which is the only state in which ProcessPageNum leaves
            // the previous controls enabled.
            if (pdf.pageNav == PdfDocument.Pdf.pageNavMode.page)
                pdf.curPage--;
            else
                {
                // In list-based modes the index moves and the page comes from the list, so pages
                // not in the list are skipped. For example, with list {2,5,9}, index 2 moves to 1
                // and page 5 is shown.
                pdf.boxedPageIndex--;
                pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
                }

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
            ProcessPageNum(ref pdf);
            ProcessZoomResetBtns(ref pdf, ref pa);
        }


        /// <summary>
        /// Process next page command.
        /// </summary>
        public void ProcessNextPageNav(ref PdfDocument.Pdf pdf, ref FenteRix.PageArray pa)
        {
            if (pdf == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null ProcessPdf argument:" +
                    "\n\nProcessNextPageNav() received a null pdf argument."))
                    mf.ShowDialog(this);

                return;
                }

            if (pa == null)
                {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "null PageArray argument:" +
                    "\n\nProcessNextPageNav() received a null pa argument."))
                    mf.ShowDialog(this);

                return;
                }

            // This mirrors the previous-page handler. It must only run while the position is
            // before the last, when ProcessPageNum keeps next enabled. For example, with list
            // {2,5,9}, index 0 moves to 1 and page 5 is shown.
            if (pdf.pageNav == PdfDocument.Pdf.pageNavMode.page)
                pdf.curPage++;
            else
                {
                pdf.boxedPageIndex++;
                pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
                }

            // The same order applies: redraw, then page buttons, then zoom reset for the new page.
            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
            ProcessPageNum(ref pdf);
            ProcessZoomResetBtns(ref pdf, ref pa);
        }
    }
}
