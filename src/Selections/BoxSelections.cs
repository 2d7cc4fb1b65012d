using System;
using System.Collections.Generic;
using FenteRix;
using PdfDocument;

namespace Selections
{
    /// <summary>
    /// Carries the names of left box selections that were just unselected.
    /// </summary>
    public class BoxUnSelArgs : EventArgs
    {
        public List<string> boxes { get; set; }
    }

    /// <summary>
    /// A box selected by a left click, a lasso or a magnification click. paIndex is the 0-based page
    /// index into the PageArray and faIndex the index into that page's field list.
    /// </summary>
    public class LeftBoxSel
    {
        public LeftBoxSel(string box, int paIndex, int faIndex)
        {
            this.box = box;
            this.paIndex = paIndex;
            this.faIndex = faIndex;
        }
        public string box { get; set; }
        public int paIndex { get; set; }
        public int faIndex { get; set; }
    }

    /// <summary>
    /// A non-control box right clicked in Document mode, the box to be calculated (yellow).
    /// </summary>
    public class RightCalcBoxSel
    {
        public RightCalcBoxSel(string box, int paIndex, int faIndex)
        {
            this.box = box;
            this.paIndex = paIndex;
            this.faIndex = faIndex;
        }
        public string box { get; set; }
        public int paIndex { get; set; }
        public int faIndex { get; set; }
    }

    /// <summary>
    /// A right clicked control box; ctrlType picks the code pattern Form1 asks the editor to go to.
    /// </summary>
    public class RightCtrlBoxSel
    {
        public RightCtrlBoxSel(string box, int paIndex, int faIndex, int ctrlType)
        {
            this.box = box;
            this.paIndex = paIndex;
            this.faIndex = faIndex;
            this.ctrlType = ctrlType;
        }
        public string box { get; set; }
        public int paIndex { get; set; }
        public int faIndex { get; set; }
        public int ctrlType { get; set; }
    }

    /// <summary>
    /// Box selections shown in both views. Each view has its own PageArray read from the same XML,
    /// so a box has the same page and field index in both, and its selection flags are set in both.
    /// Left selections are kept in leftBoxSelDict, at most one right Ctrl box (solid border) and at
    /// most one right Calc box (yellow).
    /// </summary>
    public class BoxSelections
    {
        public static event EventHandler<BoxUnSelArgs> BoxUnSelEvent;

        public List<string> toolBeltOpWaitBoxes = new List<string>();   // Boxes waiting in the Tool Belt for an operator.
        public List<string> unselLeftBoxes = new List<string>();        // Boxes to unselect with boxSelTypes.leftSel.
        public boxSelOpLock bsOpLockState = boxSelOpLock.none;
        // Same order as the Tool Belt's format combo items and its boxSelOneShot values.
        public List<string> boxSelFormats = new List<string> { "{0}.to_f()", "{0}.to_i()", "{0}", "\"{0}\"", "{0}.to_f().abs()" };
        // Plain box names by default.
        public int boxSelFormatsIndex = 2;
        public Dictionary<string, LeftBoxSel> leftBoxSelDict = new Dictionary<string, LeftBoxSel>();
        public RightCtrlBoxSel rightCtrlBoxSel = null;
        public bool toVscode = false;   // One-shot: the right Calc box name is to be sent to the editor.
        private RightCalcBoxSel _rightCalcBoxSel = null;

