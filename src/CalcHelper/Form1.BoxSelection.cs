#region Directives
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FenteRix;
using PdfDocument;
using CTNet;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using Selections;
#endregion Directives

namespace CalcHelper
{
public partial class Form1 : Form
{
	#region Embedded Classes

    /// <summary>
    /// Class description used to implement the Compare method used by List<string>.Sort() when it sorts selected
    /// boxes. Boxes are ordered by page number, then by box number.
    /// </summary>
    public class BoxCompare : System.Collections.Generic.IComparer<string>
    {
        /// <summary>
        /// Box names are read as a three-character prefix, then the page number up to the first
        /// '_', then the box number after it. A part that does not parse counts as 0, so malformed
        /// names sort as page 0 or box 0.
        /// </summary>
        public int Compare(string p1, string p2)
        {
            int page1 = 0, box1 = 0, page2 = 0, box2 = 0;

            // The page is taken from index 3 up to the first '_' after it, so a name with no '_'
            // there gives a length of -1 and Substring throws.
            int.TryParse(p1.Substring(3, p1.Substring(3).IndexOf('_')), out page1);
            // The box number is taken after the first '_' in the whole string, which must be the
            // same '_' that ends the page number.
            int.TryParse(p1.Substring(p1.IndexOf('_') + 1), out box1);
            int.TryParse(p2.Substring(3, p2.Substring(3).IndexOf('_')), out page2);
            int.TryParse(p2.Substring(p2.IndexOf('_') + 1), out box2);

            // Within one page the box number decides the order. Equal page and box returns 0, so
            // duplicate names sort as equal.
            if (page1 == page2)
            {
                if (box1 == box2) return 0;

                if (box1 < box2) return -1;

                return 1;
            }
            if (page1 < page2) return -1;

            return 1;
        }
    }

    /// <summary>
    /// EventArgs class that carries a command and a list of box selections.
    /// </summary>
    public class BoxSelArgs : System.EventArgs
    {
        /// <summary>
        /// Represents a command.
        /// </summary>
        public string cmd { get; set; }

        /// <summary>
        /// Represents an inclusive list of box selections.
        /// </summary>
        public List<string> boxes { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BoxSelArgs() : base() { }
    }
	#endregion Embedded Classes

    #region Fields/Properties
    /// <summary>
    /// This is a fixed starting folder for documents, shared by every instance because it is
    /// static.
    /// </summary>
    public static string pdfCurDir = @"C:\temp\Work\";
    /// <summary>
    /// This is static and starts null, so code reading it must allow for no file info yet.
    /// </summary>
    public static VSCFileInfo vscFileInfo = null;
    #endregion Fields/Properties

    #region Private/Public Methods
    public void ProcessBoxSelMode(boxSelDest boxSelDest)
    {
    	// Leaving magnification mode turns its tooltip off before the new mode is stored. The
    	// check has to read the old mode, so it must stay ahead of the assignment.
    	if (ctClient.boxSelClient == boxSelDest.boxNumMag) boxNumMagToolTip.Active = false;
        ctClient.boxSelClient = boxSelDest;
        switch (boxSelDest)
        {
	        case boxSelDest.chkBoxCtrl:
	        	boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelChkBoxCtrl;
	            boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Checkbox Control Tool";
	        	break;
	        case boxSelDest.dfRetriever:
	        	boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelDFRet;
	            boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Dataflow Retriever Tool";
	        	break;
	        case boxSelDest.document:
	        	boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelDoc;
	            boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Document's Vscode File";
	        	break;
        	case boxSelDest.boxNumMag:
        		boxNumMagToolTip.Active = true;
        		// Entering magnification cancels any lasso in progress and blanks the panel
        		// tooltip, so a stale drag or number is not carried into the new mode.
        		if (pdf1 != null) { pdf1.mLassoDown = false; pdf1.mLassoMove = false; boxNumMagToolTip.SetToolTip(pictureBox1, ""); }
        		if (pdf2 != null) { pdf2.mLassoDown = false; pdf2.mLassoMove = false; boxNumMagToolTip.SetToolTip(pictureBox2, ""); }
	        	boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelBoxNumMag;
	            boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Box Number Magnification";
	        	break;
	        default:
	        	boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelOff;
	            boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: No Selection";
	            break;
        }

        // Every mode change clears all selections in both panels. This is skipped, with a message,
        // when pa1 or pdf1 is null, and the mode is still changed.
        if (Pa1OrPdf1AreNull("ProcessBoxSelMode", "Selection resets will not be possible.") == false)
        {
	        // All selections are reset before the redraw, so the panels never show picks made
	        // under the previous mode.
	        boxSel.ResetSelections(boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
	        RefreshPanels();
        }
    }

    /// <summary>
    /// Shows or hides Chkbox Control Tool menu items.
    /// </summary>
    public void ProcessChkBoxCtrlMode(bool status, bool informTool, bool setBoxSelMode)
    {
        // Without a client the mode cannot be switched or reported, so nothing changes except the
        // error shown.
        if (ctClient == null)
        {
			string msg = "null ctClient:\n\n" +
						 "ProcessChkBoxCtrlMode() has detected a null ctClient.\n\n" +
						 "The Checkbox Control box selection mode cannot be processed.";
	        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msg))
	        {
                msgForm.ShowDialog(this);
	        }
        	return;
        }
        
