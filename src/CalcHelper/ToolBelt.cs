/*
 * Runs a four-tab tool window that turns box selections into code text and lets the user jump to
 * or insert code. Box names arrive through the static Form1.BoxSel and BoxSelections.BoxUnSelEvent
 * events. They are either sent at once or buffered in the shared _boxSel.toolBeltOpWaitBoxes list,
 * which stays buffered until an operator, operator lock or individually boxed button formats them
 * with _boxSel.boxSelFormats and joins them. The result goes out through
 * _ctClient.SendBoxSelections. Operator lock state lives in _boxSel and outlasts the form, while
 * the one-shot format state belongs to this form and is consumed by the next send. The navigator
 * and picker tabs index into lists and dictionaries held by _docFile, and clear requests leave
 * through the static ToolBeltEvent.
 */
#region ********** HEADER COMMENTS and IMPORTS  **********
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Selections;

using PdfDocument;
using FenteRix;

using CTNet;
#endregion ********** HEADER COMMENTS and IMPORTS  **********


namespace CalcHelper
{
    public class ToolBelt : Form
    {
        #region Private and Public Variables
        /// <summary>
        /// Supplies the navigator lists, control arrays and both snippet dictionaries; list
        /// positions in this form index straight into its collections.
        /// </summary>
        private PdfDocument.DocFile _docFile;
        /// <summary>
        /// Outbound channel: box text, grouping keys, code navigation and snippet insertion all go
        /// through this client, and its boxSelClient decides whether snippets may be inserted.
        /// </summary>
        private CTNet.CTClient _ctClient;
        /// <summary>
        /// Shared selection state: the wait list, operator lock, format strings and selected format
        /// index, and the left-box lookup used for individually boxed ordering.
        /// </summary>
        private Selections.BoxSelections _boxSel;
        /// <summary>
        /// Maps a variable name to the number of boxes posted into it by a POST Calc To Variable;
        /// Calc From Variable compares against it. It lives only as long as this form instance.
        /// </summary>
        public Dictionary<string, int> indBoxedVarDict = new Dictionary<string, int>();
        /// <summary>
        /// Page data whose field arrays give the box coordinates that OrderIndBoxed sorts and
        /// aligns.
        /// </summary>
        private FenteRix.PageArray _pa;
        /// <summary>
        /// Mirrors the visible tab; written both by SelectTabPage and by the tab control's Selected
        /// handler.
        /// </summary>
        public tbTabPage tabPage;
        /// <summary>
        /// Current one-shot format, or none. Its position among the enum values is used as the
        /// index into _boxSel.boxSelFormats.
        /// </summary>
        public boxSelOneShot bsOneShotState;
        /// <summary>
        /// Reset to -1 after binding, updated on every click, and clamped to the list length in
        /// SetCodeNavListSel.
        /// </summary>
        public int codeNavFcnListIndex;   // Holds the index of the selected Code Nav Functions element.
        public int codeNavComListIndex;   // Holds the index of the selected Code Nav Comments element.
        public int codeNavOrphanListIndex;   // Holds the index of the selected Code Nav Orphan Boxes element.
        #endregion Private and Public Variables

        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolBeltExitBtn;
        private Label boxSelMsg1Label;
        /// <summary>
        /// Read-only display of the waiting boxes, joined with ", ". BoxSelections_UnSel parses it
        /// back, so its text must stay in that form.
        /// </summary>
        private RichTextBox boxSelTextBox;
        private Label boxSelMsg2Label;
        private GroupBox opLockGroupBox;
        private Button boxSelOpLockDivBtn;
        private Button boxSelOpLockMinusBtn;
        private Button boxSelOpLockMultBtn;
        private Button boxSelOpLockPlusBtn;
        private GroupBox OpGroupBox;
        private Button boxSelDivBtn;
        private Button boxSelMultBtn;
        private Button boxSelMinusBtn;
        private Button boxSelPlusBtn;
        private ToolStrip toolStrip3;
        /// <summary>
        /// Its item order matches the first five boxSelOneShot values, so its SelectedIndex can be
        /// used as a format index.
        /// </summary>
        private ToolStripComboBox boxFormatComboBox;
        private TabControl toolBeltTabCtrl;
        private TabPage boxSelTab;
        private TabPage codeNavTab;
        private TabPage snipPickTab;
        private TabPage fcnPickTab;
        private Label codeNavSelLbl;
        private Panel codeNavMainPnl;
        private Panel comMarkerPnl;
        private ListBox comMarkerList;
        private Label comMarkerLbl;
        private Panel docFcnPnl;
        private ListBox docFcnList;
        private Label docFcnLbl;
        private Panel ctrlArrayPnl;
        private ListBox ctrlArrayList;
        private Label ctrlArrayLbl;
        private Panel orphanBoxPnl;
        private ListBox orphanBoxList;
        private Label orphanBoxLbl;
        private ToolStripButton box_to_fToolBtn;
        private ToolStripButton box_to_iToolBtn;
        private ToolStripButton boxNoFormatToolBtn;
        private ToolStripButton box_to_f_absToolBtn;
        private Button boxSelCommaBtn;
        private GroupBox indBoxedGrpBox;
        private Panel panel1;
        private Label indBoxPrecLbl;
        /// <summary>
        /// The item text is parsed for the number of digits after the dot; "POST" has no dot and
        /// selects the posting variant.
        /// </summary>
        private ComboBox indBoxPrecComboBox;
        private Panel indBoxVarPnl;
        private TextBox indBoxVarTxtBox;
        private Label indBoxVarLbl;
        private Button indBoxCalcFromVarBtn;
        private Button indBoxCalcToVarBtn;
        private Button boxSelAbortBtn;
        private GroupBox groupingGroupBox;
        private Button grpParenBtn;
        private Button grpCurlyBraceBtn;
        private Button grpBracketBtn;
        private Button boxSelClearAllBtn;
        private ToolStripButton boxUnformatQuotedToolBtn;
        private Label boxSelMsg3Label;
        private ToolStripSeparator toolStripSeparator2;
        private Button grpDollCurlyBraceBtn;
        private Panel snipPickMainPnl;
        private Panel snipPrefixPnl;
        private ListBox snipPrefixList;
        private Label snipPrefixLbl;
        private Panel snipCatPnl;
        private ListBox snipCatList;
        private Label snipCatLbl;
        private Panel snipDescPnl;
        private TextBox snipDescTextBox;
        private Label snipDescLbl;
        private Panel snipCodePnl;
        private TextBox snipCodeTextBox;
        private Label snipCodeLbl;
        private Label snipPickSelLbl;
        private Button snipInsertBtn;
        private Panel fcnPickMainPnl;
        private Button insertFcnCallBtn;
        private Panel fcnPnl;
        private ListBox fcnNameList;
        private Label fcnNameLbl;
        private Panel fcnCallDescPnl;
        private TextBox fcnCallDescTextBox;
        private Label fcnCallDescLbl;
        private Panel fcnCallPnl;
        private TextBox fcnCallTextBox;
        private Label fcnCallLbl;
        private Label fcnSnipPickSelLbl;
        private Panel fcnDescPnl;
        private TextBox fcnDescTextBox;
        private Label fcnDescLbl;
        private Panel fcnCodePnl;
        private TextBox fcnCodeTextBox;
        private Button insertFcnCodeBtn;
        private Label fcnCodeLbl;
        #endregion Designer Variables

        #region Public Enums
        /// <summary>
        /// Values 0 to 4 follow the boxFormatComboBox item order and are used as indexes into
        /// _boxSel.boxSelFormats. Reordering them changes which format each button produces, and
        /// none must stay outside that range.
        /// </summary>
        public enum boxSelOneShot
        {
            boxToF = 0,
            boxToI = 1,
            box = 2,
            boxQuoted = 3,
            boxToFAbs = 4,
            none = 5,
        }

        /// <summary>
        /// all is handled only by CodeNavListSelectMode's default branch; SetCodeNavListSel ignores
        /// it.
        /// </summary>
        public enum codeNavList
        {
            all = 0,
            docFcns = 1,
            comMrkrs = 2,
            orphBoxes = 3,
        }

        /// <summary>
        /// Order matches the tab pages added to toolBeltTabCtrl, which toolBeltTabCtrl_Selected
        /// relies on when mapping SelectedIndex back to a value.
        /// </summary>
        public enum tbTabPage
        {
            boxSel = 0,
            codeNav = 1,
            fcnPick = 2,
            snipPick = 3,
        }
        #endregion Public Enums

        #region Event Handlers and Event Routers
        /// <summary>
        /// Static, so every subscriber hears every ToolBelt instance. It carries clearBoxSel,
        /// clearOpWaitSel and clearAllSel requests for the owner to act on.
        /// </summary>
        public static event EventHandler<ToolBeltArgs> ToolBeltEvent;

        /// <summary>
        /// With no subscribers the event is dropped silently.
        /// </summary>
        protected virtual void OnToolBeltEvent(ToolBeltArgs e)
        {
            if (ToolBeltEvent != null)
            {
                ToolBeltEvent(this, e);
            }
        }
        #endregion Event Handlers and Event Routers