        /// <summary>
        /// Clears the selections of the given type in both views (pa2 and pdf2 may be null) and marks
        /// each view showing a changed box for redraw (refreshPage).
        /// </summary>
        public void ResetSelections(boxSelTypes selType, ref PageArray pa1, ref Pdf pdf1, ref PageArray pa2, ref Pdf pdf2)
        {
            switch (selType)
            {
                case boxSelTypes.allSel:
                    UnSelLeftBoxes(new List<string>(leftBoxSelDict.Keys), true, pa1, pdf1, pa2, pdf2);
                    UnSelRightCtrl(pa1, pdf1, pa2, pdf2);
                    UnSelRightCalc(pa1, pdf1, pa2, pdf2);
                    toolBeltOpWaitBoxes.Clear();
                    unselLeftBoxes.Clear();
                    break;
                case boxSelTypes.leftToolBeltOpWaits:
                    // The Tool Belt clears these itself, so it is not told.
                    UnSelLeftBoxes(toolBeltOpWaitBoxes, false, pa1, pdf1, pa2, pdf2);
                    toolBeltOpWaitBoxes.Clear();
                    break;
                case boxSelTypes.leftSel:
                    UnSelLeftBoxes(unselLeftBoxes, true, pa1, pdf1, pa2, pdf2);
                    unselLeftBoxes.Clear();
                    break;
                case boxSelTypes.leftSelDict:
                    UnSelLeftBoxes(new List<string>(leftBoxSelDict.Keys), true, pa1, pdf1, pa2, pdf2);
                    break;
                case boxSelTypes.rightCtrlSel:
                    UnSelRightCtrl(pa1, pdf1, pa2, pdf2);
                    break;
                case boxSelTypes.rightCalcSel:
                    UnSelRightCalc(pa1, pdf1, pa2, pdf2);
                    break;
            }
        }

        /// <summary>
        /// Selects the listed boxes in both views and records them in leftBoxSelDict. Boxes already
        /// selected are dropped from the list, so they are not sent again. A left selection replaces
        /// a right Ctrl selection of the same box. Returns true when a box was selected.
        /// </summary>
        public bool ProcessLeftBoxSel(ref List<LeftBoxSel> boxSelList, ref Pdf pdf1, ref PageArray pa1, ref Pdf pdf2, ref PageArray pa2)
        {
            boxSelList.RemoveAll(lbs => leftBoxSelDict.ContainsKey(lbs.box));
            foreach (LeftBoxSel lbs in boxSelList)
            {
                foreach (Field fld in BoxFields(lbs.paIndex, lbs.faIndex, pa1, pdf1, pa2, pdf2))
                {
                    fld.leftBoxSel = true;
                    fld.rightCtrlBoxSel = false;
                }
                if (rightCtrlBoxSel != null && rightCtrlBoxSel.box == lbs.box)
                    rightCtrlBoxSel = null;
                leftBoxSelDict[lbs.box] = lbs;
            }
            return boxSelList.Count > 0;
        }

        /// <summary>
        /// Makes the box the one right Calc box (yellow) and sets toVscode so its name is sent. A
        /// right click on the box that already is the Calc box unselects it and sends nothing.
        /// </summary>
        public bool ProcessRightCalcBoxSel(RightCalcBoxSel calcBoxSel, ref Pdf pdf1, ref PageArray pa1, ref Pdf pdf2, ref PageArray pa2)
        {
            bool sameBox = _rightCalcBoxSel != null && _rightCalcBoxSel.box == calcBoxSel.box;

            UnSelRightCalc(pa1, pdf1, pa2, pdf2);
            toVscode = false;
            if (!sameBox)
            {
                foreach (Field fld in BoxFields(calcBoxSel.paIndex, calcBoxSel.faIndex, pa1, pdf1, pa2, pdf2))
                    fld.rightCalcBoxSel = true;
                _rightCalcBoxSel = calcBoxSel;
                toVscode = true;
            }
            return true;
        }

        /// <summary>
        /// Makes the control box the one rightCtrlBoxSel (solid border), replacing any earlier one and
        /// any left selection of the same box. Form1 goes to the control's code without refreshing
        /// its panels, so the changed pages are drawn here. Returns true: go to the code.
        /// </summary>
        public bool ProcessRightCtrlBoxSel(RightCtrlBoxSel ctrlBoxSel, ref Pdf pdf1, ref PageArray pa1, ref Pdf pdf2, ref PageArray pa2, ref DocFile docFile)
        {
            UnSelRightCtrl(pa1, pdf1, pa2, pdf2);
            UnSelLeftBoxes(new List<string> { ctrlBoxSel.box }, true, pa1, pdf1, pa2, pdf2);
            foreach (Field fld in BoxFields(ctrlBoxSel.paIndex, ctrlBoxSel.faIndex, pa1, pdf1, pa2, pdf2))
                fld.rightCtrlBoxSel = true;
            rightCtrlBoxSel = ctrlBoxSel;

            RedrawPage(docFile, pdf1, pa1);
            RedrawPage(docFile, pdf2, pa2);
            return true;
        }