        if (status == true)
        {
	        chkBoxCtrlToolStripMenuItem.Enabled = true;
	        // The mode is switched before the tool belt closes and the menus change. When
	        // setBoxSelMode is false, the caller keeps the current mode.
	        if (setBoxSelMode) ProcessBoxSelMode(boxSelDest.chkBoxCtrl);
            if (toolBelt != null) toolBelt.Close();   // Close toolBelt when switching to CtrlBoxSelMode.
            toolsToolStripMenuItem.Enabled = false;
            // Clicking the menu item switches page display to the checkbox view. It is clicked
            // only when enabled, so a view that is already active is not re-entered.
            if ((pdf1 != null) && chkboxPageToolStripMenuItem.Enabled) chkboxPageToolStripMenuItem.PerformClick();
            // The second panel is switched only in split-screen mode and when it holds a page.
            if (splitScreen && (pdf2 != null) && chkboxToolStripMenuItem2.Enabled) chkboxToolStripMenuItem2.PerformClick();
        }
        else
        {
	        chkBoxCtrlToolStripMenuItem.Enabled = false;
	        if (setBoxSelMode) ProcessBoxSelMode(boxSelDest.off);
            if ((pdf1 != null) && boxedPageToolStripMenuItem.Enabled) boxedPageToolStripMenuItem.PerformClick();
            if (splitScreen && (pdf2 != null) && boxedPageToolStripMenuItem2.Enabled) boxedPageToolStripMenuItem2.PerformClick();
	        // The client is told only when informTool is set, so a shutdown that the client
	        // started is not echoed back to it.
	        if (informTool) ctClient.BoxSelOff(boxSelDest.chkBoxCtrl);
	        // The tools menu comes back only when the client holds no vscode lock. Otherwise it
	        // stays disabled after leaving this mode.
	        if (ctClient.vscodeLock == false) toolsToolStripMenuItem.Enabled = true;
        }
    }

    /// <summary>
    /// Shows or hides Dataflow Retriever Tool menu items.
    /// </summary>
    public void ProcessDFRetMode(bool status, bool informTool, bool setBoxSelMode)
    {
        if (ctClient == null)
        {
			string msg = "null ctClient:\n\n" +
						 "ProcessDFRetMode() has detected a null ctClient.\n\n" +
						 "The Dataflow Retriever box selection mode cannot be processed.";
	        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msg))
	        {
                msgForm.ShowDialog(this);
	        }
        	return;
        }
        