        #region Constructors and Destructors
        /// <summary>
        /// Stores references to the caller's objects, so selection state changed here is seen by
        /// the rest of the program. InitializeComponent must run before SetupTabPages, which fills
        /// controls. Each construction adds handlers to the two static events.
        /// </summary>
        public ToolBelt(ref Selections.BoxSelections boxSel, ref CTNet.CTClient ctClient, ref PdfDocument.DocFile docFile, 
                        ref FenteRix.PageArray pa, tbTabPage tp)
        {
            InitializeComponent();
            this._boxSel = boxSel;
            this._ctClient = ctClient;
            this._docFile = docFile;
            this._pa = pa;
            SetupTabPages();
            SelectTabPage(tp);
            Form1.BoxSel += Form1_CalcToolBoxSel;
            BoxSelections.BoxUnSelEvent += BoxSelections_UnSel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Constructors and Destructors

        #region Public Methods
        /// <summary>
        /// true maps to single selection and false to none; codeNavList.all, or any value not
        /// listed, applies the mode to all three lists.
        /// </summary>
        public void CodeNavListSelectMode(codeNavList listId, bool mode)
        {

            SelectionMode newMode = mode ? SelectionMode.One : SelectionMode.None;

            switch (listId) 
            {
                case codeNavList.docFcns:
                    docFcnList.SelectionMode = newMode;
                    break;
                case codeNavList.comMrkrs:
                    comMarkerList.SelectionMode = newMode;
                    break;
                case codeNavList.orphBoxes:
                    orphanBoxList.SelectionMode = newMode;
                    break;
                default:
                    docFcnList.SelectionMode = newMode;
                    comMarkerList.SelectionMode = newMode;
                    orphanBoxList.SelectionMode = newMode;
                    break;
            }
            return;
        }

        /// <summary>
        /// Clamps the stored index to the last item before selecting it. For example, a stored 7
        /// with 5 items becomes 4, and an empty list gives -1, which clears the selection. A stored
        /// -1 passes through and also leaves nothing selected.
        /// </summary>
        public void SetCodeNavListSel(codeNavList listId)
        {
            switch (listId)
            {
                case codeNavList.docFcns:
                    if (codeNavFcnListIndex > (docFcnList.Items.Count - 1))
                    {
                        codeNavFcnListIndex = docFcnList.Items.Count - 1;
                    }
                    docFcnList.SelectedIndex = codeNavFcnListIndex;
                    break;
                case codeNavList.comMrkrs:
                    if (codeNavComListIndex > (comMarkerList.Items.Count - 1))
                    {
                        codeNavComListIndex = comMarkerList.Items.Count - 1;
                    }
                    comMarkerList.SelectedIndex = codeNavComListIndex;
                    break;
                case codeNavList.orphBoxes:
                    if (codeNavOrphanListIndex > (orphanBoxList.Items.Count - 1))
                    {
                        codeNavOrphanListIndex = orphanBoxList.Items.Count - 1;
                    }
                    orphanBoxList.SelectedIndex = codeNavOrphanListIndex;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Records the page first and then switches tabs; the switch also fires
        /// toolBeltTabCtrl_Selected, which writes the same value again.
        /// </summary>
        public void SelectTabPage (tbTabPage tp)
        {
            tabPage = tp;
            switch (tp) 
            {
                case tbTabPage.boxSel:
                    toolBeltTabCtrl.SelectedTab = boxSelTab;
                    break;
                case tbTabPage.codeNav:
                    toolBeltTabCtrl.SelectedTab = codeNavTab;
                    break;
                case tbTabPage.fcnPick:
                    toolBeltTabCtrl.SelectedTab = fcnPickTab;
                    break;
                case tbTabPage.snipPick:
                    toolBeltTabCtrl.SelectedTab = snipPickTab;
                    break;
                default:
                    break;
            }
        }

        public void Test()
        {
        }
        #endregion Public Methods

        #region Event Handlers
        /// <summary>
        /// Removes unselected boxes from the waiting set. The text box is the source here: its text
        /// is split on commas after spaces are removed, empty entries dropped, and the wait list is
        /// rebuilt from what remains. Box names therefore must not contain commas or spaces.
        /// </summary>
        public void BoxSelections_UnSel(object sender, BoxUnSelArgs e)
        {
            // Starts empty so that an event with no boxes changes nothing.
            List<string> boxList = new List<string>();
            if (e != null && e.boxes != null && e.boxes.Count > 0)
            {
                // Brings the Box Selector tab forward so the user sees the wait list shrink.
                if ( tabPage != tbTabPage.boxSel) 
                {
                    SelectTabPage(tbTabPage.boxSel);
                }
                // Example: text "box1_1, box1_2, box1_3" becomes the list [box1_1, box1_2,
                // box1_3].
                boxList = boxSelTextBox.Text.Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (string b in e.boxes)
                {
                    if (boxList.Contains(b))
                    {
                        // List.Remove drops only the first match, so a name listed twice loses one
                        // copy per unselect.
                        boxList.Remove(b);
                    }

                }
                // The shared wait list is rebuilt from the parsed text rather than edited in
                // place, keeping the display and the list identical.
                _boxSel.toolBeltOpWaitBoxes.Clear();
                if (boxList.Count > 0)
                {
                    // Continuing the example, unselecting box1_2 leaves the text "box1_1, box1_3".
                    boxSelTextBox.Text = String.Join(", ", boxList);
                    _boxSel.toolBeltOpWaitBoxes.AddRange(boxList);
                } else
                {
                    // The wait list was already cleared above, so false only resets the labels,
                    // the text box and the enabled state.
                    ResetBoxSelOpWait(false);
                }
            }

        }

        /// <summary>
        /// Routes an incoming batch by its command string; a null event, a null list, an empty list
        /// or an unknown command does nothing.
        /// </summary>
        public void Form1_CalcToolBoxSel(object sender, Form1.BoxSelArgs e)
        {
            string errMsg = "";
            if (e != null && e.boxes != null && e.boxes.Count > 0)
            {
                if (tabPage != tbTabPage.boxSel)
                {
                    SelectTabPage(tbTabPage.boxSel);
                }
                switch (e.cmd)
                {
                    case "MultiBoxWait":
                        // Wait modes only buffer the boxes; nothing is sent until an operator or
                        // individually boxed button acts on them.
                        ProcessBoxSelWait(e.boxes);
                        break;
                    case "MultiBoxOpLockOneShot":
                        // Both an operator lock and a one-shot format must be set. The lock is
                        // checked first, so when both are missing only the lock message appears.
                        if (_boxSel.bsOpLockState == boxSelOpLock.none)
                        {
                            errMsg = "Multi Box - Operator Lock State Error:\n\n" +
                                "Tool Belt Box Selector received box selections expecting the Operator Lock to be set, however it is not set.\n\n" +
                                "Boxes will be unselected and not processed.";
                        }
                        else if (bsOneShotState == boxSelOneShot.none)
                        {
                            errMsg = "Multi Box - Format One Shot Error:\n\n" +
                                "Tool Belt Box Selector received box selections expecting a Box Format One Shot button to be set, however that is not the case.\n\n" +
                                "Boxes will be unselected and not processed.";
                        }
                        // On error nothing is sent; instead a clearBoxSel event carrying a copy of
                        // the boxes asks the owner to unselect them.
                        if (errMsg.Length > 0)
                        {
                            ToolBeltArgs clrArgs = new ToolBeltArgs();
                            using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                            {
                                msgForm.ShowDialog(this);
                            }
                            clrArgs.eventType = tbEvent.clearBoxSel;
                            // A new list is passed so handlers cannot change e.boxes.
                            clrArgs.boxSel = new List<string>(e.boxes);
                            OnToolBeltEvent(clrArgs);
                        }
                        else
                        {
                            ProcessMultiBoxOpLockOneShot(e.boxes);
                        }
                        break;
                    case "SingleBoxWait":
                        ProcessBoxSelWait(e.boxes);
                        break;
                    case "SingleBoxOneShot":
                        // Only boxes[0] is used on the success path; any further entries are
                        // ignored.
                        if (bsOneShotState == boxSelOneShot.none)
                        {
                            ToolBeltArgs clrArgs = new ToolBeltArgs();
                            errMsg = "Single Box - Box Format One Shot Error:\n\n" +
                                "Tool Belt Box Selector received a box selection expecting a Box Format One Shot button to be set, however that is not the case.\n\n" +
                                "Box will be unselected and not processed.";
                            using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                            {
                                msgForm.ShowDialog(this);
                            }
                            clrArgs.eventType = tbEvent.clearBoxSel;
                            clrArgs.boxSel = new List<string>(e.boxes);
                            OnToolBeltEvent(clrArgs);
                        }
                        else
                        {
                            ProcessSingleBoxOneShot(e.boxes[0]);
                        }
                        break;
                    default:
                        break;
                }
            } 
        }

        /// <summary>
        /// Expects a one-shot state other than none, which Form1_CalcToolBoxSel checks. Example:
        /// boxToI sits at position 1, so boxSelFormats[1] is used with the box name as argument 0.
        /// The one-shot is cleared before sending, so the next box uses no one-shot.
        /// </summary>
        public void ProcessSingleBoxOneShot(string box)
        {
            string sendStr = "";
            int i = 0;

            i = Array.IndexOf(Enum.GetValues(bsOneShotState.GetType()), bsOneShotState);
            sendStr = string.Format(_boxSel.boxSelFormats[i], box);
            ResetOneShotButton();
            _ctClient.SendBoxSelections(sendStr);
        }

        /// <summary>
        /// Expects both a lock and a one-shot. Example: boxes [a, b, c], lock add and format F give
        /// "F(a) + F(b) + F(c)". The operator goes only between items, so a single box is sent with
        /// no operator.
        /// </summary>
        public void ProcessMultiBoxOpLockOneShot(List<string> boxes)
        {
            string boxFormat = "";
            string opStr = "";
            string calcStr = "";
            int i = 0;

            // A lock of none leaves opStr empty; the caller rejects that case before calling.
            switch (_boxSel.bsOpLockState)
            {
                case boxSelOpLock.add:
                    opStr = " + ";
                    break;
                case boxSelOpLock.div:
                    opStr = " / ";
                    break;
                case boxSelOpLock.mult:
                    opStr = " * ";
                    break;
                case boxSelOpLock.sub:
                    opStr = " - ";
                    break;
                default:
                    break;
            }

                  
            i = Array.IndexOf(Enum.GetValues(bsOneShotState.GetType()), bsOneShotState);
            boxFormat = _boxSel.boxSelFormats[i];
            for (int j = 0; j < boxes.Count; j++)
            {
                if (j < (boxes.Count-1))
                {
                    calcStr += string.Format(boxFormat, boxes[j]) + opStr;
                } else
                {
                    calcStr += string.Format(boxFormat, boxes[j]);
                }     
            }
            ResetOneShotButton();
            _ctClient.SendBoxSelections(calcStr);
        }


        /// <summary>
        /// Formats every waiting box and joins them with opStr. A set one-shot wins over the
        /// combo-box format and is consumed; otherwise the format chosen in boxFormatComboBox is
        /// used. The text is built before ResetBoxSelOpWait(true) empties the list, so that order
        /// must stay.
        /// </summary>
        public void ProcessOpWaitBoxes(string opStr)
        {
            string boxFormat = "";
            string calcStr = "";
            int i;

            if (bsOneShotState != boxSelOneShot.none)
            {
                i = Array.IndexOf(Enum.GetValues(bsOneShotState.GetType()), bsOneShotState);
                ResetOneShotButton();
            }
            else
            {
                i = _boxSel.boxSelFormatsIndex;
            }
            boxFormat = _boxSel.boxSelFormats[i];
            for (int j = 0; j < _boxSel.toolBeltOpWaitBoxes.Count; j++)
            {
                if (j < (_boxSel.toolBeltOpWaitBoxes.Count - 1))
                {
                    calcStr += string.Format(boxFormat, _boxSel.toolBeltOpWaitBoxes[j]) + opStr;
                }
                else
                {
                    calcStr += string.Format(boxFormat, _boxSel.toolBeltOpWaitBoxes[j]);
                }
            }
            // Clears the list and display before sending, so the next selection starts a new
            // batch.
            ResetBoxSelOpWait(true);
            _ctClient.SendBoxSelections(calcStr);
        }

        /// <summary>
        /// Appends a batch to the wait list. Only the first batch, when the list is still empty,
        /// shows the prompts and enables Abort and the individually boxed group.
        /// </summary>
        public void ProcessBoxSelWait(List<string> boxes)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count == 0)
            {
                boxSelMsg1Label.Text = "Option1: Click an 'Operator Lock' or an 'Operators/Separators' Button to apply to these boxes";
                boxSelMsg2Label.Text = "Option2: Use the 'Individually Boxed Calcs' area if these are individually boxed boxes";
                boxSelMsg3Label.Text = "Click the 'Abort Selections' button to cancel these selections";
                boxSelAbortBtn.Enabled = true;
                indBoxedGrpBox.Enabled = true;
            }
            // A ", " separator is added only when text already exists, so the display parses
            // cleanly in BoxSelections_UnSel.
            boxSelTextBox.AppendText((boxSelTextBox.Text.Length > 0 ? ", " : "") + String.Join(", ", boxes));
            _boxSel.toolBeltOpWaitBoxes.AddRange(boxes);
            // Takes focus so that the keypad shortcuts in ProcessCmdKey reach this form.
            this.Focus();
        }

        /// <summary>
        /// With false, the shared wait list is left as it is; Abort and the unselect path use
        /// false.
        /// </summary>
        public void ResetBoxSelOpWait(bool clearWaitList)
        {
            boxSelMsg1Label.Text = "";
            boxSelMsg2Label.Text = "";
            boxSelMsg3Label.Text = "";
            boxSelTextBox.Clear();
            if(clearWaitList)
            {
                _boxSel.toolBeltOpWaitBoxes.Clear();
            }
            boxSelAbortBtn.Enabled = false;
            indBoxedGrpBox.Enabled = false;
        }

        /// <summary>
        /// Restores the lit one-shot button's color and sets the state to none; when the state is
        /// already none, no button changes.
        /// </summary>
        private void ResetOneShotButton() {

            switch (bsOneShotState)
            {
                case boxSelOneShot.box:
                    boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxQuoted:
                    boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxToF:
                    box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxToFAbs:
                    box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxToI:
                    box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
            }
            bsOneShotState = boxSelOneShot.none; 
        }

        /// <summary>
        /// Three cases: when unlocked, lock to the clicked operator; clicking the same operator
        /// unlocks; clicking a different one unlights the old button and moves the lock. The
        /// clicked button is then painted Lime when locked or ControlLight when not.
        /// </summary>
        private void ProcessOpLockButton(boxSelOpLock opLockBtn)
        {
            bool toggleState = true;
            // Captured before the state changes, because the flush below must happen only when a
            // lock is newly set.
            bool wasUnlocked = _boxSel.bsOpLockState == boxSelOpLock.none ? true : false;

            if (_boxSel.bsOpLockState == boxSelOpLock.none)
            {
                _boxSel.bsOpLockState = opLockBtn;
            }
            else if (_boxSel.bsOpLockState == opLockBtn)
            {
                _boxSel.bsOpLockState = boxSelOpLock.none;
                toggleState = false;
            }
            else
            {
                switch (_boxSel.bsOpLockState)
                {
                    case boxSelOpLock.div:
                        boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOpLock.mult:
                        boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOpLock.sub:
                        boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOpLock.add:
                        boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                }
                _boxSel.bsOpLockState = opLockBtn;
            }

            switch (opLockBtn)
            {
                case boxSelOpLock.div:
                    if (toggleState)
                    {
                        boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOpLock.mult:
                    if (toggleState)
                    {
                        boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOpLock.sub:
                    if (toggleState)
                    {
                        boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOpLock.add:
                    if (toggleState)
                    {
                        boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
            }

            // If toolbelt operatorWaitBoxes exist, process them immediately if setting the opLockState.
            if (wasUnlocked && (_boxSel.toolBeltOpWaitBoxes.Count > 0))
            {
                string opStr = "";
                if (_boxSel.toolBeltOpWaitBoxes.Count > 1)
                {
                    switch (opLockBtn)
                    {
                        case boxSelOpLock.add:
                            opStr = " + ";
                            break;
                        case boxSelOpLock.div:
                            opStr = " / ";
                            break;
                        case boxSelOpLock.mult:
                            opStr = " * ";
                            break;
                        case boxSelOpLock.sub:
                            opStr = " - ";
                            break;
                        default:
                            break;
                    }
                }
                ProcessOpWaitBoxes(opStr);
            }
        }

        /// <summary>
        /// The lock survives in _boxSel across form instances, so a newly opened form repaints the
        /// locked button to match.
        /// </summary>
        private void SetupBoxSelOpLock()
        {
            switch (_boxSel.bsOpLockState)
            {
                case boxSelOpLock.div:
                    boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
                case boxSelOpLock.mult:
                    boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
                case boxSelOpLock.sub:
                    boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
                case boxSelOpLock.add:
                    boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
            }
        }

        /// <summary>
        /// Same three-way toggle as ProcessOpLockButton, but for formats and without sending
        /// anything. The state is used by the next send path and then cleared by
        /// ResetOneShotButton.
        /// </summary>
        private void ProcessOneShotButton(boxSelOneShot oneShotBtn)
        {
            bool toggleState = true;

            if (bsOneShotState == boxSelOneShot.none)
            {
                bsOneShotState = oneShotBtn;
            }
            else if (bsOneShotState == oneShotBtn)
            {
                bsOneShotState = boxSelOneShot.none;
                toggleState = false;
            }
            else
            {
                switch (bsOneShotState)
                {
                    case boxSelOneShot.box:
                        boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxQuoted:
                        boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxToF:
                        box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxToFAbs:
                        box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxToI:
                        box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                }
                bsOneShotState = oneShotBtn;
            }

            switch (oneShotBtn)
            {
                case boxSelOneShot.box:
                    if (toggleState)
                    {
                        boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxQuoted:
                    if (toggleState)
                    {
                        boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxToF:
                    if (toggleState)
                    {
                        box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxToFAbs:
                    if (toggleState)
                    {
                        box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxToI:
                    if (toggleState)
                    {
                        box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
            }
        }

        private void SetupTabPages()
        {
            // Setting this index fires SelectedIndexChanged, which writes the same value back to
            // _boxSel.
            boxFormatComboBox.SelectedIndex = _boxSel.boxSelFormatsIndex;
            indBoxPrecComboBox.SelectedIndex = 2;       // Default to designation specific 9.99 value.
            // The one-shot is reset for each new form, while the operator lock is restored below.
            bsOneShotState = boxSelOneShot.none;

            if (_boxSel.bsOpLockState != boxSelOpLock.none)
            {
                SetupBoxSelOpLock();
            }

            // Exactly one item is added per entry, so a list index stays valid in
            // _docFile.ctrlArrays for ctrlArrayList_Click even when a friendly label replaces the
            // entry text.
            foreach (string arr in _docFile.ctrlArrays)
            {
                if (arr.Contains("getCheckBoxList"))
                {
                    ctrlArrayList.Items.Add("Check Box Control");
                }
                else if (arr.Contains("calc_controlled"))
                {
                    ctrlArrayList.Items.Add("Calc Controlled");
                }
                else
                {
                    ctrlArrayList.Items.Add(arr);
                }
            }

            // Selection is turned off once the lists are bound and turned back on afterwards, so
            // binding leaves no item selected. The stored indices are then set to -1 to match.
            docFcnList.DataSource = _docFile.codeNavDocFcns;
            comMarkerList.DataSource = _docFile.codeNavComMarkers;
            orphanBoxList.DataSource = _docFile.codeNavOrphanBoxes;
            CodeNavListSelectMode(codeNavList.all, false);
            CodeNavListSelectMode(codeNavList.all, true);
            // SetCodeNavListSel then sees -1 and leaves nothing selected until the user clicks.
            codeNavFcnListIndex = -1;
            codeNavComListIndex = -1;
            codeNavOrphanListIndex = -1;

            // Items follow the dictionary's enumeration order, and the selection handlers map an
            // index back with Keys.ElementAt, relying on that same order. Selecting item 0 fires
            // the handler, which fills the text boxes.
            if (_docFile.fcnSnipPickDict.Count > 0)
            {
                foreach (KeyValuePair<string, FunctionPicker> attrib in _docFile.fcnSnipPickDict)
                {
                    fcnNameList.Items.Add(attrib.Key);
                }
                fcnNameList.SetSelected(0, true);
            }
            else
            {
                // The message replaces the usual instruction in the tab's top label.
                fcnSnipPickSelLbl.Text = "Calc Helper was not able to load the Function Picker code snippets";
            }

            // Shows each category's catName, but the index still maps to the dictionary key
            // through ElementAt.
            if (_docFile.snipPickDict.Count > 0)
            {
                foreach (KeyValuePair<string, SnippetPicker> attrib in _docFile.snipPickDict)
                {
                    snipCatList.Items.Add(attrib.Value.catName);
                }
                snipCatList.SetSelected(0, true);
            }
            else
            {
                snipPickSelLbl.Text = "Calc Helper was not able to load the Snippet Picker code snippets";
            }
        }
        #endregion Event Handlers

        #region UI Event Handlers
        /// <summary>
        /// Centers on the owner using integer halves. Example: owner X 100 and width 800 with form
        /// width 720 gives X = 100 + 400 - 360 = 140.
        /// </summary>
        private void ToolBelt_Load(object sender, EventArgs e)
        {
            if (Owner != null)
                Location = new Point(Owner.Location.X + Owner.Width / 2 - this.Width / 2, Owner.Location.Y + Owner.Height / 2 - this.Height / 2);
        }

        private void toolBeltExitBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps tabPage in step when the user clicks a tab; the indices follow the order in which
        /// tab pages were added.
        /// </summary>
        private void toolBeltTabCtrl_Selected(object sender, TabControlEventArgs e)
        {
            switch (toolBeltTabCtrl.SelectedIndex) 
            {
                case 0:
                    tabPage = tbTabPage.boxSel;
                    break;
                case 1:
                    tabPage = tbTabPage.codeNav;
                    break;
                case 2:
                    tabPage = tbTabPage.fcnPick;
                    break;
                case 3:
                    tabPage = tbTabPage.snipPick;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends the raw array entry rather than the displayed label, which may be a friendly name.
        /// </summary>
        private void ctrlArrayList_Click(object sender, EventArgs e)
        {
            if (ctrlArrayList.SelectedIndex != -1)
            {
                _ctClient.GotoCode(true, false, _docFile.ctrlArrays[ctrlArrayList.SelectedIndex]);
            }
        }

        /// <summary>
        /// The index is stored even when it is -1. The text up to the first '(' is the target.
        /// Example: "calcTotal(a, b)" sends "calcTotal". The index is used in
        /// _docFile.docFunctions, not the bound codeNavDocFcns, so both must share order.
        /// </summary>
        private void docFcnList_Click(object sender, EventArgs e)
        {
            codeNavFcnListIndex = docFcnList.SelectedIndex;
            if (docFcnList.SelectedIndex != -1)
            {
                string tempStr = _docFile.docFunctions[docFcnList.SelectedIndex];
                _ctClient.GotoCode(true, false, tempStr.Substring(0, tempStr.IndexOf('(')));
            }
        }

        /// <summary>
        /// The index is used in _docFile.comMarkers while the list shows codeNavComMarkers, so both
        /// must share order.
        /// </summary>
        private void comMarkerList_Click(object sender, EventArgs e)
        {
            codeNavComListIndex = comMarkerList.SelectedIndex;
            if (comMarkerList.SelectedIndex != -1)
            {
                _ctClient.GotoCode(true, false, _docFile.comMarkers[comMarkerList.SelectedIndex]);
            }
        }

        /// <summary>
        /// Unlike the other navigator lists, this passes false as GotoCode's first argument.
        /// </summary>
        private void orphanBoxList_Click(object sender, EventArgs e)
        {
            codeNavOrphanListIndex = orphanBoxList.SelectedIndex;
            if (orphanBoxList.SelectedIndex != -1)
            {
                _ctClient.GotoCode(false, false, _docFile.orphanBoxes[orphanBoxList.SelectedIndex]);
            }
        }

        /// <summary>
        /// Each format button only toggles the one-shot state through ProcessOneShotButton.
        /// </summary>
        private void box_to_fToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxToF);
        }

        private void box_to_iToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxToI);
        }

        private void boxNoFormatToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.box);
        }

        private void boxUnformatQuotedToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxQuoted);
        }

        private void box_to_f_absToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxToFAbs);
        }

        /// <summary>
        /// Clears the display but leaves the shared wait list for the owner to handle through
        /// clearOpWaitSel.
        /// </summary>
        private void boxSelAbortBtn_Click(object sender, EventArgs e)
        {
            ToolBeltArgs clrArgs = new ToolBeltArgs();
            ResetBoxSelOpWait(false);
            clrArgs.eventType = tbEvent.clearOpWaitSel;
            OnToolBeltEvent(clrArgs);
        }

        /// <summary>
        /// Empties the wait list itself, then asks the owner to clear every selection.
        /// </summary>
        private void boxSelClearAllBtn_Click(object sender, EventArgs e)
        {
            ToolBeltArgs clrArgs = new ToolBeltArgs();
            ResetBoxSelOpWait(true);
            clrArgs.eventType = tbEvent.clearAllSel;
            OnToolBeltEvent(clrArgs);
        }

        /// <summary>
        /// Stores the default format index in the shared state used by ProcessOpWaitBoxes when no
        /// one-shot is set.
        /// </summary>
        private void boxFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _boxSel.boxSelFormatsIndex = boxFormatComboBox.SelectedIndex;
        }
        #endregion UI Event Handlers

        #region UI Button Event Handlers
        /// <summary>
        /// The sent key comes from the button text: "[...]" sends "[". Changing the label changes
        /// what is sent.
        /// </summary>
        private void grpBracketBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey(grpBracketBtn.Text[0].ToString());
        }

