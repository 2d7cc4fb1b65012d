/*
 * Main window of a viewer that shows one document, or two side by side, in the two panels of a
 * split container, and passes mouse input on the first page image to a client connection. The
 * first pane works on pdf1 and pa1 and the second on pdf2 and pa2; every toolbar button, menu item
 * and shortcut key hands its pair by ref to the same shared Process methods. WndProc sets
 * minMaxRestore when a minimize, maximize or restore command arrives, and the Resize handler reads
 * and clears it to choose between ProcessMinMaxRestore and ProcessResize. On closing, the form
 * deletes the document's working files, saves the window bounds to user settings and stops the
 * client.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using FenteRix;
using PdfDocument;
using Selections;
using CTNet;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        private IContainer components;
        private MenuStrip menuStrip1;
        private Panel panel1;
        private PictureBox pictureBox1;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem fullPageToolStripMenuItem;
        private ToolStripMenuItem fullWidthToolStripMenuItem;
        private Label docLabel;
        private Label pageLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStrip1;
        private ToolStripButton refreshBtn;
        private ToolStripButton singleScrnBtn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton firstPageBtn;
        private ToolStripButton prevPageBtn;
        private ToolStripButton nextPageBtn;
        private ToolStripButton lastPageBtn;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton zoomInBtn;
        private ToolStripButton zoomOutBtn;
        private ToolStripButton fullWidthBtn;
        private ToolStripButton fullPageBtn;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton zoomResetBtn;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripDropDownButton pageNavigateModeBtn;
        private ToolStripMenuItem pageToolStripMenuItem;
        private ToolStripMenuItem boxedPageToolStripMenuItem;
        private ToolStripMenuItem goToPageToolStripMenuItem;
        private ToolStripMenuItem firstPageToolStripMenuItem;
        private ToolStripMenuItem previousPageToolStripMenuItem;
        private ToolStripMenuItem nextPageToolStripMenuItem;
        private ToolStripMenuItem lastPageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem zoomInToolStripMenuItem;
        private ToolStripMenuItem zoomOutToolStripMenuItem;
        private ToolStripMenuItem zoomResetToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Holds the two panes; the constructor collapses Panel2, so only the first pane shows
        /// until a split is chosen.
        /// </summary>
        private SplitContainer splitContainer1;
        private Label docLabel2;
        private Panel panel2;
        private Label pageLabel2;
        private PictureBox pictureBox2;
        private ToolStrip toolStrip2;
        private ToolStripButton firstPageBtn2;
        private ToolStripButton prevPageBtn2;
        private ToolStripButton nextPageBtn2;
        private ToolStripButton lastPageBtn2;
        private ToolStripDropDownButton pageNavigateModeBtn2;
        private ToolStripMenuItem pageToolStripMenuItem2;
        private ToolStripMenuItem boxedPageToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton zoomInBtn2;
        private ToolStripButton zoomOutBtn2;
        private ToolStripButton zoomResetBtn2;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton fullWidthBtn2;
        private ToolStripButton fullPageBtn2;
        private ToolStripSeparator toolStripSeparator14;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem viewToolStripMenuItem2;
        private ToolStripMenuItem firstPageToolStripMenuItem2;
        private ToolStripMenuItem previousPageToolStripMenuItem2;
        private ToolStripMenuItem nextPageToolStripMenuItem2;
        private ToolStripMenuItem lastPageToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem goToPageToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem zoomInToolStripMenuItem2;
        private ToolStripMenuItem zoomOutToolStripMenuItem2;
        private ToolStripMenuItem zoomResetToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem fullWidthToolStripMenuItem2;
        private ToolStripMenuItem fullPageToolStripMenuItem2;
        private TableLayoutPanel tableLayoutPanel2;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton splitHorizBtn;
        private ToolStripButton splitVertBtn;
        private ToolStripMenuItem singleScreenToolStripMenuItem;
        private ToolStripMenuItem splitScreenHorizontallyToolStripMenuItem;
        private ToolStripMenuItem splitScreenVerticallyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem boxSelToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripLabel vsCodeIconLbl;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem chkboxPageToolStripMenuItem;
        private ToolStripMenuItem code39ToolStripMenuItem;
        private ToolStripMenuItem int2of5ToolStripMenuItem;
        private ToolStripMenuItem pdf417ToolStripMenuItem;
        private ToolStripMenuItem qrCodesToolStripMenuItem;
        private ToolStripMenuItem chkboxToolStripMenuItem2;
        private ToolStripMenuItem code39ToolStripMenuItem2;
        private ToolStripMenuItem int2of5ToolStripMenuItem2;
        private ToolStripMenuItem pdf417ToolStripMenuItem2;
        private ToolStripMenuItem qrCodesToolStripMenuItem2;
        private ToolStripMenuItem codeNavToolStripMenuItem;
        private ToolStripMenuItem fcnPickToolStripMenuItem;
        private ToolStripMenuItem snipPickToolStripMenuItem;
        private ToolStripDropDownButton boxSelModeDropDwnBtn;
        private ToolStripMenuItem docBoxSelToolStripMenuItem;
        private ToolStripMenuItem chkBoxCtrlToolStripMenuItem;
        private ToolStripMenuItem dfRetToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem docBoxSelModeAtStartupToolStripMenuItem;
        private ToolStripMenuItem boxNumMagToolStripMenuItem;
        /// <summary>
        /// Built in the constructor rather than by the designer; it is owner-drawn and starts
        /// inactive.
        /// </summary>
        public ToolTip boxNumMagToolTip;
        /// <summary>
        /// Document state for the first pane. It is null until a document is loaded, and most
        /// handlers check it before doing anything.
        /// </summary>
        public Pdf pdf1;
        public Pdf pdf2;
        /// <summary>
        /// Always passed together with pdf1, by ref, so a Process method can read or replace the
        /// first pane's fields directly.
        /// </summary>
        public PageArray pa1;
        public PageArray pa2;
        public bool splitScreen;
        /// <summary>
        /// Set by SplitterMoving and cleared by SplitterMoved, so a SplitterMoved with no
        /// SplitterMoving before it triggers no resize.
        /// </summary>
        public bool splitterMoving;
        /// <summary>
        /// Raised by WndProc for minimize, maximize and restore commands, then read and reset by
        /// Form1_Resize.
        /// </summary>
        public bool minMaxRestore;
        /// <summary>
        /// Its hPdf handle goes by ref to every ShowPage call in the page-number dialogs.
        /// CleanupFiles is called on it when the form closes.
        /// </summary>
        public DocFile docFile;
        public ToolBelt toolBelt;
        public BoxSelections boxSel;
        /// <summary>
        /// Every mouse handler on the first page image needs this. Its boxSelClient value decides
        /// how left and right clicks are handled.
        /// </summary>
        public CTClient ctClient;
        public bool isConnected;
        /// <summary>
        /// Field initializers run before the constructor body, so both snippet paths come from the
        /// saved settings before InitializeComponent is called.
        /// </summary>
        public string codeSnippetsFile = Properties.Settings.Default.CodeSnippetsFile;
        public string fcnSnippetsFile = Properties.Settings.Default.FcnSnippetsFile;

        // ------------------------------
        // Public methods and properties
        public Form1(string[] args)
        {
            // ---------------------------------
            // Initialization
            // ---------------------------------
            InitializeComponent();

            // Set the parent of the doc label to be the tableLayoutPanel instead
            // of the panel. This way, it stays still when the panel is repositioned in the
            // Form1_Resize method below and when redrawn using the WndProc override method. It
            // also stays fixed in place using this parent method as the page resizes.
            this.docLabel.Parent = this.tableLayoutPanel1;

            // Collapse Panel 2 on the split container
            splitContainer1.Panel2Collapsed = true;
            
            // Box Number Magnification tool options
            boxNumMagToolTip = new ToolTip();
            // Delays are in milliseconds: the tip appears 100 ms after hovering, stays up for 5
            // seconds, and waits 10 ms before showing again.
            boxNumMagToolTip.AutoPopDelay = 5000;
            boxNumMagToolTip.InitialDelay = 100;
            // With OwnerDraw set, the ToolTip raises Draw instead of painting itself, and
            // boxNumMagToolTip_Draw handles that event.
            boxNumMagToolTip.OwnerDraw = true;
            boxNumMagToolTip.IsBalloon = false;
            boxNumMagToolTip.ReshowDelay = 10;
            // The tip shows nothing while Active is false, even though its events are already
            // wired below.
            boxNumMagToolTip.Active = false;

            // Box Number Magnification tool mouse icon events
            boxNumMagToolTip.Draw += new DrawToolTipEventHandler(this.boxNumMagToolTip_Draw);
            // Popup is raised before the tip is shown and Draw when it is painted; both are
            // handled by methods on this form.
            boxNumMagToolTip.Popup += new PopupEventHandler(this.boxNumMagToolTip_Popup);
        }
        // ---------------------------------------------------- 
        // End of Public procedures and functions of Form1

        // ---------------------------------------------------- 
        // Element control procedures and functions of Form1

        // Called when form is resized.
        private void Form1_Resize(object sender, EventArgs e)
        {
            // If the pdfs have been initialized and the size or location settings have been edited,
            // redraw everything.
            if (pdf1 != null)
            {
                // minMaxRestore picks the handler. It is true only when WndProc just saw a
                // minimize, maximize or restore command; any other size change goes to
                // ProcessResize.
                if (minMaxRestore)
                {
                    ProcessMinMaxRestore(ref pdf1, ref pa1);
                }
                else
                {
                    ProcessResize(ref pdf1, ref pa1);
                }
            }
            // The second pane is handled on its own and may be null while the first is loaded, for
            // example before a split screen is used.
            if (pdf2 != null)
            {
                if (minMaxRestore)
                {
                    ProcessMinMaxRestore(ref pdf2, ref pa2);
                }
                else
                {
                    ProcessResize(ref pdf2, ref pa2);
                }
            }

            // The flag is reset only after both panes have read it, so both take the same path. A
            // later ordinary resize then goes to ProcessResize. For example, maximizing with both
            // panes loaded calls ProcessMinMaxRestore twice and then clears the flag.
            if (minMaxRestore)
            {
                minMaxRestore = false;
            }
        }

        // Called when Fit To Window double arrows button is clicked
        private void fitInWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the 'Full Page' menu item
            ProcessFullPage(ref pdf1, ref pa1);
        }

        // This procedure is how Calc Tool Helper gets exited.
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // docFile is null when no document was opened, so the cleanup is skipped in that case.
            if (docFile != null)
            {
                docFile.CleanupFiles();
            }

            // Store the window state properties:
            if (WindowState == FormWindowState.Maximized)
            {
                // Use RestoreBounds to determine location and size of the form
                // when maximized. These values will be used to restore the form 
                // if it is no longer maximized.
                Properties.Settings.Default.Location = RestoreBounds.Location;
                Properties.Settings.Default.Size = RestoreBounds.Size;
                // When maximized, RestoreBounds gives the normal-state location and size. The
                // Maximized flag records the state separately, so the saved bounds are never the
                // full-screen ones.
                Properties.Settings.Default.Maximized = true;
                Properties.Settings.Default.Minimized = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // If the form is in the normal state, store the 
                // location and size.
                Properties.Settings.Default.Location = Location;
                // In the normal state, Location and Size are the visible bounds, so they are
                // stored directly.
                Properties.Settings.Default.Size = Size;
                Properties.Settings.Default.Maximized = false;
                Properties.Settings.Default.Minimized = false;
            }
            else
            {
                // If the form is minimized or anything other than 
                // maximized or normal, use the RestoreBounds property
                // to determine location and size.
                Properties.Settings.Default.Location = RestoreBounds.Location;
                // A minimized window's Location does not give its on-screen position, so
                // RestoreBounds is used here, as in the maximized case.
                Properties.Settings.Default.Size = RestoreBounds.Size;
                Properties.Settings.Default.Maximized = false;
                Properties.Settings.Default.Minimized = true;
            }
            // Without Save, the setting values above stay in memory only and are lost when the
            // process exits.
            Properties.Settings.Default.Save();

            // The client is stopped last, after the files are cleaned up and the settings saved.
            if (ctClient != null)
            {
                ctClient.StopClient();
            }
        }

        /// <summary>
        /// The toolbar handlers from here down to fullPageBtn_Click all act on the first pane by
        /// passing pdf1 and pa1 by ref.
        /// </summary>
        private void nextPageBtn_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav(ref pdf1, ref pa1);
        }

        private void prevPageBtn_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav(ref pdf1, ref pa1);
        }

        private void firstPageBtn_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav(ref pdf1, ref pa1);
        }

        private void lastPageBtn_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav(ref pdf1, ref pa1);
        }

        private void fullWidthBtn_Click(object sender, EventArgs e)
        {
            ProcessFullWidth(ref pdf1, ref pa1);
        }

        private void fullPageBtn_Click(object sender, EventArgs e)
        {
            ProcessFullPage(ref pdf1, ref pa1);
        }

        // ---------------------------------------------------- 
        // Window message overloads

        /// <summary>
        /// Called whenever a window message is processsed.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Standard Win32 message and system-command values, compared against the incoming
            // message below.
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MINIMIZE = 0xF020;
            const int SC_MAXIMIZE = 0xF030;
            const int SC_RESTORE = 0xF120;

            // If the minimize or maximize/restore button is pressed, set a member boolean to tell the
            // Form1_Resize method to be prepared for a minmax or restore.
            //
            // Only looks for this event if pdf is not undefined.
            if ((pdf1 != null) || (pdf2 != null))
            {
                // Other messages are not inspected here and go straight to base.WndProc at the
                // end.
                if (m.Msg == WM_SYSCOMMAND)
                {
                    // The low four bits of a system command's WParam are masked off before
                    // comparing. For example, 0xF032 & 0xFFF0 gives 0xF030, which matches
                    // SC_MAXIMIZE.
                    int command = m.WParam.ToInt32() & 0xfff0;
                    if (command == SC_MINIMIZE ||
                        command == SC_MAXIMIZE ||
                        command == SC_RESTORE)
                    {
                        bool show = true;
                        // The flag is set before base.WndProc carries out the command, so the
                        // Resize event raised by that command finds it already set.
                        minMaxRestore = true;

                        // Hide the panel and buttons while it's minimized. This way, there is no
                        // visual show of the buttons moving to the top-left of the form where they
                        // are temporarily drawn when in mininized mode.
                        //
                        // When the form is restored, the buttons will be drawn in the proper place
                        // before the panel is shown and the Form1_Resize method draws the page back
                        // at the proper position. This all happens so quick that no visual effect is
                        // seen.
                        if (command == SC_MINIMIZE)
                        {
                            // Only minimize hides the panels; maximize and restore leave show as
                            // true, so the panels are made visible again.
                            show = false;
                        }
                        // Each pane that exists is shown or hidden on its own, which also covers
                        // the case where only one document is loaded.
                        if (pdf1 != null)
                        {
                            pdf1.panel.Visible = show;
                        }
                        if (pdf2 != null)
                        {
                            pdf2.panel.Visible = show;
                        }
                    }
                }
            }

            // base.WndProc runs for every message, including the commands handled above, so the
            // window still minimizes, maximizes or restores.
            base.WndProc(ref m);
        }

        /// <summary>
        /// The zoom buttons for the first pane hand pdf1 and pa1 to the same Process methods the
        /// menu items and Ctrl shortcuts use.
        /// </summary>
        private void zoomOutBtn_Click(object sender, EventArgs e)
        {
            ProcessZoomOut(ref pdf1, ref pa1);
        }

        private void zoomInBtn_Click(object sender, EventArgs e)
        {
            ProcessZoomIn(ref pdf1, ref pa1);
        }

        private void zoomResetBtn_Click(object sender, EventArgs e)
        {
            ProcessZoomReset(ref pdf1, ref pa1);
        }

        private void pageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The mode changes only when it differs from the current one, so picking the mode
            // already in use does nothing.
            if (pdf1.pageNav != Pdf.pageNavMode.page)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.page, ref pdf1, ref pa1);
            }
        }

        private void boxedPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.boxedpages)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.boxedpages, ref pdf1, ref pa1);
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // The message stays empty unless ctClient is missing.
            string msgTxt = "";

            // With no document loaded, mouse input is ignored and no dialog is shown.
            if (pdf1 == null)
            {
                return;
            }

            // A missing client shows a modal error on every mouse-down and returns, so no mouse
            // action reaches the Process methods.
            if (ctClient == null)
            {
                msgTxt = "pictureBox1_MouseDown():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";

                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }

            // Left button down
            if (e.Button == MouseButtons.Left && ctClient.boxSelClient != boxSelDest.boxNumMag)
            {
                // In Box Number Magnification mode, left presses are skipped here; that mode is
                // handled only by the click handler.
                ProcessLeftMouseDown(ref pdf1, e.Location);
            }
       }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // This follows the same guard order as the mouse-down handler: no document means a
            // silent return, and no client means an error dialog.
            string msgTxt = "";

            if (pdf1 == null)
            {
                return;
            }

            if (ctClient == null)
            {
                msgTxt = "pictureBox1_MouseMove():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";

                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }

            // Left button is pressed
            if (e.Button == MouseButtons.Left && ctClient.boxSelClient != boxSelDest.boxNumMag)
            {
                // This receives only moves made while the left button is held, and none in Box
                // Number Magnification mode.
                ProcessLeftMouseMove(ref pdf1, e.Location);
            }
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            string msgTxt = "";
            // Clicks also need pa1, because every click path passes it on.
            if ((pdf1 == null) || (pa1 == null))
            {
                return;
            }

            if (ctClient == null)
            {
                msgTxt = "pictureBox1_MouseClick():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse clicks can not be processed.";

                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }

            // Left button is clicked
            if (e.Button == MouseButtons.Left)
            {
              // In Box Number Magnification mode, a left click goes to the magnification handler
              // whatever the state of mLassoMove.
              if (ctClient.boxSelClient == boxSelDest.boxNumMag)
              {
                  ProcessLeftMouseBoxNumMagClick(ref pdf1, ref pa1, e.Location);
              }
              else if (pdf1.mLassoMove == false)
              {
                  // Outside that mode, the left click is processed only while pdf1.mLassoMove is
                  // false.
                  ProcessLeftMouseClick(ref pdf1, ref pa1, e.Location);
              }
            }

            // Right button is clicked
            else if (e.Button == MouseButtons.Right)
            { 
              // For a right click, an empty msgTxt means the click is allowed. Box Number
              // Magnification mode always blocks it, and a set vscodeLock blocks it in other
              // modes.
              if (ctClient.boxSelClient == boxSelDest.boxNumMag)
              {
                  msgTxt = "Right Mouse Clicks Are Disabled:\n\nThe box selection mode 'Box Number Magnification' locks out right mouse clicks.\n\nRight mouse click will be ignored.";
              }
              else
              {
                  if (ctClient.vscodeLock == true)
                  {
                      // The message names the file stored in ctClient.vscFile.
                      msgTxt = $"Right Mouse Clicks Are Disabled:\n\nThe Visual Studio Code file that Calc Helper launched from:\n\n{ctClient.vscFile}\n\nIs no longer the active Visual Studio Code file.";
                  }
              }

              // A non-empty message shows the reason and skips ProcessRightMouseClick. For
              // example, with vscodeLock true and a different mode, the dialog appears and the
              // click goes no further.
              if (msgTxt.Length > 0)
              {
                  using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                  {
                      msg.ShowDialog(this);
                  }
              }
              else
              {
                  ProcessRightMouseClick(ref pdf1, ref pa1, e.Location);
              }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            string msgTxt = "";

            // Like the click handler, mouse-up needs both pdf1 and pa1 to be set.
            if ((pdf1 == null) || (pa1 == null))
            {
                return;
            }

            if (ctClient == null)
            {
                msgTxt = "pictureBox1_MouseUp():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";

                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }

            // Left button up
            if (e.Button == MouseButtons.Left && ctClient.boxSelClient != boxSelDest.boxNumMag)
            {
                // This ends the left-button sequence started by the mouse-down handler, again
                // skipped in Box Number Magnification mode.
                ProcessLeftMouseUp(ref pdf1, ref pa1);
            }
        }

        /// <summary>
        /// Used by the Go To Page menu items of both panes while the pane is in page navigation
        /// mode. It works on whichever pair it is given.
        /// </summary>
        public void NavToPageNum(ref Pdf pdf, ref PageArray pa)
        {
            string msgTxt = "";

            // A null argument shows an error and returns before the dialog is opened, so the page
            // is left unchanged.
            if (pdf == null)
            {
                msgTxt = "\nNavToPageNum() received a null pdf argument.";
                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }
            if (pa == null)
            {
                msgTxt = "\nNavToPageNum() received a null pa argument.";
                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }

            // The dialog is given the page count so it can offer only the document's pages. If it
            // is cancelled, curPage and the displayed page stay as they were.
            using (GoToPage msg = new GoToPage(pdf.numPages))
            {
                if (msg.ShowDialog(this) == DialogResult.OK)
                {
                    // curPage is updated first because ShowPage receives it as the page to draw
                    // and ProcessPageNum is called right after.
                    pdf.curPage = msg.selPage;
                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                    ProcessPageNum(ref pdf);
                }
            }
        }

        /// <summary>
        /// The boxed-page counterpart of NavToPageNum. Pages are chosen from pdf.boxedPageList
        /// instead of from the full page count.
        /// </summary>
        public void NavToBoxedPageNum(ref Pdf pdf, ref PageArray pa)
        {
            string msgTxt = "";

            if (pdf == null)
            {
                msgTxt = "\nNavToBoxedPageNum() received a null pdf argument.";
                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }
            if (pa == null)
            {
                msgTxt = "\nNavToBoxedPageNum() received a null pa argument.";
                using (MessageForm msg = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                {
                    msg.ShowDialog(this);
                }
                return;
            }

            // The list is passed by ref together with the current navigation mode.
            using (GoToBoxedPage msg = new GoToBoxedPage(pdf.pageNav, ref pdf.boxedPageList))
            {
                // TopMost keeps the dialog above other windows while it is open.
                msg.TopMost = true;
                if (msg.ShowDialog(this) == DialogResult.OK)
                {
                    pdf.curPage = msg.selBoxedPage;

                    // boxedPageIndex is set again so it matches the chosen page. For example, with
                    // a list of 3, 7 and 12, choosing 7 gives index 1; a page not in the list
                    // gives -1.
                    pdf.boxedPageIndex = pdf.boxedPageList.IndexOf(pdf.curPage);

                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                    ProcessPageNum(ref pdf);
                }
            }
        }

        private void goToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any navigation mode other than page opens the boxed-page dialog.
            if (pdf1.pageNav == Pdf.pageNavMode.page)
            {
                // New page
                NavToPageNum(ref pdf1, ref pa1);
            }
            else
            {
                // Boxed page
                NavToBoxedPageNum(ref pdf1, ref pa1);
            }
        }

        // ---------------------------------------------------- 

        /// <summary>
        /// Overload to process keyboard shortcuts for features
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            // Ctrl shortcuts act on the first pane and Alt shortcuts on the second. Each one runs
            // only if the matching toolbar button is enabled, so a key can never do what its
            // button cannot.
            switch (keys)
            {
                // First screen operations
                case Keys.Control | Keys.Add:
                // Both the numeric keypad plus and the main keyboard plus key zoom in; the minus
                // keys are paired the same way below.
                case Keys.Control | Keys.Oemplus:
                    if (zoomInBtn.Enabled == true) 
                    {
                        // Zoom in
                        ProcessZoomIn(ref pdf1, ref pa1);
                    }
                    break;
                case Keys.Control | Keys.Subtract:
                case Keys.Control | Keys.OemMinus:
                    if (zoomOutBtn.Enabled == true)
                    {
                        // Zoom out
                        ProcessZoomOut(ref pdf1, ref pa1);
                    }
                    break;
                // Only the keypad zero resets the zoom; the main keyboard zero is not mapped.
                case Keys.Control | Keys.NumPad0:
                    if (zoomResetBtn.Enabled == true)
                    {
                        // Reset zoom
                        ProcessZoomReset(ref pdf1, ref pa1);
                    }
                    break;
                case Keys.Control | Keys.Home:
                    if (firstPageBtn.Enabled == true)
                    {
                        // First page
                        ProcessFirstPageNav(ref pdf1, ref pa1);
                    }
                    break;
                case Keys.Control | Keys.PageDown:
                    if (nextPageBtn.Enabled == true)
                    {
                        // Next page
                        ProcessNextPageNav(ref pdf1, ref pa1);
                    }
                    break;
                case Keys.Control | Keys.PageUp:
                    if (prevPageBtn.Enabled == true)
                    {
                        // Previous page
                        ProcessPrevPageNav(ref pdf1, ref pa1);
                    }
                    break;

                // Second screen operations
                case Keys.Alt | Keys.Add:
                case Keys.Alt | Keys.Oemplus:
                    if (zoomInBtn2.Enabled == true)
                    {
                        // Zoom in
                        ProcessZoomIn(ref pdf2, ref pa2);
                    }
                    break;
                case Keys.Alt | Keys.Subtract:
                case Keys.Alt | Keys.OemMinus:
                    if (zoomOutBtn2.Enabled == true)
                    {
                        // Zoom out
                        ProcessZoomOut(ref pdf2, ref pa2);
                    }
                    break;
                case Keys.Alt | Keys.NumPad0:
                    if (zoomResetBtn2.Enabled == true)
                    {
                        // Reset zoom
                        ProcessZoomReset(ref pdf2, ref pa2);
                    }
                    break;
                case Keys.Alt | Keys.Home:
                    if (firstPageBtn2.Enabled == true)
                    {
                        // First page
                        ProcessFirstPageNav(ref pdf2, ref pa2);
                    }
                    break;
                case Keys.Alt | Keys.PageDown:
                    if (nextPageBtn2.Enabled == true)
                    {
                        // Next page
                        ProcessNextPageNav(ref pdf2, ref pa2);
                    }
                    break;
                case Keys.Alt | Keys.PageUp:
                    if (prevPageBtn2.Enabled == true)
                    {
                        // Previous page
                        ProcessPrevPageNav(ref pdf2, ref pa2);
                    }
                    break;
                default:
                    // Unmatched keys go to the base class so the usual form and control shortcuts
                    // still work.
                    return base.ProcessCmdKey(ref msg, keys);
            }
            // Every matched key returns true, even when its button is disabled. For example,
            // Ctrl+PageDown with nextPageBtn disabled does nothing, but the key is still consumed.
            return true;
        }

        /// <summary>
        /// The View menu items for the first pane call the same Process methods as the toolbar
        /// buttons.
        /// </summary>
        private void firstPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav(ref pdf1, ref pa1);
        }

        private void previousPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav(ref pdf1, ref pa1);
        }

        private void nextPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav(ref pdf1, ref pa1);
        }

        private void lastPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav(ref pdf1, ref pa1);
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessZoomIn(ref pdf1, ref pa1);
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessZoomOut(ref pdf1, ref pa1);
        }

        private void zoomResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessZoomReset(ref pdf1, ref pa1);
        }

        private void fullWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessFullWidth(ref pdf1, ref pa1);
        }

        private void singleScrnBtn_Click(object sender, EventArgs e)
        {
            // The screen layout buttons delegate to the split and single-screen Process methods,
            // which take no pane arguments.
            ProcessSingleScrnCLick();
        }

        private void splitHorizBtn_Click(object sender, EventArgs e)
        {
            // Split Screen Horizontally
            ProcessSplitHorScrnCLick();
        }

        private void splitVertBtn_Click(object sender, EventArgs e)
        {
            ProcessSplitVerScrnCLick();
        }

        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // This is the only place splitterMoving is set to true.
            splitterMoving = true;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Both loaded panes are resized after a splitter drag, because moving the splitter
            // changes the size of both panels.
            if (splitterMoving == true)
            {
                if (pdf1 != null)
                {
                    ProcessResize(ref pdf1, ref pa1);
                }
                if (pdf2 != null)
                {
                    ProcessResize(ref pdf2, ref pa2);
                }
                splitterMoving = false;
            }
        }

        /// <summary>
        /// The handlers from here to the end repeat the first pane's menu and toolbar handlers for
        /// the second pane, passing pdf2 and pa2 instead.
        /// </summary>
        private void firstPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav(ref pdf2, ref pa2);
        }

        private void previousPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav(ref pdf2, ref pa2);
        }

        private void nextPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav(ref pdf2, ref pa2);
        }

        private void lastPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav(ref pdf2, ref pa2);
        }

        private void goToPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // This picks the same dialog as the first pane's Go To Page item, based on
            // pdf2.pageNav.
            if (pdf2.pageNav == Pdf.pageNavMode.page)
            {
                // New page
                NavToPageNum(ref pdf2, ref pa2);
            }
            else
            {
                // Boxed page
                NavToBoxedPageNum(ref pdf2, ref pa2);
            }
        }
        private void zoomInToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessZoomIn(ref pdf2, ref pa2);
        }

        private void zoomOutToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessZoomOut(ref pdf2, ref pa2);
        }

        private void zoomResetToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessZoomReset(ref pdf2, ref pa2);
        }

        private void fullWidthToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessFullWidth(ref pdf2, ref pa2);
        }
        private void fullPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessFullPage(ref pdf2, ref pa2);
        }


        private void firstPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav(ref pdf2, ref pa2);
        }

        private void prevPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav(ref pdf2, ref pa2);
        }

        private void nextPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav(ref pdf2, ref pa2);
        }

        private void lastPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav(ref pdf2, ref pa2);
        }

        private void pageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // As in the first pane, re-selecting the current navigation mode does nothing.
            if (pdf2.pageNav != Pdf.pageNavMode.page)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.page, ref pdf2, ref pa2);
            }
        }

        private void boxedPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.boxedpages)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.boxedpages, ref pdf2, ref pa2);
            }
        }

        private void zoomInBtn2_Click(object sender, EventArgs e)
        {
            ProcessZoomIn(ref pdf2, ref pa2);
        }

        private void zoomOutBtn2_Click(object sender, EventArgs e)
        {
            ProcessZoomOut(ref pdf2, ref pa2);
        }

        private void zoomResetBtn2_Click(object sender, EventArgs e)
        {
            ProcessZoomReset(ref pdf2, ref pa2);
        }

        private void fullWidthBtn2_Click(object sender, EventArgs e)
        {
            ProcessFullWidth(ref pdf2, ref pa2);
        }

        private void fullPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessFullPage(ref pdf2, ref pa2);
        }

    }
}