        /// <summary>
        /// Unselects the named boxes that are left selected. The Tool Belt is told (BoxUnSelEvent)
        /// only when one of them waits there, as it rebuilds its waiting list from its text box.
        /// </summary>
        private void UnSelLeftBoxes(List<string> boxes, bool informToolBelt, PageArray pa1, Pdf pdf1, PageArray pa2, Pdf pdf2)
        {
            List<string> unselBoxes = new List<string>();
            LeftBoxSel lbs;

            foreach (string box in boxes)
            {
                if (leftBoxSelDict.TryGetValue(box, out lbs))
                {
                    foreach (Field fld in BoxFields(lbs.paIndex, lbs.faIndex, pa1, pdf1, pa2, pdf2))
                        fld.leftBoxSel = false;
                    leftBoxSelDict.Remove(box);
                    unselBoxes.Add(box);
                }
            }
            if (informToolBelt && BoxUnSelEvent != null && unselBoxes.Exists(b => toolBeltOpWaitBoxes.Contains(b)))
            {
                BoxUnSelArgs args = new BoxUnSelArgs();
                args.boxes = unselBoxes;
                BoxUnSelEvent(this, args);
            }
        }

        private void UnSelRightCtrl(PageArray pa1, Pdf pdf1, PageArray pa2, Pdf pdf2)
        {
            if (rightCtrlBoxSel != null)
            {
                foreach (Field fld in BoxFields(rightCtrlBoxSel.paIndex, rightCtrlBoxSel.faIndex, pa1, pdf1, pa2, pdf2))
                    fld.rightCtrlBoxSel = false;
                rightCtrlBoxSel = null;
            }
        }

        private void UnSelRightCalc(PageArray pa1, Pdf pdf1, PageArray pa2, Pdf pdf2)
        {
            if (_rightCalcBoxSel != null)
            {
                foreach (Field fld in BoxFields(_rightCalcBoxSel.paIndex, _rightCalcBoxSel.faIndex, pa1, pdf1, pa2, pdf2))
                    fld.rightCalcBoxSel = false;
                _rightCalcBoxSel = null;
            }
        }

        /// <summary>
        /// Returns the box's field in each view that has both a PageArray and a Pdf, and marks a view
        /// for redraw when it shows the box's page (curPage is 1-based, paIndex 0-based).
        /// </summary>
        private List<Field> BoxFields(int paIndex, int faIndex, PageArray pa1, Pdf pdf1, PageArray pa2, Pdf pdf2)
        {
            List<Field> flds = new List<Field>();
            PageArray[] pas = { pa1, pa2 };
            Pdf[] pdfs = { pdf1, pdf2 };

            for (int i = 0; i < pas.Length; i++)
            {
                if (pas[i] != null && pdfs[i] != null)
                {
                    flds.Add(pas[i].GetFieldArray(paIndex)[faIndex]);
                    if (pdfs[i].curPage == paIndex + 1)
                        pdfs[i].refreshPage = true;
                }
            }
            return flds;
        }

        /// <summary>
        /// Redraws a view marked for redraw, keeping its scroll position as Form1.RefreshPanels does.
        /// </summary>
        private void RedrawPage(DocFile docFile, Pdf pdf, PageArray pa)
        {
            if (pdf != null && pa != null && pdf.refreshPage)
            {
                pdf.centerPic = false;
                pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, false, ref pa);
                pdf.centerPic = true;
                pdf.refreshPage = false;
            }
        }
    }
}