        private void grpDollCurlyBraceBtn_Click(object sender, EventArgs e)
        {
            // Sends the first two characters, so "${..}" sends "${".
            _ctClient.SendGroupingKey(grpDollCurlyBraceBtn.Text.Substring(0, 2));
        }

        private void grpCurlyBraceBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey(grpCurlyBraceBtn.Text[0].ToString());
        }

        private void grpParenBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey(grpParenBtn.Text[0].ToString());
        }

        /// <summary>
        /// Each lock button goes through ProcessOpLockButton, which may send waiting boxes at once.
        /// </summary>
        private void boxSelOpLockDivBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.div);
        }

        private void boxSelOpLockMultBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.mult);
        }

        private void boxSelOpLockMinusBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.sub);
        }

        private void boxSelOpLockPlusBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.add);
        }

        /// <summary>
        /// With waiting boxes, sends them joined by " + ", or with no operator when there is only
        /// one. With none waiting, sends the operator alone. The other separator buttons follow the
        /// same pattern.
        /// </summary>
        private void boxSelPlusBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes((_boxSel.toolBeltOpWaitBoxes.Count > 1) ? " + " : "");
            }            
            else
            {
                _ctClient.SendBoxSelections(" + ");
            }
        }

         private void boxSelMinusBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes((_boxSel.toolBeltOpWaitBoxes.Count > 1) ? " - " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" - ");
            }
        }

        private void boxSelMultBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes((_boxSel.toolBeltOpWaitBoxes.Count > 1) ? " * " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" * ");
            }
        }

        private void boxSelDivBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes((_boxSel.toolBeltOpWaitBoxes.Count > 1) ? " / " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" / ");
            }
        }

        /// <summary>
        /// The comma button uses ", " as the separator, with the same one-box and no-box rules.
        /// </summary>
        private void boxSelCommaBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes((_boxSel.toolBeltOpWaitBoxes.Count > 1) ? ", " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(", ");
            }
        }

        /// <summary>
        /// The keypad +, -, * and / keys and the comma key click the matching separator buttons.
        /// Returning true keeps the key from the focused control, and any other key goes to the
        /// base handler. Keys carries modifier bits, so these match only when no modifier is held.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            switch (keys)
            {
                case Keys.Add:
                    boxSelPlusBtn.PerformClick();
                    break;
                case Keys.Subtract:
                    boxSelMinusBtn.PerformClick();
                    break;
                case Keys.Multiply:
                    boxSelMultBtn.PerformClick();
                    break;
                case Keys.Divide:
                    boxSelDivBtn.PerformClick();
                    break;
                case Keys.Oemcomma:
                    boxSelCommaBtn.PerformClick();
                    break;
                default:
                    return base.ProcessCmdKey(ref msg, keys);
            }
            return true;
        }

        /// <summary>
        /// Builds one assignment that joins the waiting boxes into varName. Precision "9.99" has
        /// its dot at index 1 and length 4, so 4 - 2 = 2 decimals; "9" and "POST" give 0. The boxes
        /// are first ordered left to right by OrderIndBoxed, and the list is emptied only after the
        /// text is built.
        /// </summary>
        private void indBoxCalcToVarBtn_Click(object sender, EventArgs e)
        {
            string sendStr = "";
            string boxName = "";
            string errMsg = "";
            // SetupTabPages selects index 2, so a selection exists here.
            string precision = indBoxPrecComboBox.SelectedItem.ToString();
            string varName = indBoxVarTxtBox.Text;
            int precisionNumbers = (precision.IndexOf('.') < 0) ? 0 : precision.Length - (precision.IndexOf('.') + 1);
            int fixedDigits;
            bool postBox = (precision == "POST") ? true : false;


            // With decimals, at least that many boxes are needed to fill the fraction; two
            // decimals with one box shows an error and stops.
            if (precisionNumbers > 0 && _boxSel.toolBeltOpWaitBoxes.Count < precisionNumbers)
            {
                errMsg = string.Format("Individually Boxed Calcs Error:\n\nThe number of boxes must equal or exceed the selected precision.\n\nThe precision is {0} but the number of boxes is {1}.\n\nOperation will be aborted.", precisionNumbers, _boxSel.toolBeltOpWaitBoxes.Count);
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (varName.Length == 0)
            {
                errMsg = "Individually Boxed Calcs Error:\n\nYou must enter a variable name.\n\nOperation will be aborted.";
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
                return;
            }

            // A false result means OrderIndBoxed has already shown its message and left the wait
            // list unchanged.
            if (OrderIndBoxed())
            {
                // POST concatenates each box, or a space when it is empty, in left-to-right order,
                // for example "v = ((a.isEmpty() ? ' ' : a) + (b.isEmpty() ? ' ' : b));".
                if (postBox)
                {
                    sendStr = $"{varName} = (";
                    for (int i = 0; i < _boxSel.toolBeltOpWaitBoxes.Count; i++)
                    {
                        boxName = _boxSel.toolBeltOpWaitBoxes[i];
                        if (i == _boxSel.toolBeltOpWaitBoxes.Count - 1)
                            sendStr += $"({boxName}.isEmpty() ? ' ' : {boxName})";
                        else
                            sendStr += $"({boxName}.isEmpty() ? ' ' : {boxName}) + ";
                    }
                    sendStr += $");{System.Environment.NewLine}{System.Environment.NewLine}";
                    // Records how many boxes went into the variable so Calc From Variable can warn
                    // when a different count is read back.
                    indBoxedVarDict[varName] = _boxSel.toolBeltOpWaitBoxes.Count;
                }
                else
                {
                    // Builds a backtick template of integer digits. With 4 boxes and 2 decimals,
                    // fixedDigits is 2, giving
                    // `${b0.to_i()}${b1.to_i()}.${b2.to_i()}${b3.to_i()}`. With 0 decimals,
                    // fixedDigits is -1, so no dot is inserted.
                    sendStr = $"{varName} = `";
                    fixedDigits = (precisionNumbers > 0) ? _boxSel.toolBeltOpWaitBoxes.Count - precisionNumbers : -1;
                    for (int i = 0; i < _boxSel.toolBeltOpWaitBoxes.Count; i++)
                    {
                        boxName = _boxSel.toolBeltOpWaitBoxes[i];
                        if (i == fixedDigits)
                            sendStr += $".${{{boxName}.to_i()}}";
                        else
                            sendStr += $"${{{boxName}.to_i()}}";
                    }
                    sendStr += $"`;{System.Environment.NewLine}{System.Environment.NewLine}";
                }
                ResetBoxSelOpWait(true);
                _ctClient.SendBoxSelections(sendStr);
            }
        }

        /// <summary>
        /// Generates code that splits varName back into one character per box: a guard that no box
        /// has overrides, an assignment that builds the string "value", per-box substr assignments,
        /// and then a setValue call for each box after the guarded block. The same precision and
        /// variable name checks as Calc To Variable run first.
        /// </summary>
        private void indBoxCalcFromVarBtn_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            string precision = indBoxPrecComboBox.SelectedItem.ToString();
            string varName = indBoxVarTxtBox.Text;
            bool postBox = (precision == "POST") ? true : false;
            int precisionNumbers = (precision.IndexOf('.') < 0) ? 0 : precision.Length - (precision.IndexOf('.') + 1);
            int fixedDigits;
            int boxIndex = 0;
            int stopFor = 0;
            int ifCount = 0;
            int postedCount = 0;
            string ifStr = "";
            string formatStr = "";
            string assignValStr = "";
            string setValStr = "";
            string boxName = "";
            string sendStr = "";

            if (precisionNumbers > 0 && _boxSel.toolBeltOpWaitBoxes.Count < precisionNumbers)
            {
                errMsg = $"Individually Boxed Calcs Error:\n\n" +
                         $"The number of boxes must equal or exceed the selected precision.\n\n" +
                         $"The precision is {precisionNumbers} but the number of boxes is {_boxSel.toolBeltOpWaitBoxes.Count}.\n\n" +
                         $"Operation will be aborted.";
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (varName.Length == 0)
            {
                errMsg = $"Individually Boxed Calcs Error:\n\n" +
                         $"You must enter a variable name.\n\n" +
                         $"Operation will be aborted.";
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
                return;
            }

            if (OrderIndBoxed())
            {
                // The character count of "value": the boxes plus one for the decimal point.
                // Example: 4 boxes with 2 decimals gives 5, and with 0 decimals gives 4.
                stopFor = (precisionNumbers > 0) ? _boxSel.toolBeltOpWaitBoxes.Count + 1 : _boxSel.toolBeltOpWaitBoxes.Count;
                if (postBox)
                {
                    // The warning fires only for a name posted earlier from this form with a
                    // different count. Example: 3 posted and 4 now shows "3 boxes were posted to v
                    // however 4 boxes are being posted from v". The user is warned but generation
                    // continues.
                    if (indBoxedVarDict.ContainsKey(varName) && indBoxedVarDict[varName] != stopFor)
                    {
                        postedCount = indBoxedVarDict[varName];
                        errMsg = $"Individually Boxed Calcs Warning:\n\n" +
                            $"{postedCount} box{((postedCount > 1)?"es":"")} {((postedCount > 1) ? "were" : "was")} posted to {varName} however {stopFor} box{((stopFor > 1) ? "es" : "")} {((stopFor > 1) ? "are" : "is")} being posted from {varName}.\n\n" +
                            $"Make sure you have properly selected your boxes for this posting operation.";
                        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.warning, errMsg))
                        {
                            msgForm.ShowDialog(this);
                        }
                    }
                    // Pads the posted string to stopFor characters so that each box reads one
                    // position.
                    assignValStr = $"value = {varName}.padEnd({stopFor});{System.Environment.NewLine}{System.Environment.NewLine}";
                }
                else
                {
                    // Names shaped like a box, such as "box3_12", are capped first. With 4 boxes
                    // and 2 decimals the cap is 99.99; with 3 boxes and 0 decimals it is 999.
                    Regex rgx = new Regex(@"^box\d+_\d+$");
                    string maxStr = "";
                    if (rgx.IsMatch(varName))
                    {
                        maxStr = new string('9', _boxSel.toolBeltOpWaitBoxes.Count - precisionNumbers) +
                                 ((precisionNumbers > 0) ? "." : "") +
                                 new string('9', precisionNumbers);
                        // stopFor is passed to complexFixedString inside single quotes, as a
                        // string literal in the generated code.
                        assignValStr = $"value = Math.min({varName}.to_f(), {maxStr}).complexFixedString({precisionNumbers}, '{stopFor}');{System.Environment.NewLine}{System.Environment.NewLine}";
                    }
                    else
                    {
                        assignValStr = $"value = {varName}.complexFixedString({precisionNumbers}, '{stopFor}');{System.Environment.NewLine}{System.Environment.NewLine}";
                    }
                }
                // The character position of the decimal point. Example: 4 boxes with 2 decimals
                // gives 2, and -1 means no point.
                fixedDigits = (precisionNumbers > 0) ? _boxSel.toolBeltOpWaitBoxes.Count - precisionNumbers : -1;
                ifStr = "if (";
                // Walks character positions rather than boxes. Example: with stopFor 5 and
                // fixedDigits 2, positions 0, 1, 3 and 4 take boxes 0 to 3 and position 2 is
                // skipped. boxName keeps its earlier value on the skipped position, where it is
                // not used.
                for (int i = 0; i < stopFor; i++)
                {
                    if (i != fixedDigits)
                    {
                        boxName = _boxSel.toolBeltOpWaitBoxes[boxIndex];
                        boxIndex++;
                    }
                    if (i != fixedDigits)
                    {
                        // ifCount only tells the first clause apart, so no leading && is written.
                        if (ifCount > 0) 
                        {
                            ifStr += $" &&{System.Environment.NewLine}(!SFForms.StorageManager.hasOverrides(formInstanceId, \"{boxName}\"))";
                        }
                        else
                        {
                            ifCount++;
                            ifStr += $"(!SFForms.StorageManager.hasOverrides(formInstanceId, \"{boxName}\"))";
                        }
                    }
                    if (i == fixedDigits)
                    {
                        formatStr += $"// Jump over the decimal point.{System.Environment.NewLine}";
                    } 
                    else
                    {
                        // Counts from the end of "value": position 0 reads value.length - 5 and
                        // position 4 reads value.length - 1 when stopFor is 5.
                        formatStr += $"{boxName} = value.substr(value.length - {stopFor - i}, 1);{System.Environment.NewLine}";
                    }
                    if (i != fixedDigits)
                    {
                        setValStr += $"SFForms.StorageManager.setValue(formInstanceId, '{boxName}', {boxName});{System.Environment.NewLine}";
                    }
                }
                ifStr += $") {{{System.Environment.NewLine}{System.Environment.NewLine}";
                // The setValue lines are placed after the closing brace, outside the guarded
                // block.
                sendStr = ifStr + assignValStr + formatStr + $"}}{System.Environment.NewLine}{System.Environment.NewLine}" + setValStr + $"{System.Environment.NewLine}{System.Environment.NewLine}";
                ResetBoxSelOpWait(true);
                _ctClient.SendBoxSelections(sendStr);
            }
        } 

        /// <summary>
        /// Reorders the wait list from left to right and checks that the boxes form one horizontal
        /// row. Each box must appear in leftBoxSelDict, all boxes must share one page, and no two
        /// may share a left coordinate. On any failure it shows a message, returns false and leaves
        /// the list untouched.
        /// </summary>
        public bool OrderIndBoxed()
        {
            bool conditionsMet = true;
            List<float> boxedKeyList = new List<float>();
            List<string> boxedValList = new List<string>();
            // Keyed by left x; the dictionary's uniqueness on that key is what rejects two boxes
            // with the same left edge.
            Dictionary<float, IndBoxed> sortedBoxes = new Dictionary<float, IndBoxed>();
            IndBoxed iBoxed;
            List<FenteRix.Field> fa = null;
            Selections.LeftBoxSel boxSel;
            string errMsg = "";
            int currIndex = -1;
            float currTop, currBottom, currMid;

            foreach (string box in _boxSel.toolBeltOpWaitBoxes)
            {
                if (!_boxSel.leftBoxSelDict.TryGetValue(box, out boxSel))
                {
                    errMsg = $"Individually Boxed Calcs Error:\n\n" +
                        $"{box} is not in the leftBoxSelDict.\n\n" +
                        $"Aborting operation.";
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(this);
                    }
                    conditionsMet = false;
                    break;
                }

                // The field array is fetched only on the first box, because any later page change
                // aborts.
                if (boxSel.paIndex != currIndex)
                {
                    if (currIndex != -1)
                    {
                        errMsg = "Individually Boxed Calcs Error:\n\n" +
                            "An individually boxed calculation can only be performed when boxes are on the same page.\n\n" +
                            "Aborting operation.";
                        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                        {
                            msgForm.ShowDialog(this);
                        }
                        conditionsMet = false;
                        break;
                    }
                    // Fills fa by reference with the field array for that page.
                    _pa.GetFieldArrayRef(boxSel.paIndex, ref fa);
                    currIndex = boxSel.paIndex;
                    if (fa == null)
                    {
                        errMsg = $"Individually Boxed Calcs Error:\n\n" +
                            $"_pa.GetFieldArrayRef() returned null field array while processing {box}.\n\n" +
                            $"Aborting operation.";
                        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                        {
                            msgForm.ShowDialog(this);
                        }
                        conditionsMet = false;
                        break;
                    }
                }
                // Left coordinates are floats compared exactly, so only identical values count as
                // shared.
                if (sortedBoxes.ContainsKey(fa[boxSel.faIndex].bbox.left))
                {
                    errMsg = $"Individually Boxed Calcs Error:\n\n" +
                        $"One or more boxes share the same left side coordinate.\n\n" +
                        $"Aborting Operation.";
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(this);
                    }
                    conditionsMet = false;
                    break;
                }
                iBoxed = new IndBoxed(box, fa[boxSel.faIndex].bbox.top, fa[boxSel.faIndex].bbox.bottom);
                sortedBoxes.Add(fa[boxSel.faIndex].bbox.left, iBoxed);
            }

            if (conditionsMet)
            {
                boxedKeyList = sortedBoxes.Keys.ToList();
                // Ascending sort gives the left-to-right order of the boxes.
                boxedKeyList.Sort();
                // The left most box sets the vertical reference for the others.
                boxedValList.Add(sortedBoxes[boxedKeyList[0]].box);
                currTop = sortedBoxes[boxedKeyList[0]].top;
                currBottom = sortedBoxes[boxedKeyList[0]].bottom;
                
                for (int i = 1; i < boxedKeyList.Count; i++)
                {
                    // Each later box's vertical midpoint must lie strictly between the first box's
                    // bottom and top, which means top holds the larger value. Example: reference
                    // top 700 and bottom 680; a box from 682 to 702 has midpoint 692 and passes,
                    // while one with midpoint 720 fails.
                    currMid = (sortedBoxes[boxedKeyList[i]].top + sortedBoxes[boxedKeyList[i]].bottom)/2;
                    if (currMid < currTop && currMid > currBottom)
                    {
                        boxedValList.Add(sortedBoxes[boxedKeyList[i]].box);
                    } 
                    else
                    {
                        errMsg = $"Individually Boxed Calcs Error:\n\n" +
                                $"Boxes are not aligned vertically. \n\n" +
                                $"{boxedValList[0]} vertical position differs substantially from {sortedBoxes[boxedKeyList[i]].box}.\n\n" +
                                $"Aborting operation.";
                        using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                        {
                            msgForm.ShowDialog(this);
                        }
                        conditionsMet = false;
                        break;
                    }
                }
                if (conditionsMet)
                {
                    // The wait list is replaced only after every box passes, so the generated code
                    // walks boxes from left to right.
                    _boxSel.toolBeltOpWaitBoxes.Clear();
                    _boxSel.toolBeltOpWaitBoxes.AddRange(boxedValList);
                }
            }
            return (conditionsMet);
        }
        #endregion UI Button Event Handlers

        #region Code Snippet UI Event Handlers
        /// <summary>
        /// Maps the list index to a dictionary key by enumeration position, refills the prefixes,
        /// and selects the first prefix, which fires the prefix handler to fill the description and
        /// code boxes.
        /// </summary>
        private void snipCatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (snipCatList.SelectedIndex != -1)
            {
                snipPrefixList.Items.Clear();
                string currKey = _docFile.snipPickDict.Keys.ElementAt(snipCatList.SelectedIndex);
                foreach (string snip in _docFile.snipPickDict[currKey].snipPrefixes)
                {
                    snipPrefixList.Items.Add(snip);
                }
                if (snipPrefixList.Items.Count > 0)
                {
                    snipPrefixList.SetSelected(0, true);
                }
            }
        }

        /// <summary>
        /// snipDescs and snipBodys are read at the prefix index, so they must run parallel to
        /// snipPrefixes. Literal two-character "\n" sequences become real line breaks for display.
        /// </summary>
        private void snipPrefixList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (snipPrefixList.SelectedIndex != -1)
            {
                snipDescTextBox.Clear();
                snipCodeTextBox.Clear();
                string currKey = _docFile.snipPickDict.Keys.ElementAt(snipCatList.SelectedIndex);
                snipDescTextBox.Text = _docFile.snipPickDict[currKey].snipDescs[snipPrefixList.SelectedIndex].Replace(@"\n", Environment.NewLine);
                snipCodeTextBox.Text = _docFile.snipPickDict[currKey].snipBodys[snipPrefixList.SelectedIndex].Replace(@"\n", Environment.NewLine);
            }
        }

        /// <summary>
        /// Inserts the snippet only when the client's box selection destination is the document.
        /// The name comes from snipNames at the prefix index, parallel to the displayed prefixes.
        /// </summary>
        private void snipInsertBtn_Click(object sender, EventArgs e)
        {
            if (_ctClient.boxSelClient == boxSelDest.document)
            {
                if (snipCatList.SelectedIndex != -1 && snipPrefixList.SelectedIndex != -1)
                {
                    string currKey = _docFile.snipPickDict.Keys.ElementAt(snipCatList.SelectedIndex);
                    _ctClient.InsertSnippet(_docFile.snipPickDict[currKey].snipNames[snipPrefixList.SelectedIndex]);
                }
                else
                {
                    string errMsg = "Insert Snippet Error:\n\n" +
                        "You must have an active selection in both the 'Snippet Categories' and the 'Snippet Prefix' lists before you can insert a snippet.";
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                string errMsg = "Insert Snippet Error:\n\n" +
                    "Calc Helper must be in Document Box Selection mode.\n\n" +
                    "Aborting Operation.";
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Fills all four read-only boxes for the chosen function, converting literal "\n" to line
        /// breaks.
        /// </summary>
        private void fcnNameList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fcnNameList.SelectedIndex != -1)
            {
                fcnDescTextBox.Clear();
                fcnCodeTextBox.Clear();
                fcnCallDescTextBox.Clear();
                fcnCallTextBox.Clear();
                string currKey = _docFile.fcnSnipPickDict.Keys.ElementAt(fcnNameList.SelectedIndex);
                fcnDescTextBox.Text = _docFile.fcnSnipPickDict[currKey].fcnDesc.Replace(@"\n", Environment.NewLine);
                fcnCodeTextBox.Text = _docFile.fcnSnipPickDict[currKey].fcnBody.Replace(@"\n", Environment.NewLine);
                fcnCallDescTextBox.Text = _docFile.fcnSnipPickDict[currKey].fcnCallDesc.Replace(@"\n", Environment.NewLine);
                fcnCallTextBox.Text = _docFile.fcnSnipPickDict[currKey].fcnCallBody.Replace(@"\n", Environment.NewLine);
            }
        }

        /// <summary>
        /// Inserts the function body snippet by fcnName, under the same document-mode rule as
        /// snippet insertion.
        /// </summary>
        private void insertFcnCodeBtn_Click(object sender, EventArgs e)
        {
            string errMsg;
            if (_ctClient.boxSelClient == boxSelDest.document)
            {
                if (fcnNameList.SelectedIndex != -1)
                {
                    string currKey = _docFile.fcnSnipPickDict.Keys.ElementAt(fcnNameList.SelectedIndex);
                    _ctClient.InsertSnippet(_docFile.fcnSnipPickDict[currKey].fcnName);
                }
                else
                {
                    errMsg = "Insert Function Snippet Error:\n\n" +
                        "You must have an active selection in the 'Function' list before you can insert a function snippet.";
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                errMsg = "Insert Function Snippet Error:\n\n" +
                    "Calc Helper must be in Document Box Selection mode.\n\n" +
                    "Aborting Operation.";
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Same as insertFcnCodeBtn_Click, but inserts the call snippet named by fcnCallName.
        /// </summary>
        private void insertFcnCallBtn_Click(object sender, EventArgs e)
        {
            string errMsg;
            if (_ctClient.boxSelClient == boxSelDest.document)
            {
                if (fcnNameList.SelectedIndex != -1)
                {
                    string currKey = _docFile.fcnSnipPickDict.Keys.ElementAt(fcnNameList.SelectedIndex);
                    _ctClient.InsertSnippet(_docFile.fcnSnipPickDict[currKey].fcnCallName);
                }
                else
                {
                    errMsg = "Insert Function Call Snippet Error:\n\n" +
                        "You must have an active selection in the 'Function' list before you can insert a function call snippet.";
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                errMsg = "Insert Function Call Snippet Error:\n\n" +
                    "Calc Helper must be in Document Box Selection mode.\n\n" +
                    "Aborting Operation.";
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(this);
                }
            }
        }
        #endregion Code Snippet UI Event Handlers

        #region UI MouseEnter Events
        /// <summary>
        /// Hovering over the strip, the form or the tab control focuses the form, so keypad
        /// shortcuts reach ProcessCmdKey.
        /// </summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void ToolBelt_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void toolBeltTabCtrl_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }
        #endregion UI MouseEnter Events

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer code that creates and lays out the controls and wires the handlers. The tab
        /// order and the boxFormatComboBox item order set here are relied on by
        /// toolBeltTabCtrl_Selected and by the format index mapping.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBelt));
            this.toolStrip1 = new ToolStrip();
            this.toolBeltExitBtn = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.boxSelMsg1Label = new Label();
            this.boxSelTextBox = new RichTextBox();
            this.boxSelMsg2Label = new Label();
            this.opLockGroupBox = new GroupBox();
            this.boxSelOpLockPlusBtn = new Button();
            this.boxSelOpLockMinusBtn = new Button();
            this.boxSelOpLockMultBtn = new Button();
            this.boxSelOpLockDivBtn = new Button();
            this.OpGroupBox = new GroupBox();
            this.boxSelCommaBtn = new Button();
            this.boxSelDivBtn = new Button();
            this.boxSelMultBtn = new Button();
            this.boxSelMinusBtn = new Button();
            this.boxSelPlusBtn = new Button();
            this.toolStrip3 = new ToolStrip();
            this.boxFormatComboBox = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.box_to_fToolBtn = new ToolStripButton();
            this.box_to_iToolBtn = new ToolStripButton();
            this.boxNoFormatToolBtn = new ToolStripButton();
            this.boxUnformatQuotedToolBtn = new ToolStripButton();
            this.box_to_f_absToolBtn = new ToolStripButton();
            this.toolBeltTabCtrl = new TabControl();
            this.boxSelTab = new TabPage();
            this.boxSelMsg3Label = new Label();
            this.boxSelClearAllBtn = new Button();
            this.boxSelAbortBtn = new Button();
            this.groupingGroupBox = new GroupBox();
            this.grpDollCurlyBraceBtn = new Button();
            this.grpParenBtn = new Button();
            this.grpCurlyBraceBtn = new Button();
            this.grpBracketBtn = new Button();
            this.indBoxedGrpBox = new GroupBox();
            this.indBoxCalcFromVarBtn = new Button();
            this.indBoxCalcToVarBtn = new Button();
            this.indBoxVarPnl = new Panel();
            this.indBoxVarTxtBox = new TextBox();
            this.indBoxVarLbl = new Label();
            this.panel1 = new Panel();
            this.indBoxPrecComboBox = new ComboBox();
            this.indBoxPrecLbl = new Label();
            this.codeNavTab = new TabPage();
            this.codeNavMainPnl = new Panel();
            this.orphanBoxPnl = new Panel();
            this.orphanBoxList = new ListBox();
            this.orphanBoxLbl = new Label();
            this.docFcnPnl = new Panel();
            this.docFcnList = new ListBox();
            this.docFcnLbl = new Label();
            this.ctrlArrayPnl = new Panel();
            this.ctrlArrayList = new ListBox();
            this.ctrlArrayLbl = new Label();
            this.comMarkerPnl = new Panel();
            this.comMarkerList = new ListBox();
            this.comMarkerLbl = new Label();
            this.codeNavSelLbl = new Label();
            this.fcnPickTab = new TabPage();
            this.fcnPickMainPnl = new Panel();
            this.fcnCodePnl = new Panel();
            this.fcnCodeTextBox = new TextBox();
            this.insertFcnCodeBtn = new Button();
            this.fcnCodeLbl = new Label();
            this.fcnDescPnl = new Panel();
            this.fcnDescTextBox = new TextBox();
            this.fcnDescLbl = new Label();
            this.fcnPnl = new Panel();
            this.fcnNameList = new ListBox();
            this.fcnNameLbl = new Label();
            this.fcnCallDescPnl = new Panel();
            this.fcnCallDescTextBox = new TextBox();
            this.fcnCallDescLbl = new Label();
            this.fcnCallPnl = new Panel();
            this.fcnCallTextBox = new TextBox();
            this.insertFcnCallBtn = new Button();
            this.fcnCallLbl = new Label();
            this.fcnSnipPickSelLbl = new Label();
            this.snipPickTab = new TabPage();
            this.snipPickMainPnl = new Panel();
            this.snipInsertBtn = new Button();
            this.snipPrefixPnl = new Panel();
            this.snipPrefixList = new ListBox();
            this.snipPrefixLbl = new Label();
            this.snipCatPnl = new Panel();
            this.snipCatList = new ListBox();
            this.snipCatLbl = new Label();
            this.snipDescPnl = new Panel();
            this.snipDescTextBox = new TextBox();
            this.snipDescLbl = new Label();
            this.snipCodePnl = new Panel();
            this.snipCodeTextBox = new TextBox();
            this.snipCodeLbl = new Label();
            this.snipPickSelLbl = new Label();
            this.toolStrip1.SuspendLayout();
            this.opLockGroupBox.SuspendLayout();
            this.OpGroupBox.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolBeltTabCtrl.SuspendLayout();
            this.boxSelTab.SuspendLayout();
            this.groupingGroupBox.SuspendLayout();
            this.indBoxedGrpBox.SuspendLayout();
            this.indBoxVarPnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.codeNavTab.SuspendLayout();
            this.codeNavMainPnl.SuspendLayout();
            this.orphanBoxPnl.SuspendLayout();
            this.docFcnPnl.SuspendLayout();
            this.ctrlArrayPnl.SuspendLayout();
            this.comMarkerPnl.SuspendLayout();
            this.fcnPickTab.SuspendLayout();
            this.fcnPickMainPnl.SuspendLayout();
            this.fcnCodePnl.SuspendLayout();
            this.fcnDescPnl.SuspendLayout();
            this.fcnPnl.SuspendLayout();
            this.fcnCallDescPnl.SuspendLayout();
            this.fcnCallPnl.SuspendLayout();
            this.snipPickTab.SuspendLayout();
            this.snipPickMainPnl.SuspendLayout();
            this.snipPrefixPnl.SuspendLayout();
            this.snipCatPnl.SuspendLayout();
            this.snipDescPnl.SuspendLayout();
            this.snipCodePnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = SystemColors.GradientInactiveCaption;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolBeltExitBtn,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(713, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.MouseEnter += new EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolBeltExitBtn
            // 
            this.toolBeltExitBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolBeltExitBtn.Image = ((Image)(resources.GetObject("toolBeltExitBtn.Image")));
            this.toolBeltExitBtn.ImageTransparentColor = Color.Magenta;
            this.toolBeltExitBtn.Margin = new Padding(1, 1, 1, 2);
            this.toolBeltExitBtn.Name = "toolBeltExitBtn";
            this.toolBeltExitBtn.Size = new Size(30, 22);
            this.toolBeltExitBtn.Text = "Exit";
            this.toolBeltExitBtn.Click += new EventHandler(this.toolBeltExitBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // boxSelMsg1Label
            // 
            this.boxSelMsg1Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.boxSelMsg1Label.BackColor = SystemColors.Info;
            this.boxSelMsg1Label.BorderStyle = BorderStyle.Fixed3D;
            this.boxSelMsg1Label.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.boxSelMsg1Label.Location = new Point(6, 31);
            this.boxSelMsg1Label.Margin = new Padding(3, 2, 3, 0);
            this.boxSelMsg1Label.Name = "boxSelMsg1Label";
            this.boxSelMsg1Label.Size = new Size(693, 23);
            this.boxSelMsg1Label.TabIndex = 1;
            this.boxSelMsg1Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // boxSelTextBox
            // 
            this.boxSelTextBox.AcceptsTab = true;
            this.boxSelTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.boxSelTextBox.BackColor = SystemColors.Window;
            this.boxSelTextBox.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelTextBox.HideSelection = false;
            this.boxSelTextBox.Location = new Point(6, 109);
            this.boxSelTextBox.Name = "boxSelTextBox";
            this.boxSelTextBox.ReadOnly = true;
            this.boxSelTextBox.Size = new Size(693, 137);
            this.boxSelTextBox.TabIndex = 2;
            this.boxSelTextBox.Text = "";
            // 
            // boxSelMsg2Label
            // 
            this.boxSelMsg2Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.boxSelMsg2Label.BackColor = SystemColors.Info;
            this.boxSelMsg2Label.BorderStyle = BorderStyle.Fixed3D;
            this.boxSelMsg2Label.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.boxSelMsg2Label.Location = new Point(6, 57);
            this.boxSelMsg2Label.Margin = new Padding(3, 2, 3, 0);
            this.boxSelMsg2Label.Name = "boxSelMsg2Label";
            this.boxSelMsg2Label.Size = new Size(693, 23);
            this.boxSelMsg2Label.TabIndex = 3;
            this.boxSelMsg2Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // opLockGroupBox
            // 
            this.opLockGroupBox.Anchor = AnchorStyles.Bottom;
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockPlusBtn);
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockMinusBtn);
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockMultBtn);
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockDivBtn);
            this.opLockGroupBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.opLockGroupBox.ForeColor = SystemColors.ControlText;
            this.opLockGroupBox.Location = new Point(492, 261);
            this.opLockGroupBox.Name = "opLockGroupBox";
            this.opLockGroupBox.Size = new Size(205, 72);
            this.opLockGroupBox.TabIndex = 4;
            this.opLockGroupBox.TabStop = false;
            this.opLockGroupBox.Text = "Operator Lock - Multi Box";
            // 
            // boxSelOpLockPlusBtn
            // 
            this.boxSelOpLockPlusBtn.AutoSize = true;
            this.boxSelOpLockPlusBtn.BackColor = SystemColors.Control;
            this.boxSelOpLockPlusBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockPlusBtn.ForeColor = Color.Blue;
            this.boxSelOpLockPlusBtn.Location = new Point(154, 23);
            this.boxSelOpLockPlusBtn.Name = "boxSelOpLockPlusBtn";
            this.boxSelOpLockPlusBtn.Size = new Size(40, 39);
            this.boxSelOpLockPlusBtn.TabIndex = 3;
            this.boxSelOpLockPlusBtn.Text = "+";
            this.boxSelOpLockPlusBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockPlusBtn.Click += new EventHandler(this.boxSelOpLockPlusBtn_Click);
            // 
            // boxSelOpLockMinusBtn
            // 
            this.boxSelOpLockMinusBtn.AutoSize = true;
            this.boxSelOpLockMinusBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockMinusBtn.ForeColor = Color.Blue;
            this.boxSelOpLockMinusBtn.Location = new Point(106, 23);
            this.boxSelOpLockMinusBtn.Name = "boxSelOpLockMinusBtn";
            this.boxSelOpLockMinusBtn.Size = new Size(40, 39);
            this.boxSelOpLockMinusBtn.TabIndex = 2;
            this.boxSelOpLockMinusBtn.Text = "-";
            this.boxSelOpLockMinusBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockMinusBtn.Click += new EventHandler(this.boxSelOpLockMinusBtn_Click);
            // 
            // boxSelOpLockMultBtn
            // 
            this.boxSelOpLockMultBtn.AutoSize = true;
            this.boxSelOpLockMultBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockMultBtn.ForeColor = Color.Blue;
            this.boxSelOpLockMultBtn.Location = new Point(58, 23);
            this.boxSelOpLockMultBtn.Name = "boxSelOpLockMultBtn";
            this.boxSelOpLockMultBtn.Size = new Size(40, 39);
            this.boxSelOpLockMultBtn.TabIndex = 1;
            this.boxSelOpLockMultBtn.Text = "*";
            this.boxSelOpLockMultBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockMultBtn.Click += new EventHandler(this.boxSelOpLockMultBtn_Click);
            // 
            // boxSelOpLockDivBtn
            // 
            this.boxSelOpLockDivBtn.AutoSize = true;
            this.boxSelOpLockDivBtn.BackColor = SystemColors.Control;
            this.boxSelOpLockDivBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockDivBtn.ForeColor = Color.Blue;
            this.boxSelOpLockDivBtn.Location = new Point(10, 23);
            this.boxSelOpLockDivBtn.Name = "boxSelOpLockDivBtn";
            this.boxSelOpLockDivBtn.Size = new Size(40, 39);
            this.boxSelOpLockDivBtn.TabIndex = 0;
            this.boxSelOpLockDivBtn.Text = "/";
            this.boxSelOpLockDivBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockDivBtn.Click += new EventHandler(this.boxSelOpLockDivBtn_Click);
            // 
            // OpGroupBox
            // 
            this.OpGroupBox.Anchor = AnchorStyles.Bottom;
            this.OpGroupBox.Controls.Add(this.boxSelCommaBtn);
            this.OpGroupBox.Controls.Add(this.boxSelDivBtn);
            this.OpGroupBox.Controls.Add(this.boxSelMultBtn);
            this.OpGroupBox.Controls.Add(this.boxSelMinusBtn);
            this.OpGroupBox.Controls.Add(this.boxSelPlusBtn);
            this.OpGroupBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.OpGroupBox.Location = new Point(442, 348);
            this.OpGroupBox.Name = "OpGroupBox";
            this.OpGroupBox.Size = new Size(255, 72);
            this.OpGroupBox.TabIndex = 5;
            this.OpGroupBox.TabStop = false;
            this.OpGroupBox.Text = "Operators / Separators";
            // 
            // boxSelCommaBtn
            // 
            this.boxSelCommaBtn.AutoSize = true;
            this.boxSelCommaBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelCommaBtn.ForeColor = Color.Blue;
            this.boxSelCommaBtn.Location = new Point(11, 23);
            this.boxSelCommaBtn.Name = "boxSelCommaBtn";
            this.boxSelCommaBtn.Size = new Size(40, 39);
            this.boxSelCommaBtn.TabIndex = 9;
            this.boxSelCommaBtn.Text = ",";
            this.boxSelCommaBtn.UseVisualStyleBackColor = true;
            this.boxSelCommaBtn.Click += new EventHandler(this.boxSelCommaBtn_Click);
            // 
            // boxSelDivBtn
            // 
            this.boxSelDivBtn.AutoSize = true;
            this.boxSelDivBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelDivBtn.ForeColor = Color.Blue;
            this.boxSelDivBtn.Location = new Point(60, 23);
            this.boxSelDivBtn.Name = "boxSelDivBtn";
            this.boxSelDivBtn.Size = new Size(40, 39);
            this.boxSelDivBtn.TabIndex = 8;
            this.boxSelDivBtn.Text = "/";
            this.boxSelDivBtn.UseVisualStyleBackColor = true;
            this.boxSelDivBtn.Click += new EventHandler(this.boxSelDivBtn_Click);
            // 
            // boxSelMultBtn
            // 
            this.boxSelMultBtn.AutoSize = true;
            this.boxSelMultBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelMultBtn.ForeColor = Color.Blue;
            this.boxSelMultBtn.Location = new Point(108, 23);
            this.boxSelMultBtn.Name = "boxSelMultBtn";
            this.boxSelMultBtn.Size = new Size(40, 39);
            this.boxSelMultBtn.TabIndex = 7;
            this.boxSelMultBtn.Text = "*";
            this.boxSelMultBtn.UseVisualStyleBackColor = true;
            this.boxSelMultBtn.Click += new EventHandler(this.boxSelMultBtn_Click);
            // 
            // boxSelMinusBtn
            // 
            this.boxSelMinusBtn.AutoSize = true;
            this.boxSelMinusBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelMinusBtn.ForeColor = Color.Blue;
            this.boxSelMinusBtn.Location = new Point(156, 23);
            this.boxSelMinusBtn.Name = "boxSelMinusBtn";
            this.boxSelMinusBtn.Size = new Size(40, 39);
            this.boxSelMinusBtn.TabIndex = 6;
            this.boxSelMinusBtn.Text = "-";
            this.boxSelMinusBtn.UseVisualStyleBackColor = true;
            this.boxSelMinusBtn.Click += new EventHandler(this.boxSelMinusBtn_Click);
            // 
            // boxSelPlusBtn
            // 
            this.boxSelPlusBtn.AutoSize = true;
            this.boxSelPlusBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelPlusBtn.ForeColor = Color.Blue;
            this.boxSelPlusBtn.Location = new Point(204, 23);
            this.boxSelPlusBtn.Name = "boxSelPlusBtn";
            this.boxSelPlusBtn.Size = new Size(40, 39);
            this.boxSelPlusBtn.TabIndex = 5;
            this.boxSelPlusBtn.Text = "+";
            this.boxSelPlusBtn.UseVisualStyleBackColor = true;
            this.boxSelPlusBtn.Click += new EventHandler(this.boxSelPlusBtn_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = SystemColors.ScrollBar;
            this.toolStrip3.GripMargin = new Padding(0);
            this.toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
            this.boxFormatComboBox,
            this.toolStripSeparator2,
            this.box_to_fToolBtn,
            this.box_to_iToolBtn,
            this.boxNoFormatToolBtn,
            this.boxUnformatQuotedToolBtn,
            this.box_to_f_absToolBtn});
            this.toolStrip3.Location = new Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new Padding(0);
            this.toolStrip3.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip3.Size = new Size(699, 26);
            this.toolStrip3.Stretch = true;
            this.toolStrip3.TabIndex = 8;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // boxFormatComboBox
            // 
            this.boxFormatComboBox.AutoSize = false;
            this.boxFormatComboBox.BackColor = SystemColors.Window;
            this.boxFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.boxFormatComboBox.FlatStyle = FlatStyle.Standard;
            this.boxFormatComboBox.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxFormatComboBox.Items.AddRange(new object[] {
            "box1_1.to_f()",
            "box1_1.to_i()",
            "box1_1",
            "\"box1_1\"",
            "box1_1.to_f().abs()"});
            this.boxFormatComboBox.Margin = new Padding(2, 1, 0, 2);
            this.boxFormatComboBox.Name = "boxFormatComboBox";
            this.boxFormatComboBox.Size = new Size(110, 23);
            this.boxFormatComboBox.ToolTipText = "Box Format";
            this.boxFormatComboBox.SelectedIndexChanged += new EventHandler(this.boxFormatComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new Padding(0, 0, 2, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 26);
            // 
            // box_to_fToolBtn
            // 
            this.box_to_fToolBtn.AutoSize = false;
            this.box_to_fToolBtn.BackColor = SystemColors.ControlLight;
            this.box_to_fToolBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.box_to_fToolBtn.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.box_to_fToolBtn.ForeColor = SystemColors.ControlText;
            this.box_to_fToolBtn.Image = ((Image)(resources.GetObject("box_to_fToolBtn.Image")));
            this.box_to_fToolBtn.ImageTransparentColor = Color.Magenta;
            this.box_to_fToolBtn.Margin = new Padding(2, 0, 2, 0);
            this.box_to_fToolBtn.Name = "box_to_fToolBtn";
            this.box_to_fToolBtn.Size = new Size(108, 22);
            this.box_to_fToolBtn.Text = "box1_1.to_f()";
            this.box_to_fToolBtn.ToolTipText = "One Shot Box Format: to_f()";
            this.box_to_fToolBtn.Click += new EventHandler(this.box_to_fToolBtn_Click);
            // 
            // box_to_iToolBtn
            // 
            this.box_to_iToolBtn.AutoSize = false;
            this.box_to_iToolBtn.BackColor = SystemColors.ControlLight;
            this.box_to_iToolBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.box_to_iToolBtn.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.box_to_iToolBtn.Image = ((Image)(resources.GetObject("box_to_iToolBtn.Image")));
            this.box_to_iToolBtn.ImageTransparentColor = Color.Magenta;
            this.box_to_iToolBtn.Margin = new Padding(2, 0, 2, 0);
            this.box_to_iToolBtn.Name = "box_to_iToolBtn";
            this.box_to_iToolBtn.Size = new Size(108, 22);
            this.box_to_iToolBtn.Text = "box1_1.to_i()";
            this.box_to_iToolBtn.ToolTipText = "One Shot Box Format: to_i()";
            this.box_to_iToolBtn.Click += new EventHandler(this.box_to_iToolBtn_Click);
            // 
            // boxNoFormatToolBtn
            // 
            this.boxNoFormatToolBtn.AutoSize = false;
            this.boxNoFormatToolBtn.BackColor = SystemColors.ControlLight;
            this.boxNoFormatToolBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.boxNoFormatToolBtn.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxNoFormatToolBtn.Image = ((Image)(resources.GetObject("boxNoFormatToolBtn.Image")));
            this.boxNoFormatToolBtn.ImageTransparentColor = Color.Magenta;
            this.boxNoFormatToolBtn.Margin = new Padding(2, 0, 2, 0);
            this.boxNoFormatToolBtn.Name = "boxNoFormatToolBtn";
            this.boxNoFormatToolBtn.Size = new Size(108, 22);
            this.boxNoFormatToolBtn.Text = "box1_1";
            this.boxNoFormatToolBtn.ToolTipText = "One Shot Box Format: None";
            this.boxNoFormatToolBtn.Click += new EventHandler(this.boxNoFormatToolBtn_Click);
            // 
            // boxUnformatQuotedToolBtn
            // 
            this.boxUnformatQuotedToolBtn.AutoSize = false;
            this.boxUnformatQuotedToolBtn.BackColor = SystemColors.ControlLight;
            this.boxUnformatQuotedToolBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.boxUnformatQuotedToolBtn.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.boxUnformatQuotedToolBtn.Image = ((Image)(resources.GetObject("boxUnformatQuotedToolBtn.Image")));
            this.boxUnformatQuotedToolBtn.ImageTransparentColor = Color.Magenta;
            this.boxUnformatQuotedToolBtn.Margin = new Padding(2, 0, 2, 0);
            this.boxUnformatQuotedToolBtn.Name = "boxUnformatQuotedToolBtn";
            this.boxUnformatQuotedToolBtn.Size = new Size(108, 22);
            this.boxUnformatQuotedToolBtn.Text = "\"box1_1\"";
            this.boxUnformatQuotedToolBtn.ToolTipText = "One Shot Box Format: Unformatted box in double quotes";
            this.boxUnformatQuotedToolBtn.Click += new EventHandler(this.boxUnformatQuotedToolBtn_Click);
            // 
            // box_to_f_absToolBtn
            // 
            this.box_to_f_absToolBtn.AutoSize = false;
            this.box_to_f_absToolBtn.BackColor = SystemColors.ControlLight;
            this.box_to_f_absToolBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.box_to_f_absToolBtn.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.box_to_f_absToolBtn.Image = ((Image)(resources.GetObject("box_to_f_absToolBtn.Image")));
            this.box_to_f_absToolBtn.ImageTransparentColor = Color.Magenta;
            this.box_to_f_absToolBtn.Margin = new Padding(2, 0, 2, 0);
            this.box_to_f_absToolBtn.Name = "box_to_f_absToolBtn";
            this.box_to_f_absToolBtn.Size = new Size(108, 22);
            this.box_to_f_absToolBtn.Text = "box1_1.to_f().abs()";
            this.box_to_f_absToolBtn.ToolTipText = "One Shot Box Format: to_f().abs()";
            this.box_to_f_absToolBtn.Click += new EventHandler(this.box_to_f_absToolBtn_Click);
            // 
            // toolBeltTabCtrl
            // 
            this.toolBeltTabCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.toolBeltTabCtrl.Controls.Add(this.boxSelTab);
            this.toolBeltTabCtrl.Controls.Add(this.codeNavTab);
            this.toolBeltTabCtrl.Controls.Add(this.fcnPickTab);
            this.toolBeltTabCtrl.Controls.Add(this.snipPickTab);
            this.toolBeltTabCtrl.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolBeltTabCtrl.Location = new Point(0, 26);
            this.toolBeltTabCtrl.Margin = new Padding(0);
            this.toolBeltTabCtrl.Name = "toolBeltTabCtrl";
            this.toolBeltTabCtrl.SelectedIndex = 0;
            this.toolBeltTabCtrl.Size = new Size(713, 474);
            this.toolBeltTabCtrl.TabIndex = 9;
            this.toolBeltTabCtrl.Selected += new TabControlEventHandler(this.toolBeltTabCtrl_Selected);
            this.toolBeltTabCtrl.MouseEnter += new EventHandler(this.toolBeltTabCtrl_MouseEnter);
            // 
            // boxSelTab
            // 
            this.boxSelTab.BackColor = SystemColors.Control;
            this.boxSelTab.Controls.Add(this.boxSelMsg3Label);
            this.boxSelTab.Controls.Add(this.boxSelClearAllBtn);
            this.boxSelTab.Controls.Add(this.boxSelAbortBtn);
            this.boxSelTab.Controls.Add(this.groupingGroupBox);
            this.boxSelTab.Controls.Add(this.indBoxedGrpBox);
            this.boxSelTab.Controls.Add(this.boxSelTextBox);
            this.boxSelTab.Controls.Add(this.toolStrip3);
            this.boxSelTab.Controls.Add(this.boxSelMsg1Label);
            this.boxSelTab.Controls.Add(this.boxSelMsg2Label);
            this.boxSelTab.Controls.Add(this.opLockGroupBox);
            this.boxSelTab.Controls.Add(this.OpGroupBox);
            this.boxSelTab.Location = new Point(4, 25);
            this.boxSelTab.Name = "boxSelTab";
            this.boxSelTab.Padding = new Padding(3);
            this.boxSelTab.Size = new Size(705, 445);
            this.boxSelTab.TabIndex = 0;
            this.boxSelTab.Text = "Box Selector";
            // 
            // boxSelMsg3Label
            // 
            this.boxSelMsg3Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.boxSelMsg3Label.BackColor = SystemColors.Info;
            this.boxSelMsg3Label.BorderStyle = BorderStyle.Fixed3D;
            this.boxSelMsg3Label.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.boxSelMsg3Label.Location = new Point(6, 83);
            this.boxSelMsg3Label.Margin = new Padding(3, 2, 3, 0);
            this.boxSelMsg3Label.Name = "boxSelMsg3Label";
            this.boxSelMsg3Label.Size = new Size(693, 23);
            this.boxSelMsg3Label.TabIndex = 13;
            this.boxSelMsg3Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // boxSelClearAllBtn
            // 
            this.boxSelClearAllBtn.AutoSize = true;
            this.boxSelClearAllBtn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelClearAllBtn.ForeColor = Color.Blue;
            this.boxSelClearAllBtn.Location = new Point(263, 390);
            this.boxSelClearAllBtn.Name = "boxSelClearAllBtn";
            this.boxSelClearAllBtn.Size = new Size(155, 30);
            this.boxSelClearAllBtn.TabIndex = 12;
            this.boxSelClearAllBtn.Text = "Clear All Selections";
            this.boxSelClearAllBtn.UseVisualStyleBackColor = true;
            this.boxSelClearAllBtn.Click += new EventHandler(this.boxSelClearAllBtn_Click);
            // 
            // boxSelAbortBtn
            // 
            this.boxSelAbortBtn.AutoSize = true;
            this.boxSelAbortBtn.Enabled = false;
            this.boxSelAbortBtn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.boxSelAbortBtn.ForeColor = Color.Blue;
            this.boxSelAbortBtn.Location = new Point(274, 348);
            this.boxSelAbortBtn.Name = "boxSelAbortBtn";
            this.boxSelAbortBtn.Size = new Size(136, 30);
            this.boxSelAbortBtn.TabIndex = 11;
            this.boxSelAbortBtn.Text = "Abort Selections";
            this.boxSelAbortBtn.UseVisualStyleBackColor = true;
            this.boxSelAbortBtn.Click += new EventHandler(this.boxSelAbortBtn_Click);
            // 
            // groupingGroupBox
            // 
            this.groupingGroupBox.Controls.Add(this.grpDollCurlyBraceBtn);
            this.groupingGroupBox.Controls.Add(this.grpParenBtn);
            this.groupingGroupBox.Controls.Add(this.grpCurlyBraceBtn);
            this.groupingGroupBox.Controls.Add(this.grpBracketBtn);
            this.groupingGroupBox.Location = new Point(247, 261);
            this.groupingGroupBox.Name = "groupingGroupBox";
            this.groupingGroupBox.Size = new Size(239, 72);
            this.groupingGroupBox.TabIndex = 10;
            this.groupingGroupBox.TabStop = false;
            this.groupingGroupBox.Text = "Grouping";
            // 
            // grpDollCurlyBraceBtn
            // 
            this.grpDollCurlyBraceBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpDollCurlyBraceBtn.ForeColor = Color.Blue;
            this.grpDollCurlyBraceBtn.Location = new Point(64, 23);
            this.grpDollCurlyBraceBtn.Name = "grpDollCurlyBraceBtn";
            this.grpDollCurlyBraceBtn.Size = new Size(53, 39);
            this.grpDollCurlyBraceBtn.TabIndex = 3;
            this.grpDollCurlyBraceBtn.Text = "${..}";
            this.grpDollCurlyBraceBtn.UseVisualStyleBackColor = true;
            this.grpDollCurlyBraceBtn.Click += new EventHandler(this.grpDollCurlyBraceBtn_Click);
            // 
            // grpParenBtn
            // 
            this.grpParenBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpParenBtn.ForeColor = Color.Blue;
            this.grpParenBtn.Location = new Point(180, 23);
            this.grpParenBtn.Name = "grpParenBtn";
            this.grpParenBtn.Size = new Size(47, 39);
            this.grpParenBtn.TabIndex = 2;
            this.grpParenBtn.Text = "(...)";
            this.grpParenBtn.UseVisualStyleBackColor = true;
            this.grpParenBtn.Click += new EventHandler(this.grpParenBtn_Click);
            // 
            // grpCurlyBraceBtn
            // 
            this.grpCurlyBraceBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpCurlyBraceBtn.ForeColor = Color.Blue;
            this.grpCurlyBraceBtn.Location = new Point(125, 23);
            this.grpCurlyBraceBtn.Name = "grpCurlyBraceBtn";
            this.grpCurlyBraceBtn.Size = new Size(47, 39);
            this.grpCurlyBraceBtn.TabIndex = 1;
            this.grpCurlyBraceBtn.Text = "{...}";
            this.grpCurlyBraceBtn.UseVisualStyleBackColor = true;
            this.grpCurlyBraceBtn.Click += new EventHandler(this.grpCurlyBraceBtn_Click);
            // 
            // grpBracketBtn
            // 
            this.grpBracketBtn.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpBracketBtn.ForeColor = Color.Blue;
            this.grpBracketBtn.Location = new Point(9, 23);
            this.grpBracketBtn.Name = "grpBracketBtn";
            this.grpBracketBtn.Size = new Size(47, 39);
            this.grpBracketBtn.TabIndex = 0;
            this.grpBracketBtn.Text = "[...]";
            this.grpBracketBtn.UseVisualStyleBackColor = true;
            this.grpBracketBtn.Click += new EventHandler(this.grpBracketBtn_Click);
            // 
            // indBoxedGrpBox
            // 
            this.indBoxedGrpBox.Controls.Add(this.indBoxCalcFromVarBtn);
            this.indBoxedGrpBox.Controls.Add(this.indBoxCalcToVarBtn);
            this.indBoxedGrpBox.Controls.Add(this.indBoxVarPnl);
            this.indBoxedGrpBox.Controls.Add(this.panel1);
            this.indBoxedGrpBox.Enabled = false;
            this.indBoxedGrpBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.indBoxedGrpBox.Location = new Point(8, 261);
            this.indBoxedGrpBox.Name = "indBoxedGrpBox";
            this.indBoxedGrpBox.Size = new Size(233, 159);
            this.indBoxedGrpBox.TabIndex = 9;
            this.indBoxedGrpBox.TabStop = false;
            this.indBoxedGrpBox.Text = "Individually Boxed Calcs";
            // 
            // indBoxCalcFromVarBtn
            // 
            this.indBoxCalcFromVarBtn.ForeColor = Color.Blue;
            this.indBoxCalcFromVarBtn.Location = new Point(50, 116);
            this.indBoxCalcFromVarBtn.Name = "indBoxCalcFromVarBtn";
            this.indBoxCalcFromVarBtn.Size = new Size(132, 23);
            this.indBoxCalcFromVarBtn.TabIndex = 3;
            this.indBoxCalcFromVarBtn.Text = "Calc From Variable";
            this.indBoxCalcFromVarBtn.UseVisualStyleBackColor = true;
            this.indBoxCalcFromVarBtn.Click += new EventHandler(this.indBoxCalcFromVarBtn_Click);
            // 
            // indBoxCalcToVarBtn
            // 
            this.indBoxCalcToVarBtn.ForeColor = Color.Blue;
            this.indBoxCalcToVarBtn.Location = new Point(50, 87);
            this.indBoxCalcToVarBtn.Name = "indBoxCalcToVarBtn";
            this.indBoxCalcToVarBtn.Size = new Size(132, 23);
            this.indBoxCalcToVarBtn.TabIndex = 2;
            this.indBoxCalcToVarBtn.Text = "Calc To Variable";
            this.indBoxCalcToVarBtn.UseVisualStyleBackColor = true;
            this.indBoxCalcToVarBtn.Click += new EventHandler(this.indBoxCalcToVarBtn_Click);
            // 
            // indBoxVarPnl
            // 
            this.indBoxVarPnl.BorderStyle = BorderStyle.Fixed3D;
            this.indBoxVarPnl.Controls.Add(this.indBoxVarTxtBox);
            this.indBoxVarPnl.Controls.Add(this.indBoxVarLbl);
            this.indBoxVarPnl.Location = new Point(93, 23);
            this.indBoxVarPnl.Margin = new Padding(0);
            this.indBoxVarPnl.Name = "indBoxVarPnl";
            this.indBoxVarPnl.Size = new Size(134, 45);
            this.indBoxVarPnl.TabIndex = 1;
            // 
            // indBoxVarTxtBox
            // 
            this.indBoxVarTxtBox.Location = new Point(-3, 19);
            this.indBoxVarTxtBox.Margin = new Padding(0);
            this.indBoxVarTxtBox.Name = "indBoxVarTxtBox";
            this.indBoxVarTxtBox.ScrollBars = ScrollBars.Horizontal;
            this.indBoxVarTxtBox.Size = new Size(134, 22);
            this.indBoxVarTxtBox.TabIndex = 1;
            // 
            // indBoxVarLbl
            // 
            this.indBoxVarLbl.BackColor = Color.LightGray;
            this.indBoxVarLbl.Location = new Point(0, -1);
            this.indBoxVarLbl.Margin = new Padding(0);
            this.indBoxVarLbl.Name = "indBoxVarLbl";
            this.indBoxVarLbl.Size = new Size(130, 19);
            this.indBoxVarLbl.TabIndex = 0;
            this.indBoxVarLbl.Text = "Variable Name";
            this.indBoxVarLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.indBoxPrecComboBox);
            this.panel1.Controls.Add(this.indBoxPrecLbl);
            this.panel1.Location = new Point(7, 23);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(82, 46);
            this.panel1.TabIndex = 0;
            // 
            // indBoxPrecComboBox
            // 
            this.indBoxPrecComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.indBoxPrecComboBox.FlatStyle = FlatStyle.Popup;
            this.indBoxPrecComboBox.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.indBoxPrecComboBox.FormattingEnabled = true;
            this.indBoxPrecComboBox.Items.AddRange(new object[] {
            "9",
            "9.9",
            "9.99",
            "9.999",
            "9.9999",
            "9.99999",
            "9.999999",
            "POST"});
            this.indBoxPrecComboBox.Location = new Point(-2, 18);
            this.indBoxPrecComboBox.Margin = new Padding(0);
            this.indBoxPrecComboBox.Name = "indBoxPrecComboBox";
            this.indBoxPrecComboBox.Size = new Size(80, 25);
            this.indBoxPrecComboBox.TabIndex = 1;
            // 
            // indBoxPrecLbl
            // 
            this.indBoxPrecLbl.BackColor = Color.LightGray;
            this.indBoxPrecLbl.BorderStyle = BorderStyle.Fixed3D;
            this.indBoxPrecLbl.Location = new Point(-2, -1);
            this.indBoxPrecLbl.Margin = new Padding(0);
            this.indBoxPrecLbl.Name = "indBoxPrecLbl";
            this.indBoxPrecLbl.Size = new Size(81, 19);
            this.indBoxPrecLbl.TabIndex = 0;
            this.indBoxPrecLbl.Text = "Precision";
            this.indBoxPrecLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // codeNavTab
            // 
            this.codeNavTab.BackColor = SystemColors.Control;
            this.codeNavTab.Controls.Add(this.codeNavMainPnl);
            this.codeNavTab.Controls.Add(this.codeNavSelLbl);
            this.codeNavTab.Location = new Point(4, 25);
            this.codeNavTab.Name = "codeNavTab";
            this.codeNavTab.Padding = new Padding(3);
            this.codeNavTab.Size = new Size(705, 445);
            this.codeNavTab.TabIndex = 1;
            this.codeNavTab.Text = "Code Navigator";
            // 
            // codeNavMainPnl
            // 
            this.codeNavMainPnl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.codeNavMainPnl.BorderStyle = BorderStyle.Fixed3D;
            this.codeNavMainPnl.Controls.Add(this.orphanBoxPnl);
            this.codeNavMainPnl.Controls.Add(this.docFcnPnl);
            this.codeNavMainPnl.Controls.Add(this.ctrlArrayPnl);
            this.codeNavMainPnl.Controls.Add(this.comMarkerPnl);
            this.codeNavMainPnl.Location = new Point(6, 28);
            this.codeNavMainPnl.Name = "codeNavMainPnl";
            this.codeNavMainPnl.Size = new Size(693, 410);
            this.codeNavMainPnl.TabIndex = 1;
            // 
            // orphanBoxPnl
            // 
            this.orphanBoxPnl.BorderStyle = BorderStyle.Fixed3D;
            this.orphanBoxPnl.Controls.Add(this.orphanBoxList);
            this.orphanBoxPnl.Controls.Add(this.orphanBoxLbl);
            this.orphanBoxPnl.Location = new Point(578, 14);
            this.orphanBoxPnl.Name = "orphanBoxPnl";
            this.orphanBoxPnl.Size = new Size(100, 245);
            this.orphanBoxPnl.TabIndex = 3;
            // 
            // orphanBoxList
            // 
            this.orphanBoxList.FormattingEnabled = true;
            this.orphanBoxList.IntegralHeight = false;
            this.orphanBoxList.ItemHeight = 16;
            this.orphanBoxList.Location = new Point(-2, 21);
            this.orphanBoxList.Name = "orphanBoxList";
            this.orphanBoxList.Size = new Size(101, 222);
            this.orphanBoxList.TabIndex = 1;
            this.orphanBoxList.Click += new EventHandler(this.orphanBoxList_Click);
            // 
            // orphanBoxLbl
            // 
            this.orphanBoxLbl.BackColor = SystemColors.ControlLight;
            this.orphanBoxLbl.BorderStyle = BorderStyle.Fixed3D;
            this.orphanBoxLbl.Location = new Point(-2, 0);
            this.orphanBoxLbl.Name = "orphanBoxLbl";
            this.orphanBoxLbl.Size = new Size(101, 23);
            this.orphanBoxLbl.TabIndex = 0;
            this.orphanBoxLbl.Text = "Orphan Boxes";
            this.orphanBoxLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // docFcnPnl
            // 
            this.docFcnPnl.BorderStyle = BorderStyle.Fixed3D;
            this.docFcnPnl.Controls.Add(this.docFcnList);
            this.docFcnPnl.Controls.Add(this.docFcnLbl);
            this.docFcnPnl.Location = new Point(15, 14);
            this.docFcnPnl.Name = "docFcnPnl";
            this.docFcnPnl.Size = new Size(213, 130);
            this.docFcnPnl.TabIndex = 2;
            // 
            // docFcnList
            // 
            this.docFcnList.FormattingEnabled = true;
            this.docFcnList.HorizontalScrollbar = true;
            this.docFcnList.IntegralHeight = false;
            this.docFcnList.ItemHeight = 16;
            this.docFcnList.Location = new Point(-1, 21);
            this.docFcnList.Name = "docFcnList";
            this.docFcnList.Size = new Size(212, 110);
            this.docFcnList.TabIndex = 1;
            this.docFcnList.Click += new EventHandler(this.docFcnList_Click);
            // 
            // docFcnLbl
            // 
            this.docFcnLbl.BackColor = SystemColors.ControlLight;
            this.docFcnLbl.BorderStyle = BorderStyle.Fixed3D;
            this.docFcnLbl.Location = new Point(-1, -1);
            this.docFcnLbl.Name = "docFcnLbl";
            this.docFcnLbl.Size = new Size(212, 23);
            this.docFcnLbl.TabIndex = 0;
            this.docFcnLbl.Text = "Functions";
            this.docFcnLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ctrlArrayPnl
            // 
            this.ctrlArrayPnl.BorderStyle = BorderStyle.Fixed3D;
            this.ctrlArrayPnl.Controls.Add(this.ctrlArrayList);
            this.ctrlArrayPnl.Controls.Add(this.ctrlArrayLbl);
            this.ctrlArrayPnl.Location = new Point(14, 159);
            this.ctrlArrayPnl.Name = "ctrlArrayPnl";
            this.ctrlArrayPnl.Size = new Size(214, 100);
            this.ctrlArrayPnl.TabIndex = 1;
            // 
            // ctrlArrayList
            // 
            this.ctrlArrayList.FormattingEnabled = true;
            this.ctrlArrayList.IntegralHeight = false;
            this.ctrlArrayList.ItemHeight = 16;
            this.ctrlArrayList.Location = new Point(-1, 21);
            this.ctrlArrayList.Name = "ctrlArrayList";
            this.ctrlArrayList.Size = new Size(213, 77);
            this.ctrlArrayList.TabIndex = 1;
            this.ctrlArrayList.Click += new EventHandler(this.ctrlArrayList_Click);
            // 
            // ctrlArrayLbl
            // 
            this.ctrlArrayLbl.BackColor = SystemColors.ControlLight;
            this.ctrlArrayLbl.BorderStyle = BorderStyle.Fixed3D;
            this.ctrlArrayLbl.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ctrlArrayLbl.Location = new Point(-1, -1);
            this.ctrlArrayLbl.Name = "ctrlArrayLbl";
            this.ctrlArrayLbl.Size = new Size(213, 23);
            this.ctrlArrayLbl.TabIndex = 0;
            this.ctrlArrayLbl.Text = "Control Arrays";
            this.ctrlArrayLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comMarkerPnl
            // 
            this.comMarkerPnl.BorderStyle = BorderStyle.Fixed3D;
            this.comMarkerPnl.Controls.Add(this.comMarkerList);
            this.comMarkerPnl.Controls.Add(this.comMarkerLbl);
            this.comMarkerPnl.Location = new Point(234, 14);
            this.comMarkerPnl.Name = "comMarkerPnl";
            this.comMarkerPnl.Size = new Size(337, 245);
            this.comMarkerPnl.TabIndex = 0;
            // 
            // comMarkerList
            // 
            this.comMarkerList.FormattingEnabled = true;
            this.comMarkerList.HorizontalScrollbar = true;
            this.comMarkerList.IntegralHeight = false;
            this.comMarkerList.ItemHeight = 16;
            this.comMarkerList.Location = new Point(-1, 21);
            this.comMarkerList.Name = "comMarkerList";
            this.comMarkerList.Size = new Size(336, 222);
            this.comMarkerList.TabIndex = 1;
            this.comMarkerList.Click += new EventHandler(this.comMarkerList_Click);
            // 
            // comMarkerLbl
            // 
            this.comMarkerLbl.BackColor = SystemColors.ControlLight;
            this.comMarkerLbl.BorderStyle = BorderStyle.Fixed3D;
            this.comMarkerLbl.Location = new Point(-1, 0);
            this.comMarkerLbl.Name = "comMarkerLbl";
            this.comMarkerLbl.Size = new Size(336, 23);
            this.comMarkerLbl.TabIndex = 0;
            this.comMarkerLbl.Text = "Comment Markers";
            this.comMarkerLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // codeNavSelLbl
            // 
            this.codeNavSelLbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.codeNavSelLbl.BackColor = SystemColors.Info;
            this.codeNavSelLbl.BorderStyle = BorderStyle.Fixed3D;
            this.codeNavSelLbl.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.codeNavSelLbl.Location = new Point(6, 7);
            this.codeNavSelLbl.Name = "codeNavSelLbl";
            this.codeNavSelLbl.Size = new Size(693, 18);
            this.codeNavSelLbl.TabIndex = 0;
            this.codeNavSelLbl.Text = "Select a list element to navigate to that area in Visual Studio Code";
            this.codeNavSelLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fcnPickTab
            // 
            this.fcnPickTab.BackColor = SystemColors.Control;
            this.fcnPickTab.Controls.Add(this.fcnPickMainPnl);
            this.fcnPickTab.Controls.Add(this.fcnSnipPickSelLbl);
            this.fcnPickTab.Location = new Point(4, 25);
            this.fcnPickTab.Name = "fcnPickTab";
            this.fcnPickTab.Padding = new Padding(3);
            this.fcnPickTab.Size = new Size(705, 445);
            this.fcnPickTab.TabIndex = 3;
            this.fcnPickTab.Text = "Function Picker";
            // 
            // fcnPickMainPnl
            // 
            this.fcnPickMainPnl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fcnPickMainPnl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnPickMainPnl.Controls.Add(this.fcnCodePnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnDescPnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnPnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnCallDescPnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnCallPnl);
            this.fcnPickMainPnl.Location = new Point(6, 26);
            this.fcnPickMainPnl.Name = "fcnPickMainPnl";
            this.fcnPickMainPnl.Size = new Size(693, 410);
            this.fcnPickMainPnl.TabIndex = 3;
            // 
            // fcnCodePnl
            // 
            this.fcnCodePnl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnCodePnl.Controls.Add(this.fcnCodeTextBox);
            this.fcnCodePnl.Controls.Add(this.insertFcnCodeBtn);
            this.fcnCodePnl.Controls.Add(this.fcnCodeLbl);
            this.fcnCodePnl.Location = new Point(107, 152);
            this.fcnCodePnl.Name = "fcnCodePnl";
            this.fcnCodePnl.Size = new Size(297, 241);
            this.fcnCodePnl.TabIndex = 14;
            // 
            // fcnCodeTextBox
            // 
            this.fcnCodeTextBox.BackColor = SystemColors.Window;
            this.fcnCodeTextBox.Location = new Point(-2, 21);
            this.fcnCodeTextBox.Margin = new Padding(0);
            this.fcnCodeTextBox.Multiline = true;
            this.fcnCodeTextBox.Name = "fcnCodeTextBox";
            this.fcnCodeTextBox.ReadOnly = true;
            this.fcnCodeTextBox.ScrollBars = ScrollBars.Both;
            this.fcnCodeTextBox.Size = new Size(296, 157);
            this.fcnCodeTextBox.TabIndex = 2;
            this.fcnCodeTextBox.WordWrap = false;
            // 
            // insertFcnCodeBtn
            // 
            this.insertFcnCodeBtn.AutoSize = true;
            this.insertFcnCodeBtn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.insertFcnCodeBtn.ForeColor = Color.Blue;
            this.insertFcnCodeBtn.Location = new Point(28, 193);
            this.insertFcnCodeBtn.Name = "insertFcnCodeBtn";
            this.insertFcnCodeBtn.Size = new Size(217, 30);
            this.insertFcnCodeBtn.TabIndex = 13;
            this.insertFcnCodeBtn.Text = "Insert Function Snippet";
            this.insertFcnCodeBtn.UseVisualStyleBackColor = true;
            this.insertFcnCodeBtn.Click += new EventHandler(this.insertFcnCodeBtn_Click);
            // 
            // fcnCodeLbl
            // 
            this.fcnCodeLbl.BackColor = SystemColors.ControlLight;
            this.fcnCodeLbl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnCodeLbl.Location = new Point(-2, 0);
            this.fcnCodeLbl.Name = "fcnCodeLbl";
            this.fcnCodeLbl.Size = new Size(297, 23);
            this.fcnCodeLbl.TabIndex = 0;
            this.fcnCodeLbl.Text = "Function Code";
            this.fcnCodeLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fcnDescPnl
            // 
            this.fcnDescPnl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnDescPnl.Controls.Add(this.fcnDescTextBox);
            this.fcnDescPnl.Controls.Add(this.fcnDescLbl);
            this.fcnDescPnl.Location = new Point(107, 14);
            this.fcnDescPnl.Name = "fcnDescPnl";
            this.fcnDescPnl.Size = new Size(298, 130);
            this.fcnDescPnl.TabIndex = 2;
            // 
            // fcnDescTextBox
            // 
            this.fcnDescTextBox.BackColor = SystemColors.Window;
            this.fcnDescTextBox.Location = new Point(-2, 21);
            this.fcnDescTextBox.Margin = new Padding(0);
            this.fcnDescTextBox.Multiline = true;
            this.fcnDescTextBox.Name = "fcnDescTextBox";
            this.fcnDescTextBox.ReadOnly = true;
            this.fcnDescTextBox.ScrollBars = ScrollBars.Both;
            this.fcnDescTextBox.Size = new Size(298, 106);
            this.fcnDescTextBox.TabIndex = 1;
            this.fcnDescTextBox.WordWrap = false;
            // 
            // fcnDescLbl
            // 
            this.fcnDescLbl.BackColor = SystemColors.ControlLight;
            this.fcnDescLbl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnDescLbl.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fcnDescLbl.Location = new Point(-2, 0);
            this.fcnDescLbl.Name = "fcnDescLbl";
            this.fcnDescLbl.Size = new Size(297, 23);
            this.fcnDescLbl.TabIndex = 0;
            this.fcnDescLbl.Text = "Function Description";
            this.fcnDescLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fcnPnl
            // 
            this.fcnPnl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnPnl.Controls.Add(this.fcnNameList);
            this.fcnPnl.Controls.Add(this.fcnNameLbl);
            this.fcnPnl.Location = new Point(3, 14);
            this.fcnPnl.Name = "fcnPnl";
            this.fcnPnl.Size = new Size(98, 379);
            this.fcnPnl.TabIndex = 2;
            // 
            // fcnNameList
            // 
            this.fcnNameList.FormattingEnabled = true;
            this.fcnNameList.HorizontalScrollbar = true;
            this.fcnNameList.IntegralHeight = false;
            this.fcnNameList.ItemHeight = 16;
            this.fcnNameList.Location = new Point(-1, 21);
            this.fcnNameList.Name = "fcnNameList";
            this.fcnNameList.Size = new Size(96, 355);
            this.fcnNameList.TabIndex = 1;
            this.fcnNameList.SelectedIndexChanged += new EventHandler(this.fcnNameList_SelectedIndexChanged);
            // 
            // fcnNameLbl
            // 
            this.fcnNameLbl.BackColor = SystemColors.ControlLight;
            this.fcnNameLbl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnNameLbl.Location = new Point(-1, -1);
            this.fcnNameLbl.Name = "fcnNameLbl";
            this.fcnNameLbl.Size = new Size(96, 23);
            this.fcnNameLbl.TabIndex = 0;
            this.fcnNameLbl.Text = "Function";
            this.fcnNameLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fcnCallDescPnl
            // 
            this.fcnCallDescPnl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnCallDescPnl.Controls.Add(this.fcnCallDescTextBox);
            this.fcnCallDescPnl.Controls.Add(this.fcnCallDescLbl);
            this.fcnCallDescPnl.Location = new Point(409, 14);
            this.fcnCallDescPnl.Name = "fcnCallDescPnl";
            this.fcnCallDescPnl.Size = new Size(277, 178);
            this.fcnCallDescPnl.TabIndex = 1;
            // 
            // fcnCallDescTextBox
            // 
            this.fcnCallDescTextBox.BackColor = SystemColors.Window;
            this.fcnCallDescTextBox.Location = new Point(-2, 21);
            this.fcnCallDescTextBox.Margin = new Padding(0);
            this.fcnCallDescTextBox.Multiline = true;
            this.fcnCallDescTextBox.Name = "fcnCallDescTextBox";
            this.fcnCallDescTextBox.ReadOnly = true;
            this.fcnCallDescTextBox.ScrollBars = ScrollBars.Both;
            this.fcnCallDescTextBox.Size = new Size(276, 153);
            this.fcnCallDescTextBox.TabIndex = 1;
            this.fcnCallDescTextBox.WordWrap = false;
            // 
            // fcnCallDescLbl
            // 
            this.fcnCallDescLbl.BackColor = SystemColors.ControlLight;
            this.fcnCallDescLbl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnCallDescLbl.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fcnCallDescLbl.Location = new Point(-2, 0);
            this.fcnCallDescLbl.Name = "fcnCallDescLbl";
            this.fcnCallDescLbl.Size = new Size(276, 23);
            this.fcnCallDescLbl.TabIndex = 0;
            this.fcnCallDescLbl.Text = "Function Call Description";
            this.fcnCallDescLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fcnCallPnl
            // 
            this.fcnCallPnl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnCallPnl.Controls.Add(this.fcnCallTextBox);
            this.fcnCallPnl.Controls.Add(this.insertFcnCallBtn);
            this.fcnCallPnl.Controls.Add(this.fcnCallLbl);
            this.fcnCallPnl.Location = new Point(410, 199);
            this.fcnCallPnl.Name = "fcnCallPnl";
            this.fcnCallPnl.Size = new Size(277, 194);
            this.fcnCallPnl.TabIndex = 0;
            // 
            // fcnCallTextBox
            // 
            this.fcnCallTextBox.BackColor = SystemColors.Window;
            this.fcnCallTextBox.Location = new Point(-2, 21);
            this.fcnCallTextBox.Margin = new Padding(0);
            this.fcnCallTextBox.Multiline = true;
            this.fcnCallTextBox.Name = "fcnCallTextBox";
            this.fcnCallTextBox.ReadOnly = true;
            this.fcnCallTextBox.ScrollBars = ScrollBars.Both;
            this.fcnCallTextBox.Size = new Size(276, 110);
            this.fcnCallTextBox.TabIndex = 2;
            this.fcnCallTextBox.WordWrap = false;
            // 
            // insertFcnCallBtn
            // 
            this.insertFcnCallBtn.AutoSize = true;
            this.insertFcnCallBtn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.insertFcnCallBtn.ForeColor = Color.Blue;
            this.insertFcnCallBtn.Location = new Point(28, 146);
            this.insertFcnCallBtn.Name = "insertFcnCallBtn";
            this.insertFcnCallBtn.Size = new Size(217, 30);
            this.insertFcnCallBtn.TabIndex = 13;
            this.insertFcnCallBtn.Text = "Insert Function Call Snippet";
            this.insertFcnCallBtn.UseVisualStyleBackColor = true;
            this.insertFcnCallBtn.Click += new EventHandler(this.insertFcnCallBtn_Click);
            // 
            // fcnCallLbl
            // 
            this.fcnCallLbl.BackColor = SystemColors.ControlLight;
            this.fcnCallLbl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnCallLbl.Location = new Point(-2, 0);
            this.fcnCallLbl.Name = "fcnCallLbl";
            this.fcnCallLbl.Size = new Size(276, 23);
            this.fcnCallLbl.TabIndex = 0;
            this.fcnCallLbl.Text = "Function Call";
            this.fcnCallLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fcnSnipPickSelLbl
            // 
            this.fcnSnipPickSelLbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.fcnSnipPickSelLbl.BackColor = SystemColors.Info;
            this.fcnSnipPickSelLbl.BorderStyle = BorderStyle.Fixed3D;
            this.fcnSnipPickSelLbl.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fcnSnipPickSelLbl.Location = new Point(6, 3);
            this.fcnSnipPickSelLbl.Name = "fcnSnipPickSelLbl";
            this.fcnSnipPickSelLbl.Size = new Size(693, 20);
            this.fcnSnipPickSelLbl.TabIndex = 2;
            this.fcnSnipPickSelLbl.Text = "Click an insert button to insert a function or the call to the function into Visual Studio Code";
            this.fcnSnipPickSelLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // snipPickTab
            // 
            this.snipPickTab.BackColor = SystemColors.Control;
            this.snipPickTab.Controls.Add(this.snipPickMainPnl);
            this.snipPickTab.Controls.Add(this.snipPickSelLbl);
            this.snipPickTab.Location = new Point(4, 25);
            this.snipPickTab.Name = "snipPickTab";
            this.snipPickTab.Padding = new Padding(3);
            this.snipPickTab.Size = new Size(705, 445);
            this.snipPickTab.TabIndex = 2;
            this.snipPickTab.Text = "Snippet Picker";
            // 
            // snipPickMainPnl
            // 
            this.snipPickMainPnl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.snipPickMainPnl.BorderStyle = BorderStyle.Fixed3D;
            this.snipPickMainPnl.Controls.Add(this.snipInsertBtn);
            this.snipPickMainPnl.Controls.Add(this.snipPrefixPnl);
            this.snipPickMainPnl.Controls.Add(this.snipCatPnl);
            this.snipPickMainPnl.Controls.Add(this.snipDescPnl);
            this.snipPickMainPnl.Controls.Add(this.snipCodePnl);
            this.snipPickMainPnl.Location = new Point(6, 24);
            this.snipPickMainPnl.Name = "snipPickMainPnl";
            this.snipPickMainPnl.Size = new Size(693, 410);
            this.snipPickMainPnl.TabIndex = 2;
            // 
            // snipInsertBtn
            // 
            this.snipInsertBtn.AutoSize = true;
            this.snipInsertBtn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.snipInsertBtn.ForeColor = Color.Blue;
            this.snipInsertBtn.Location = new Point(17, 310);
            this.snipInsertBtn.Name = "snipInsertBtn";
            this.snipInsertBtn.Size = new Size(142, 30);
            this.snipInsertBtn.TabIndex = 13;
            this.snipInsertBtn.Text = "Insert Snippet";
            this.snipInsertBtn.UseVisualStyleBackColor = true;
            this.snipInsertBtn.Click += new EventHandler(this.snipInsertBtn_Click);
            // 
            // snipPrefixPnl
            // 
            this.snipPrefixPnl.BorderStyle = BorderStyle.Fixed3D;
            this.snipPrefixPnl.Controls.Add(this.snipPrefixList);
            this.snipPrefixPnl.Controls.Add(this.snipPrefixLbl);
            this.snipPrefixPnl.Location = new Point(177, 15);
            this.snipPrefixPnl.Name = "snipPrefixPnl";
            this.snipPrefixPnl.Size = new Size(191, 378);
            this.snipPrefixPnl.TabIndex = 3;
            // 
            // snipPrefixList
            // 
            this.snipPrefixList.FormattingEnabled = true;
            this.snipPrefixList.HorizontalScrollbar = true;
            this.snipPrefixList.IntegralHeight = false;
            this.snipPrefixList.ItemHeight = 16;
            this.snipPrefixList.Location = new Point(-2, 21);
            this.snipPrefixList.Name = "snipPrefixList";
            this.snipPrefixList.Size = new Size(191, 355);
            this.snipPrefixList.TabIndex = 1;
            this.snipPrefixList.SelectedIndexChanged += new EventHandler(this.snipPrefixList_SelectedIndexChanged);
            // 
            // snipPrefixLbl
            // 
            this.snipPrefixLbl.BackColor = SystemColors.ControlLight;
            this.snipPrefixLbl.BorderStyle = BorderStyle.Fixed3D;
            this.snipPrefixLbl.Location = new Point(-2, 0);
            this.snipPrefixLbl.Name = "snipPrefixLbl";
            this.snipPrefixLbl.Size = new Size(191, 23);
            this.snipPrefixLbl.TabIndex = 0;
            this.snipPrefixLbl.Text = "Snippet Prefix";
            this.snipPrefixLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // snipCatPnl
            // 
            this.snipCatPnl.BorderStyle = BorderStyle.Fixed3D;
            this.snipCatPnl.Controls.Add(this.snipCatList);
            this.snipCatPnl.Controls.Add(this.snipCatLbl);
            this.snipCatPnl.Location = new Point(3, 15);
            this.snipCatPnl.Name = "snipCatPnl";
            this.snipCatPnl.Size = new Size(168, 239);
            this.snipCatPnl.TabIndex = 2;
            // 
            // snipCatList
            // 
            this.snipCatList.FormattingEnabled = true;
            this.snipCatList.HorizontalScrollbar = true;
            this.snipCatList.IntegralHeight = false;
            this.snipCatList.ItemHeight = 16;
            this.snipCatList.Location = new Point(-1, 21);
            this.snipCatList.Name = "snipCatList";
            this.snipCatList.Size = new Size(167, 216);
            this.snipCatList.TabIndex = 1;
            this.snipCatList.SelectedIndexChanged += new EventHandler(this.snipCatList_SelectedIndexChanged);
            // 
            // snipCatLbl
            // 
            this.snipCatLbl.BackColor = SystemColors.ControlLight;
            this.snipCatLbl.BorderStyle = BorderStyle.Fixed3D;
            this.snipCatLbl.Location = new Point(-1, -1);
            this.snipCatLbl.Name = "snipCatLbl";
            this.snipCatLbl.Size = new Size(167, 23);
            this.snipCatLbl.TabIndex = 0;
            this.snipCatLbl.Text = "Snippet Categories";
            this.snipCatLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // snipDescPnl
            // 
            this.snipDescPnl.BorderStyle = BorderStyle.Fixed3D;
            this.snipDescPnl.Controls.Add(this.snipDescTextBox);
            this.snipDescPnl.Controls.Add(this.snipDescLbl);
            this.snipDescPnl.Location = new Point(374, 15);
            this.snipDescPnl.Name = "snipDescPnl";
            this.snipDescPnl.Size = new Size(312, 100);
            this.snipDescPnl.TabIndex = 1;
            // 
            // snipDescTextBox
            // 
            this.snipDescTextBox.BackColor = SystemColors.Window;
            this.snipDescTextBox.Location = new Point(-2, 22);
            this.snipDescTextBox.Margin = new Padding(0);
            this.snipDescTextBox.Multiline = true;
            this.snipDescTextBox.Name = "snipDescTextBox";
            this.snipDescTextBox.ReadOnly = true;
            this.snipDescTextBox.ScrollBars = ScrollBars.Both;
            this.snipDescTextBox.Size = new Size(312, 76);
            this.snipDescTextBox.TabIndex = 1;
            this.snipDescTextBox.WordWrap = false;
            // 
            // snipDescLbl
            // 
            this.snipDescLbl.BackColor = SystemColors.ControlLight;
            this.snipDescLbl.BorderStyle = BorderStyle.Fixed3D;
            this.snipDescLbl.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.snipDescLbl.Location = new Point(-2, -1);
            this.snipDescLbl.Name = "snipDescLbl";
            this.snipDescLbl.Size = new Size(312, 23);
            this.snipDescLbl.TabIndex = 0;
            this.snipDescLbl.Text = "Snippet Description";
            this.snipDescLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // snipCodePnl
            // 
            this.snipCodePnl.BorderStyle = BorderStyle.Fixed3D;
            this.snipCodePnl.Controls.Add(this.snipCodeTextBox);
            this.snipCodePnl.Controls.Add(this.snipCodeLbl);
            this.snipCodePnl.Location = new Point(374, 130);
            this.snipCodePnl.Name = "snipCodePnl";
            this.snipCodePnl.Size = new Size(312, 263);
            this.snipCodePnl.TabIndex = 0;
            // 
            // snipCodeTextBox
            // 
            this.snipCodeTextBox.BackColor = SystemColors.Window;
            this.snipCodeTextBox.Location = new Point(-2, 21);
            this.snipCodeTextBox.Margin = new Padding(0);
            this.snipCodeTextBox.Multiline = true;
            this.snipCodeTextBox.Name = "snipCodeTextBox";
            this.snipCodeTextBox.ReadOnly = true;
            this.snipCodeTextBox.ScrollBars = ScrollBars.Both;
            this.snipCodeTextBox.Size = new Size(312, 240);
            this.snipCodeTextBox.TabIndex = 2;
            this.snipCodeTextBox.WordWrap = false;
            // 
            // snipCodeLbl
            // 
            this.snipCodeLbl.BackColor = SystemColors.ControlLight;
            this.snipCodeLbl.BorderStyle = BorderStyle.Fixed3D;
            this.snipCodeLbl.Location = new Point(-2, 0);
            this.snipCodeLbl.Name = "snipCodeLbl";
            this.snipCodeLbl.Size = new Size(312, 23);
            this.snipCodeLbl.TabIndex = 0;
            this.snipCodeLbl.Text = "Snippet Code";
            this.snipCodeLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // snipPickSelLbl
            // 
            this.snipPickSelLbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.snipPickSelLbl.BackColor = SystemColors.Info;
            this.snipPickSelLbl.BorderStyle = BorderStyle.Fixed3D;
            this.snipPickSelLbl.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.snipPickSelLbl.Location = new Point(6, 3);
            this.snipPickSelLbl.Name = "snipPickSelLbl";
            this.snipPickSelLbl.Size = new Size(693, 20);
            this.snipPickSelLbl.TabIndex = 1;
            this.snipPickSelLbl.Text = "Select a snippet then click the Insert Snippet button to insert the snippet into Visual Studio Code";
            this.snipPickSelLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ToolBelt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(713, 501);
            this.Controls.Add(this.toolBeltTabCtrl);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ToolBelt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CalcHelper - Tools";
            this.Load += new EventHandler(this.ToolBelt_Load);
            this.MouseEnter += new EventHandler(this.ToolBelt_MouseEnter);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.opLockGroupBox.ResumeLayout(false);
            this.opLockGroupBox.PerformLayout();
            this.OpGroupBox.ResumeLayout(false);
            this.OpGroupBox.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolBeltTabCtrl.ResumeLayout(false);
            this.boxSelTab.ResumeLayout(false);
            this.boxSelTab.PerformLayout();
            this.groupingGroupBox.ResumeLayout(false);
            this.indBoxedGrpBox.ResumeLayout(false);
            this.indBoxVarPnl.ResumeLayout(false);
            this.indBoxVarPnl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.codeNavTab.ResumeLayout(false);
            this.codeNavMainPnl.ResumeLayout(false);
            this.orphanBoxPnl.ResumeLayout(false);
            this.docFcnPnl.ResumeLayout(false);
            this.ctrlArrayPnl.ResumeLayout(false);
            this.comMarkerPnl.ResumeLayout(false);
            this.fcnPickTab.ResumeLayout(false);
            this.fcnPickMainPnl.ResumeLayout(false);
            this.fcnCodePnl.ResumeLayout(false);
            this.fcnCodePnl.PerformLayout();
            this.fcnDescPnl.ResumeLayout(false);
            this.fcnDescPnl.PerformLayout();
            this.fcnPnl.ResumeLayout(false);
            this.fcnCallDescPnl.ResumeLayout(false);
            this.fcnCallDescPnl.PerformLayout();
            this.fcnCallPnl.ResumeLayout(false);
            this.fcnCallPnl.PerformLayout();
            this.snipPickTab.ResumeLayout(false);
            this.snipPickMainPnl.ResumeLayout(false);
            this.snipPickMainPnl.PerformLayout();
            this.snipPrefixPnl.ResumeLayout(false);
            this.snipCatPnl.ResumeLayout(false);
            this.snipDescPnl.ResumeLayout(false);
            this.snipDescPnl.PerformLayout();
            this.snipCodePnl.ResumeLayout(false);
            this.snipCodePnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code
    }

    #region MISC ToolBelt helper classes
    // Helper class for individually boxed calcs.
    public class IndBoxed
    {
        /// <summary>
        /// Box name, written back into the wait list in sorted order.
        /// </summary>
        public string box;
        /// <summary>
        /// Top edge of the box; the first box's top is the upper bound in the alignment check.
        /// </summary>
        public float top;
        /// <summary>
        /// Bottom edge of the box; the first box's bottom is the lower bound in the alignment
        /// check.
        /// </summary>
        public float bottom;

        public IndBoxed(string box, float top, float bottom)
        {
            this.box = box;
            this.top = top;
            this.bottom = bottom;
        }
    }
    #endregion MISC ToolBelt helper classes
}