        if (status == true)
        {
	        dfRetToolStripMenuItem.Enabled = true;
	        if (setBoxSelMode) ProcessBoxSelMode(boxSelDest.dfRetriever);
            if (toolBelt != null) toolBelt.Close();   // Close toolBelt when switching to DFRet box selection mode.
            toolsToolStripMenuItem.Enabled = false;
            if ((pdf1 != null) && boxedPageToolStripMenuItem.Enabled) boxedPageToolStripMenuItem.PerformClick();
            if (splitScreen && (pdf2 != null) && boxedPageToolStripMenuItem2.Enabled) boxedPageToolStripMenuItem2.PerformClick();
        }
        else
        {
	        dfRetToolStripMenuItem.Enabled = false;
	        if (setBoxSelMode) ProcessBoxSelMode(boxSelDest.off);
	        if (informTool) ctClient.BoxSelOff(boxSelDest.dfRetriever);
	        if (ctClient.vscodeLock == false) toolsToolStripMenuItem.Enabled = true;
        }
    }


    /// <summary>
    /// Refreshes the display of both panels, if necessary.
    /// </summary>
    public void RefreshPanels()
    {
        // pdf1 is dereferenced without a check, so callers must first pass Pa1OrPdf1AreNull or
        // know pdf1 exists.
        if (pdf1.refreshPage)
        {
            // Centering is turned off around the redraw so the view keeps its scroll position,
            // then turned back on for normal page changes.
            pdf1.centerPic = false;
            pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, false, ref pa1);
            pdf1.centerPic = true;
            pdf1.refreshPage = false;
        }
        if (splitScreen && (pdf2 != null) && (pa2 != null) && pdf2.refreshPage)
        {
            pdf2.centerPic = false;
            pdf2.ShowPage(ref docFile.hPdf, (int)pdf2.curPage, false, ref pa2);
            pdf2.centerPic = true;
            pdf2.refreshPage = false;
        }
    }

    /// <summary>
    /// Handles a right mouse click on a control or non-control box. Depending on the type of box clicked the
    /// method sends the box selection or goes to the box's control code via the ctClient.
    /// </summary>
    public void ProcessRightMouseClick(ref Pdf pdf, ref PageArray pa, Point location)
    {
        List<Field> fa = null;
        int pn;
        bool boxSelStatus = false;

        // curPage is 1-based while the field arrays are 0-based.
        pn = (int)pdf.curPage - 1;
        pa.GetFieldArrayRef(pn, ref fa);
        if (fa != null)
        {
            for (int i = 0; i < fa.Count; i++)
            {
                if (fa[i].sbox.Contains(location))
                {
                    // A negative ctrlType marks a box that is not a control. Values 0 to 3 are the
                    // control kinds handled in GotoControlCode.
                    if (fa[i].ctrlType < 0)   // non-control box click
                    {
                        if (ctClient.boxSelClient == boxSelDest.document)
                        {
                            RightCalcBoxSel rcbs = new RightCalcBoxSel(fa[i].ref_name, pn, i);
                            // The boxSel calls take the clicked panel first and the other panel
                            // second, so the arguments swap depending on which panel was clicked.
                            if (pdf.id == "pdf1") 
                            {
                                boxSelStatus = boxSel.ProcessRightCalcBoxSel(rcbs, ref pdf, ref pa, ref pdf2, ref pa2);
                            }
                            else    // must be pdf2, but check for pa1 and pdf1 null!
                            {
                            	// A click in pdf2 passes pdf1 and pa1 by ref, so they are checked
                            	// here. A pdf1 click reaches pdf2 and pa2 without that check.
                            	if (Pa1OrPdf1AreNull("ProcessRightMouseClick", "Cannot process right calc box selection.")) return; 
                                boxSelStatus = boxSel.ProcessRightCalcBoxSel(rcbs, ref pdf, ref pa, ref pdf1, ref pa1);
                            }
                            if (boxSelStatus == true)
                            {
                                RefreshPanels();
                                // toVscode is a one-shot flag set by boxSel. It is cleared before
                                // sending so the next click does not resend.
                                if (boxSel.toVscode) 
                                {
                                    boxSel.toVscode = false;
                                    ctClient.SendBoxSelections(rcbs.box);
                                    return;
                                }
                            }
                        }
                        else   // ctClient.boxSelClient != boxSelDest.document
                        {
                            string msgTxt = "Calculating Box Selection Error:\n\n" +
                                            "Calc Helper must be in Document Box Selection Mode before you can select a box to calculate.";
                            using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msgTxt))
                            {
                                msgForm.ShowDialog(this);
                            }
                        }
                        // Only the first box containing the point is handled. Overlapping boxes
                        // beneath it are ignored.
                        break;
                    }

                    // Process click on a control box.
                    RightCtrlBoxSel rcs = new RightCtrlBoxSel(fa[i].ref_name, pn, i, fa[i].ctrlType);
                    if (pdf.id == "pdf1") 
                    {
                        boxSelStatus = boxSel.ProcessRightCtrlBoxSel(rcs, ref pdf, ref pa, ref pdf2, ref pa2, ref docFile);
                    }
                    else
                    {
                        boxSelStatus = boxSel.ProcessRightCtrlBoxSel(rcs, ref pdf, ref pa, ref pdf1, ref pa1, ref docFile);
                    }
                    if (boxSelStatus == true)
                    {
                        GotoControlCode(rcs);
                        // A failed control selection falls through to the break without jumping to
                        // code.
                        return;     // Return here for control box. This is the only exit method here for each control box selection.
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Formats a search pattern for the code of a selected control box and asks the ctClient to go to that code.
    /// </summary>
    public void GotoControlCode(RightCtrlBoxSel ctrlBoxSel)
    {
        string srchPtn = "";

        // An unknown ctrlType leaves the pattern empty, so no GotoCode request is sent.
        switch (ctrlBoxSel.ctrlType)
        {
            case 0: srchPtn = ctrlBoxSel.box;   // Checkbox
                break;
            // The negative lookahead (?!=) skips comparisons such as box == value, so only
            // assignments match.
            case 1: srchPtn = string.Format(@"^\s*{0}\s*=(?!=).+", ctrlBoxSel.box);  // Assignment
                break;
            // This matches setValue calls whose value is this box name, or a ternary that picks
            // between it and another box name. The name is inserted unescaped, so it must contain
            // no regex metacharacters.
            case 2: srchPtn = string.Format(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,(\s*[""']{0}[""'](?!\s*,\s*({0}|"""")))|(((.+\?\s*[""']{0}[""']\s*:\s*[""']box\d+_\d+[""'])|(.+\?\s*[""']box\d+_\d+[""']\s*:\s*[""']{0}[""']))(?!\s*\)?\s*,\s*box\d+_\d+))", ctrlBoxSel.box);  // StorageManager.setValue() code
                break;
            case 3: srchPtn = string.Format(@"^\s*{0}\s*=(?!=).+", ctrlBoxSel.box);  // custom control
                break;
        }

        if (srchPtn.Length > 0) 
    	{
    		// Only the checkbox case sends a plain box name. Its two flags are true, while the
    		// regex patterns send false.
    		if (ctrlBoxSel.ctrlType > 0) ctClient.GotoCode(false, false, srchPtn);
    		else ctClient.GotoCode(true, true, srchPtn);
    	}
    }

    /// <summary>
    /// Handles events passed by the Tool Belt. If Clear All, Clear Operand Box Selections, or Clear Box
    /// Selections are selected, the matching selections are reset and the panels are refreshed.
    /// </summary>
    /// <param name="sender"></param> ToolBelt Object
    /// <param name="e"></param> ToolBeltArgs Object
    private void toolBelt_ToolBeltEvent(object sender, ToolBeltArgs e)
    {
        if (e != null)
        {
        	// Every event here resets selections through pa1 and pdf1, so a null stops the whole
        	// event.
        	if (Pa1OrPdf1AreNull("toolBelt_ToolBeltEvent", "Can not handle the Tool Belt event.")) return;
            switch (e.eventType)
            {
                case tbEvent.clearAllSel:
                    boxSel.ResetSelections(boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                    break;
                case tbEvent.clearOpWaitSel:
                	boxSel.ResetSelections(boxSelTypes.leftToolBeltOpWaits, ref pa1, ref pdf1, ref pa2, ref pdf2);
                	break;
                case tbEvent.clearBoxSel:
                    // The boxes to drop are queued in unselLeftBoxes before the reset, which
                    // processes that list.
                    boxSel.unselLeftBoxes.AddRange(e.boxSel);
                	boxSel.ResetSelections(boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                    break;
                default: break;
            }
            RefreshPanels();
        }
    }
    
    /// <summary>
    /// Tests for null pa1 and pdf1 objects (in that order) and handles an error message. MUST BE CALLED
    /// BEFORE BEING USED ANYWHERE IN OBJECT METHODS!!!
    /// </summary>
    /// <param name="fcnName"></param> name of the calling method
    /// <param name="consequence"></param> text appended to the error message
    public bool Pa1OrPdf1AreNull(string fcnName, string consequence)
    {
    	bool isNull = false;
    	string msgTxt = "";   
    	// Only the first null is reported, so the user sees at most one dialog per call.
    	if (pa1 == null) 
        {
			msgTxt = string.Format("null pa1:\n\n{0}() has detected a null pa1.\n\n{1}", fcnName, consequence);        
	        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msgTxt))
	        {
                msgForm.ShowDialog(this);
	        }
        	isNull = true;
        }
    	else if (pdf1 == null)
        {
			msgTxt = string.Format("null pdf1:\n\n{0}() has detected a null pdf1.\n\n{1}", fcnName, consequence);        
	        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msgTxt))
	        {
                msgForm.ShowDialog(this);
	        }
        	isNull = true;
        }
    	return isNull;
    }
    
    public void ProcessDocBoxSelStartupMode(bool enable)
    {
        if (enable == true)
        {
            Properties.Settings.Default.DocBoxSelMode = true;
            docBoxSelModeAtStartupToolStripMenuItem.Text = "Disable 'Document Box Selection Mode' At Startup";
        }
        else
        {
            Properties.Settings.Default.DocBoxSelMode = false;
            docBoxSelModeAtStartupToolStripMenuItem.Text = "Enable 'Document Box Selection Mode' At Startup";
        }
        // The setting is saved at once, so the choice outlasts a crash before exit.
        Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Processes a left mouse click for Box Number Magnification. If another box number is currently selected,
    /// it resets selections via boxSel.ResetSelections(). Then it selects the clicked box via
    /// boxSel.ProcessLeftBoxSel(). The panels are refreshed if either call changed the selections, and the
    /// box number is shown in the tooltip of the clicked panel.
    /// </summary> 
    /// <param name="pdf"></param> left mouse click Pdf Object
    /// <param name="pa"></param> left mouse click PageArray Object
    /// <param name="location"></param> left mouse click location in left or right panels
    public void ProcessLeftMouseBoxNumMagClick(ref Pdf pdf, ref PageArray pa, Point location)
    {
        List<Field> fa = null;
        List<LeftBoxSel> boxSelList = new List<LeftBoxSel>();
        LeftBoxSel leftSel;
        bool needRefresh = false;
        int pn;
        // These keep the index and name of the hit box. An empty name afterwards means the click
        // hit no box.
        int bi = -1;
        string boxNum = "";

        pn = (int)pdf.curPage - 1;
        pa.GetFieldArrayRef(pn, ref fa);
        if (fa != null)
        {
            for (int i = 0; i < fa.Count; i++)
            {
                if (fa[i].sbox.Contains(location))
                {
                	boxNum = fa[i].ref_name;
                	bi = i;
                	break;
                }
            }
            if (boxNum.Length > 0)
            {
            	// Clicking a different box clears the magnified one first, so at most one box
            	// number stays selected. Clicking the same box keeps it.
            	if ((boxSel.unselLeftBoxes.Count > 0) && (boxSel.unselLeftBoxes.Contains(boxNum) == false))
            	{
            		if (Pa1OrPdf1AreNull("ProcessLeftMouseClick", "Can not handle box unselection.") == false)
            		{
				        boxSel.ResetSelections(boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
				        needRefresh = true;
            		}
            	}
            	// An already selected box is not sent again, but its tooltip is still refreshed
            	// below.
            	if (boxSel.leftBoxSelDict.ContainsKey(boxNum) == false)
            	{
	                leftSel = new LeftBoxSel(boxNum, pn, bi); 
					boxSelList.Add(leftSel);
	                if (boxSel.ProcessLeftBoxSel(ref boxSelList, ref pdf1, ref pa1, ref pdf2, ref pa2))
	                {
	                	// The name is recorded only when the selection succeeded, so the next
	                	// click's reset covers just what was actually selected.
	                	boxSel.unselLeftBoxes.Add(boxNum);   //add box num to unselLeftBoxes only if it's not already selected
					    needRefresh = true;
	                }
            	}
            	if (needRefresh) RefreshPanels();
            	if (pdf.id == "pdf1") boxNumMagToolTip.SetToolTip(pictureBox1, boxNum);
            	else boxNumMagToolTip.SetToolTip(pictureBox2, boxNum);
            }
        }
    }

    private void boxNumMagToolTip_Popup(object sender, PopupEventArgs e)
    {
        if (e.AssociatedControl == pictureBox1 || e.AssociatedControl == pictureBox2)
        {
            // The size is measured with the same font and size used in Draw, so the text fits the
            // box exactly.
            using (Font f = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold))
            {
                e.ToolTipSize = TextRenderer.MeasureText(boxNumMagToolTip.GetToolTip(e.AssociatedControl), f);
            }
        }
    }

    private void boxNumMagToolTip_Draw(object sender, DrawToolTipEventArgs e)
    {
        if (e.AssociatedControl == pictureBox1 || e.AssociatedControl == pictureBox2)
        {
            e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
            // The light top-left and dark bottom-right edges give a raised 3D border. The -1 keeps
            // the lines inside the bounds.
            e.Graphics.DrawLines(SystemPens.ControlLightLight, new Point[] { new Point(0, e.Bounds.Height - 1), 
                                                                             new Point(0, 0), 
                                                                             new Point(e.Bounds.Width - 1, 0) });
            e.Graphics.DrawLines(SystemPens.ControlDarkDark, new Point[] { new Point(0, e.Bounds.Height - 1), 
																		   new Point(e.Bounds.Width - 1, e.Bounds.Height - 1), 
																		   new Point(e.Bounds.Width - 1, 0) });
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				// Hotkey prefix processing is turned off so an '&' in a name is drawn as written.
				sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				sf.FormatFlags = StringFormatFlags.NoWrap;
				using (Font f = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold))
				{
		            e.Graphics.DrawString(e.ToolTipText, f, SystemBrushes.ActiveCaptionText, e.Bounds, sf);
		        }                       
            }
        }
    }

    #endregion Private/Public Methods
}
}
