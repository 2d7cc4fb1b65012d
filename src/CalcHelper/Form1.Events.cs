using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Ionic.Zip;
using PdfDocument;
using FenteRix;
using Selections;
using CTNet;
using static CalcHelper.Properties.Settings;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        private void singleScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessSingleScrnCLick();   // Process the single screen button click.
        }
        private void splitScreenHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessSplitHorScrnCLick(); // Process the split horizontal button click.
        }
        private void splitScreenVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessSplitVerScrnCLick(); // Process the split vertically button click.
        }
        // picturebox2_MouseDown() (top panel) 2020.06.28
        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            string msg = "";

            if (pdf2 == null)
            {
                return;
            }

            if (ctClient == null)
            {
                msg = "pictureBox2_MouseDown():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mF.ShowDialog(this);
                }
                return; // Do not try operations that require ctClient.
            }
           
            // In Box Number Magnification mode a left press starts no selection; that mode only
            // uses clicks, handled in pictureBox2_MouseClick.
            if (e.Button == MouseButtons.Left && ctClient.boxSelClient != boxSelDest.boxNumMag)
            {
                ProcessLeftMouseDown(ref pdf2, e.Location);   // mouse down
            }

        }
        // picturebox2_MouseMove() (top panel) 2020.06.28
        private void pictureBox2_MouseMove(object sender, MouseEventArgs e)
        {
            string msg = "";

            if (pdf2 == null)
            {
                return;
            }

            if (ctClient == null)
            {
                msg = "pictureBox2_MouseMove():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mF.ShowDialog(this);
                }
                return; // Do not try operations that require ctClient.
            }

            // A drag only feeds the lasso when the left button is held and the mode is not Box
            // Number Magnification.
            if (e.Button == MouseButtons.Left && ctClient.boxSelClient != boxSelDest.boxNumMag)
            {
                ProcessLeftMouseMove(ref pdf2, e.Location);   // mouse move
            }
        }
        // picturebox2_MouseClick() (top panel) 2020.06.28
        private void pictureBox2_MouseClick(object sender, MouseEventArgs e)
        {
            string msg = "";

            if (pdf2 == null || pa2 == null)
            {
                return;
            }

            if (ctClient == null)
            {
                msg = "pictureBox2_MouseClick():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse clicks can not be processed.";
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mF.ShowDialog(this);
                }
                return; // Do not try operations that require ctClient.
            }

            if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient == boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseBoxNumMagClick(ref pdf2, ref pa2, e.Location);
                }
                else
                {
                    // A click that ends a lasso move is not also treated as a single box click.
                    if (pdf2.mLassoMove == false)
                    {
                        ProcessLeftMouseClick(ref pdf2, ref pa2, e.Location);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Magnification mode is checked first, so its message shows even when the code
                // editor lock is also set.
                if (ctClient.boxSelClient == boxSelDest.boxNumMag)
                {
                    msg = "Right Mouse Clicks Are Disabled:\n\nThe box selection mode 'Box Number Magnification' locks out right mouse clicks.\n\nRight mouse click will be ignored.";
                }
                else if (ctClient.vscodeLock == true)
                {
                    msg = ("Right Mouse Clicks Are Disabled:\n\nThe Visual Studio Code file that Calc Helper launched from:\n\n" + ctClient.vscFile + "\n\nIs no longer the active Visual Studio Code file.");
                }

                // An empty message means nothing blocks the right click, so the context action
                // runs.
                if (msg.Length > 0)
                {
                    using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mF.ShowDialog(this);
                    }
                }
                else
                {
                    ProcessRightMouseClick(ref pdf2, ref pa2, e.Location);
                }
            }
        }
        // picturebox2_MouseUp() (top panel) 2020.06.28
        private void pictureBox2_MouseUp(object sender, MouseEventArgs e)
        {
            string msg = "";

            if (pdf2 == null || pa2 == null)
            {
                return;
            }

            if (ctClient == null)
            {
                msg = "pictureBox2_MouseUp():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mF.ShowDialog(this);
                }
                return; // Do not try operations that require ctClient.
            }

            // The lasso finishes on left release only outside magnification mode, matching the
            // checks on press and move.
            if (e.Button == MouseButtons.Left && ctClient.boxSelClient != boxSelDest.boxNumMag)
            {
                ProcessLeftMouseUp(ref pdf2, ref pa2);
            }
        }
        // ToolBeltClosed()
        private void ToolBeltClosed(object sender, FormClosedEventArgs e)
        {
            // Detach every handler that points at the closing tool belt before it is disposed, so
            // no later BoxSel, unselect or tool belt event reaches a disposed form.
            BoxSel -= toolBelt.Form1_CalcToolBoxSel;
            BoxSelections.BoxUnSelEvent -= toolBelt.BoxSelections_UnSel;
            ToolBelt.ToolBeltEvent -= toolBelt_ToolBeltEvent;
            toolBelt.Dispose();
            // Clearing the field is what lets the menu handlers reopen the tool belt, since they
            // only call ToolBeltStartUp when toolBelt is null.
            toolBelt = null;
            if (docFile != null)
            {
                docFile.tb = null; // Clear unmanaged toolBelt object from dead docFile.
            }
            // We need to do reset selections for 'To ToolBelt' type selections.
            if (boxSel.toolBeltOpWaitBoxes.Count > 0 && !Pa1OrPdf1AreNull("ToolBeltClosed", "Selection resets will not be possible."))
            {
                // Only the left 'To ToolBelt' waiting selections are reset, and only when some
                // exist and both pa1 and pdf1 are present; other selection types stay as they are.
                boxSel.ResetSelections(boxSelTypes.leftToolBeltOpWaits, ref pa1, ref pdf1, ref pa2, ref pdf2);
                RefreshPanels();
            }
        }
        // Form1_Load()
        private void Form1_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.Maximized)
            {
                // Location is set before the window state and Size after it, so a maximized or
                // minimized window opens on its saved screen and keeps its saved normal size when
                // restored.
                Location = Properties.Settings.Default.Location;
                WindowState = FormWindowState.Maximized;
                Size = Properties.Settings.Default.Size;
            }
            else if (Properties.Settings.Default.Minimized)
            {
                Location = Properties.Settings.Default.Location; // Otherwise Maximized button goes wrong screen.
                WindowState = FormWindowState.Minimized;
                Size = Properties.Settings.Default.Size; // Otherwise normal sized screen snaps to nearly full size.
            }
            else
            {
                Location = Properties.Settings.Default.Location;
                Size = Properties.Settings.Default.Size;
            }

            // The client is created and started only after the window is placed; its events,
            // including connected, drive file opening, so nothing is opened before this point.
            ctClient = new CTClient(vscFileInfo); // vscFileInfo is set from Program.cs based on vscode and calcTool commands.
            ctClient.CtClientEvent += ctClient_CtClientEvent;
            ctClient.StartClient();
        }
        public static event EventHandler<BoxSelArgs> BoxSel;
        protected virtual void OnBoxSel(BoxSelArgs e)
        {
            // BoxSel is static, so subscribers such as the tool belt stay attached until they
            // remove themselves, as ToolBeltClosed does.
            BoxSel?.Invoke(this, e);
        }
        // 'ctClient_CtClientEvent() (top panel) 2020-06-16
        private void ctClient_CtClientEvent(object sender, CtClientArgs e)
        {
            string msg = "";

            if (e == null)
            {
                return; // Cannot process a null object.
            }
            // CTClient raises its events on its socket thread; they are handled on the UI thread.
            if (InvokeRequired)
            {
                Invoke((Action)(() => ctClient_CtClientEvent(sender, e)));
                return;
            }

            switch (e.eventType)
            {
                case ctEvent.cbcBoxSelReq: // Checkbox Control request for box sel mode.

                    // Checkbox Control and Docfile Retriever never hold box selection mode at
                    // once, so the retriever is switched off before Checkbox Control is switched
                    // on.
                    if (ctClient.boxSelClient == boxSelDest.dfRetriever)
                    {
                        ProcessDFRetMode(false, true, false); // box sel mode off and untoggle the user's button input
                    }
                    ProcessChkBoxCtrlMode(true, false, true); // box sel mode on and untoggle the user's button input.
                    break;

                case ctEvent.cbcBoxSets: // Checkbox Control checkbox sets.

                    if (docFile == null)
                    {
                        this.Focus();
                        msg = "null docFile:\n\nctClient_CtClientEvent() has detected a null docFile while processing Checkbox Sets from Checkbox Control.\n\nProcessing  Will Be Aborted.";
                        using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mF.ShowDialog(this);
                        }
                        break;
                    }
                    if (pa1 == null)
                    {
                        this.Focus();
                        msg = "null pa1:\n\nctClient_CtClientEvent() has detected a null pa1 while processing Checkbox Sets from Checkbox Control.\n\nProcessing  Will Be Aborted.";
                        using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mF.ShowDialog(this);
                        }
                        break;
                    }
                    if (pdf1 == null)
                    {
                        this.Focus();
                        msg = "null pdf1:\n\nctClient_CtClientEvent() has detected a null pdf1 while processing Checkbox Sets from Checkbox Control.\n\nProcessing  Will Be Aborted.";
                        using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mF.ShowDialog(this);
                        }
                        break;
                    }

                    if (docFile.ProcessChkBoxCtrlSets(e.eventMsg, ref pa1, ref pdf1, ref pa2, ref pdf2))
                    {
                        RefreshPanels(); // Refresh panels with new border colors.
                    }
                    break;

                case ctEvent.cbcBoxUnSel: // Checkbox Control unselect ckbox request.

                    if (docFile == null)
                    {
                        this.Focus();
                        msg = "null docFile:\n\nctClient_CtClientEvent() has detected a null docFile while processing Checkbox Unselections from Checkbox Control.\n\nProcessing  Will Be Aborted.";
                        using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mF.ShowDialog(this);
                        }
                        break;
                    }
                    if (pa1 == null)
                    {
                        this.Focus();
                        msg = "null pa1:\n\nctClient_CtClientEvent() has detected a null pa1 while processing Checkbox Unselections from Checkbox Control.\n\nProcessing  Will Be Aborted.";
                        using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mF.ShowDialog(this);
                        }
                        break;
                    }
                    if (pdf1 == null)
                    {
                        this.Focus();
                        msg = "null pdf1:\n\nctClient_CtClientEvent() has detected a null pdf1 while processing Checkbox Unselections from Checkbox Control.\n\nProcessing  Will Be Aborted.";
                        using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mF.ShowDialog(this);
                        }
                        break;
                    }

                    // Empty entries are dropped, so a trailing or doubled comma such as "b1,,b2,"
                    // gives the two names b1 and b2 and adds no blank name.
                    char[] chrs = { ',' }; // For splitting on a comma.
                    // The unselect list is assigned before ResetSelections because that call works
                    // on the left selections using this list.
                    boxSel.unselLeftBoxes = e.eventMsg.Split(chrs, StringSplitOptions.RemoveEmptyEntries).ToList();
                    boxSel.ResetSelections(boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                    RefreshPanels();
                    break;

                case ctEvent.cbcBoxSetsFileNack: // Checkbox Control checkbox sets file NAcked by Calc Sub.  (1.3.0 2021-08-02)

                    this.Focus();
                    using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, e.eventMsg))
                    {
                        mF.ShowDialog(this);
                    }
                    break;

                case ctEvent.dfrBoxSelReq: // Box Selector request for box sel mode.

                    // Same exclusivity in the other direction: Checkbox Control is switched off
                    // before the Docfile Retriever takes box selection mode.
                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessChkBoxCtrlMode(false, true, false); // box sel mode off and untoggle the user's button input
                    }
                    ProcessDFRetMode(true, false, true); // box sel mode on and untoggle the user's button input.
                    break;

                case ctEvent.boxSelOff: // AutoEmail has exited so turn off Checkbox Control or Docfile Retriever mode at this end.

                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessChkBoxCtrlMode(false, false, true);
                    }
                    else if (ctClient.boxSelClient == boxSelDest.dfRetriever)
                    {
                        ProcessDFRetMode(false, false, true);
                    }
                    break;

                case ctEvent.connected:

                    isConnected = true; // So we know if we should shut down on Auto-Email shutdown.
                    vsCodeIconLbl.Image = Properties.Resources.VscodeGreen; // In green because it did connect.
                    vsCodeIconLbl.ToolTipText = "Connected To Vscode File";
                    // The BoxSelections object is made here, not at load, because its Checkbox
                    // Control default comes from settings only available once connected; any
                    // handler that touches boxSel before this event runs on a null.
                    boxSel = new BoxSelections(); // Define after connected, as Checkbox Control default is set from calcSettings.

                    // OpenFile must come before the startup mode click below, since document box
                    // selection mode works on the file it opens.
                    OpenFile(ctClient.zipFile, ctClient.vscFile); // Open the default box selection mode in OpenFile().

                    if (CalcHelper.Properties.Settings.Default.DocBoxSelMode == true)
                    {
                        docBoxSelModeAtStartupToolStripMenuItem.Text = "Disable 'Document Box Selection Mode' At Startup";
                        // PerformClick runs the same handler as a user click, so startup takes the
                        // same mode switching path as a manual choice.
                        docBoxSelToolStripMenuItem.PerformClick(); // Turn on at startup from the toolStrip.
                    }
                    else
                    {
                        docBoxSelModeAtStartupToolStripMenuItem.Text = "Enable 'Document Box Selection Mode' At Startup";
                    }
                    break;

                case ctEvent.connectFail:

                    // A failed connect exits at once, with no shutdown request sent to the Calc
                    // Tool.
                    Application.Exit(); // Application exit without attempting to shutdown CalcTool if failed to connect.
                    break;

                case ctEvent.shutdown:

                    Application.Exit(); // Application exit on auto-email's request.
                    break;

                case ctEvent.saveDoc: // Enable refresh on doc save.

                    refreshBtn.Enabled = true;
                    refreshBtn.Image = Properties.Resources.RefreshOn;
                    break;

                case ctEvent.saveUnlockDoc: // Production_Mode_On is returning the document file to a lock release, so do the refresh normally.

                    // The lock is released before the refresh button is enabled, so a refresh
                    // after a locked save follows the normal path.
                    ProcessDocLock(false);
                    refreshBtn.Enabled = true;
                    refreshBtn.Image = Properties.Resources.RefreshOn;
                    break;

                case ctEvent.docLock: // Doc Lock No-Recalc capability added to app on 2020-05-21.

                    // The lock is applied before the dialog shows, so the document is already
                    // locked while the user reads the warning.
                    ProcessDocLock(true);
                    this.Focus();
                    using (MessageForm mF = new MessageForm(MessageForm.msgIcon.warning, e.eventMsg))
                    {
                        mF.ShowDialog(this);
                    }
                    break;

                case ctEvent.docUnLock: // Doc Lock No-Recalc capability added on 2020-05-21.

                    ProcessDocLock(false);
                    break;

                default:
                    break;
            }
        }
        // 'exit' toolStrip click
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        // 'chkbox' pageNav mode clicked
        private void chkboxPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each page navigation item acts only when the bottom panel is in another mode, so
            // picking the current mode does not reprocess the page. These handlers use pdf1
            // without a null check.
            if (pdf1.pageNav != Pdf.pageNavMode.checkbox)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.checkbox, ref pdf1, ref pa1);
            }
        }
        private void code39ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.code39)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.code39, ref pdf1, ref pa1);
            }
        }
        private void int2of5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.int2of5)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.int2of5, ref pdf1, ref pa1);
            }
        }
        private void pdf417ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.pdf417)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.pdf417, ref pdf1, ref pa1);
            }
        }
        private void qrCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.qrcode)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.qrcode, ref pdf1, ref pa1);
            }
        }
        // 'chkbox' pageNav mode (top panel)
        private void chkboxToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Top panel versions of the page navigation items, acting on pdf2 and pa2 in place of
            // pdf1 and pa1.
            if (pdf2.pageNav != Pdf.pageNavMode.checkbox)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.checkbox, ref pdf2, ref pa2);
            }
        }
        private void code39ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.code39)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.code39, ref pdf2, ref pa2);
            }
        }
        private void int2of5ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.int2of5)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.int2of5, ref pdf2, ref pa2);
            }
        }
        private void pdf417ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.pdf417)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.pdf417, ref pdf2, ref pa2);
            }
        }
        private void qrCodesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.qrcode)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.qrcode, ref pdf2, ref pa2);
            }
        }
        // 'boxSel' toolStrip menu click 
        private void boxSelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each tool belt item either starts the tool belt on its own tab or, if it is already
            // open, switches tabs only when another tab is showing.
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.boxSel);
            }
            else
            {
                if (toolBelt.tabPage != ToolBelt.tbTabPage.boxSel)
                {
                    toolBelt.SelectTabPage(ToolBelt.tbTabPage.boxSel);
                }
            }
        }
        // 'codeNav' toolStrip menu click 
        private void codeNavToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.codeNav);
            }
            else
            {
                if (toolBelt.tabPage != ToolBelt.tbTabPage.codeNav)
                {
                    toolBelt.SelectTabPage(ToolBelt.tbTabPage.codeNav);
                }
            }
        }
        private void fcnPickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.fcnPick);
            }
            else
            {
                if (toolBelt.tabPage != ToolBelt.tbTabPage.fcnPick)
                {
                    toolBelt.SelectTabPage(ToolBelt.tbTabPage.fcnPick);
                }
            }
        }
        private void snipPickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.snipPick);
            }
            else
            {
                if (toolBelt.tabPage != ToolBelt.tbTabPage.snipPick)
                {
                    toolBelt.SelectTabPage(ToolBelt.tbTabPage.snipPick);
                }
            }
        }
        // 'refresh' toolStrip click
        private void refreshBtn_Click(object sender, EventArgs e)
        {
            // The button is disabled before any check, so it stays off even when the refresh is
            // given up below; only a later save event turns it back on.
            refreshBtn.Image = Properties.Resources.RefreshOff;
            refreshBtn.Enabled = false;

            if (docFile == null)
            {
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, "null docFile:\n\nrefreshBtn_Click() has detected a null docFile.\n\nRefresh will not be possible."))
                {
                    mF.ShowDialog(this);
                }
                return;
            }
            if (Pa1OrPdf1AreNull("refreshBtn_Click", "Refresh will not be possible."))
            {
                return;
            }

            // Selections are reset and the code nav lists rebuilt only when ProcessJSFile reports
            // success; on failure the panels keep their current state.
            if (docFile.ProcessJSFile(true, ref pa1, ref pdf1, ref pa2, ref pdf2) == true) // New code nav lists also populated.
            {
                boxSel.ResetSelections(boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                RefreshPanels();
                docFile.SetCodeNavLists();
            }
        }
        // 'Document' Box Sel mode toolStrip click 
        private void docBoxSelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctClient == null)
            {
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, "null ctClient:\n\ndocBoxSelToolStripMenuItem_Click() has detected a null ctClient.\n\nThe 'Document' Box Selection button click cannot be acted upon."))
                {
                    mF.ShowDialog(this);
                }
                return;
            }

            // Document mode is exclusive: an active Checkbox Control or Docfile Retriever mode is
            // switched off first, then document mode is set. Any unlisted state falls to off.
            switch (ctClient.boxSelClient)
            {
                case boxSelDest.chkBoxCtrl:
                    ProcessChkBoxCtrlMode(false, true, false);
                    ProcessBoxSelMode(boxSelDest.document);
                    break;
                case boxSelDest.dfRetriever:
                    ProcessDFRetMode(false, true, false);
                    ProcessBoxSelMode(boxSelDest.document);
                    break;
                case boxSelDest.boxNumMag:
                    ProcessBoxSelMode(boxSelDest.document);
                    break;
                case boxSelDest.off:
                    ProcessBoxSelMode(boxSelDest.document);
                    break;
                default:
                    ProcessBoxSelMode(boxSelDest.off);
                    break;
            }
        }
        // 'Checkbox Control' Box Sel mode toolStrip click 
        private void chkBoxCtrlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessChkBoxCtrlMode(false, true, true);
        }
        // 'Docfile Retriever' Box Sel mode toolStrip click 
        private void dfRetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessDFRetMode(false, true, true);
        }
        // 'Box Number Mag' Box Sel mode toolStrip click 
        private void boxNumMagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctClient == null)
            {
                using (MessageForm mF = new MessageForm(MessageForm.msgIcon.error, "null ctClient:\n\nboxNumMagToolStripMenuItem_Click() has detected a null ctClient.\n\nThe 'Box Number Magnification' Box Selection button click cannot be acted upon."))
                {
                    mF.ShowDialog(this);
                }
                return;
            }

            // Box Number Magnification mode is also exclusive and follows the same order: switch
            // off the other client mode, then set boxNumMag. Any unlisted state falls to off.
            switch (ctClient.boxSelClient)
            {
                case boxSelDest.document:
                    ProcessBoxSelMode(boxSelDest.boxNumMag);
                    break;
                case boxSelDest.chkBoxCtrl:
                    ProcessChkBoxCtrlMode(false, true, false);
                    ProcessBoxSelMode(boxSelDest.boxNumMag);
                    break;
                case boxSelDest.dfRetriever:
                    ProcessDFRetMode(false, true, false);
                    ProcessBoxSelMode(boxSelDest.boxNumMag);
                    break;
                case boxSelDest.off:
                    ProcessBoxSelMode(boxSelDest.boxNumMag);
                    break;
                default:
                    ProcessBoxSelMode(boxSelDest.off);
                    break;
            }
        }
        // 'Document Selection Mode At Startup' toggles on/off
        private void docBoxSelModeAtStartupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the saved startup setting: true sets it to false and false sets it to true.
            if (CalcHelper.Properties.Settings.Default.DocBoxSelMode == true)
            {
                ProcessDocBoxSelStartupMode(false);
            }
            else
            {
                ProcessDocBoxSelStartupMode(true);
            }
        }
        // picturebox1_MouseEnter() (2020-06-30) (bottom panel - pdf1)
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            this.Focus(); // Get focus from the tool_belt window if it has it, or it won't detect left_click down_arrow or up_arrow.
                          // We don't want the tooltip to show up at all, so it pointing to where the mouse is next time doesn't matter.

            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag) // Blank box num magnification tool tip.
            {
                boxNumMagToolTip.Active = true;
                boxNumMagToolTip.SetToolTip((pictureBox1), "");
            }
        }
        // pictureBox2_MouseEnter() (top panel - pdf2) ' added on 2020-07-29. Fixes blank tooltip on entry after leave 
        //                                                        and context menu allowed on entry after leave, not just on left click down.
        private void pictureBox2_MouseEnter(object sender, EventArgs e)
        {
            this.Focus(); // Get focus from the tool_belt window if it has it, or it won't detect left_click down_arrow or up_arrow.
                          // We don't want the tooltip to show up at all, so it pointing to where the mouse is next time doesn't matter.

            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag) // Blank box num magnification tool tip.
            {
                boxNumMagToolTip.Active = true;
                boxNumMagToolTip.SetToolTip((pictureBox2), "");
            }
        }
        // picturebox_MouseLeave() (2020-06-30) (bottom panel - pdf1)
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // Turning the tooltip off on leave keeps stale magnified text from showing when the
            // pointer comes back.
            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag) // Turn off box num magnification tool tip on mouse leave.
            {
                boxNumMagToolTip.Active = false;
            }
        }
        // pictureBox2_MouseLeave() (top panel - pdf2) ' added on 2020-07-29. Fixes blank tooltip on entry after leave 
        //                                                        and context menu allowed on entry after leave, not just on left click down.
        private void pictureBox2_MouseLeave(object sender, EventArgs e)
        {
            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag) // Turn off box num magnification tool tip on mouse leave.
            {
                boxNumMagToolTip.Active = false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
