/*
 * Four modal dialogs and a tooltip helper. DescribeSelections hands back an arithmetic operator in
 * mathOperator with DialogResult OK, or DialogResult Abort when the user gives up. GoToBoxedPage
 * and GoToPage check a typed page number and store it in selBoxedPage or selPage only when they
 * close with OK, so callers should read those after ShowDialog returns OK. Both page dialogs let
 * only digits and backspace be typed. They report rejected keys and invalid pages through
 * CustomToolTip, which places the message just past the text already in the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalcHelper
{
    public class DescribeSelections : Form
    {
        public enum desSelOperator { div, mult, sub, add }
        /// <summary>
        /// Only meaningful when the dialog closes with OK; on Abort it keeps whatever it held,
        /// which for a new form is div (enum value 0).
        /// </summary>
        public desSelOperator mathOperator;

        private IContainer components;
        private Label descSelLbl1;
        private TextBox descSelBoxes;
        private GroupBox descSelGrpOper;
        private Button descBoxSelDivBtn;
        private Label descSelLbl2;
        private Button descBoxSelPlusBtn;
        private Button descBoxSelMinusBtn;
        private Button descBoxSelMultBtn;
        private GroupBox descSelGrpCanc;
        private Button descSelAbortBtn;

        public DescribeSelections(string selectedBoxes)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // A button's DialogResult is copied to the form when it is clicked, so the form
            // already holds OK or Abort when FormClosing runs and the confirmation prompt is
            // skipped.
            descSelAbortBtn.DialogResult = DialogResult.Abort;
            descBoxSelDivBtn.DialogResult = DialogResult.OK;
            descBoxSelMultBtn.DialogResult = DialogResult.OK;
            descBoxSelMinusBtn.DialogResult = DialogResult.OK;
            descBoxSelPlusBtn.DialogResult = DialogResult.OK;
            descSelBoxes.Text = selectedBoxes;
        }

        private void descBoxSelDiv_Click(object sender, EventArgs e)
        {
            mathOperator = desSelOperator.div;
            Close();
        }

        private void descBoxSelMult_Click(object sender, EventArgs e)
        {
            mathOperator = desSelOperator.mult;
            Close();
        }

        private void descBoxSelMinus_Click(object sender, EventArgs e)
        {
            mathOperator = desSelOperator.sub;
            Close();
        }

        private void descBoxSelPlus_Click(object sender, EventArgs e)
        {
            mathOperator = desSelOperator.add;
            Close();
        }

        private void descSelCancBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DescribeSelections_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Never prompt or block while Windows is shutting down.
            if ( e.CloseReason == CloseReason.WindowsShutDown ) return;

            // Cancel here comes from closing by other means, such as the title-bar close box,
            // because every button sets OK or Abort. Answering No keeps the dialog open. Answering
            // Yes turns the result into Abort, so callers only ever see OK or Abort.
            if ( DialogResult == DialogResult.Cancel )
            {
                DialogResult dialogResult =
                    MessageBox.Show(this, "Are you sure?", "Abort the box selection(s)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if ( dialogResult == DialogResult.No )
                {
                    e.Cancel = true;
                    return;
                }
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// KeyPreview is set, so these keypad keys reach the form even while a button has focus.
        /// Each case sets DialogResult before Close, so FormClosing sees OK or Abort and does not
        /// ask for confirmation.
        /// </summary>
        private void DescribeSelections_KeyDown(object sender, KeyEventArgs e)
        {
            switch ( e.KeyCode )
            {
                case Keys.Divide:
                    DialogResult = DialogResult.OK;
                    mathOperator = desSelOperator.div;
                    Close();
                    break;
                case Keys.Multiply:
                    DialogResult = DialogResult.OK;
                    mathOperator = desSelOperator.mult;
                    Close();
                    break;
                case Keys.Subtract:
                    DialogResult = DialogResult.OK;
                    mathOperator = desSelOperator.sub;
                    Close();
                    break;
                case Keys.Add:
                    DialogResult = DialogResult.OK;
                    mathOperator = desSelOperator.add;
                    Close();
                    break;
                // The keypad decimal key aborts at once, with no prompt, unlike the close box.
                case Keys.Decimal:
                    DialogResult = DialogResult.Abort;
                    Close();
                    break;
                // Listed only so it does nothing, the same as any other key.
                case Keys.Separator:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            descSelLbl1 = new Label();
            descSelBoxes = new TextBox();
            descSelGrpOper = new GroupBox();
            descBoxSelPlusBtn = new Button();
            descBoxSelMinusBtn = new Button();
            descBoxSelMultBtn = new Button();
            descBoxSelDivBtn = new Button();
            descSelLbl2 = new Label();
            descSelGrpCanc = new GroupBox();
            descSelAbortBtn = new Button();
            descSelGrpOper.SuspendLayout();
            descSelGrpCanc.SuspendLayout();
            SuspendLayout();
            // 
            // descSelLbl1
            // 
            descSelLbl1.BackColor = SystemColors.Info;
            descSelLbl1.BorderStyle = BorderStyle.FixedSingle;
            descSelLbl1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            descSelLbl1.Location = new Point(0, 0);
            descSelLbl1.Margin = new Padding(0);
            descSelLbl1.Name = "descSelLbl1";
            descSelLbl1.Size = new Size(351, 23);
            descSelLbl1.TabIndex = 0;
            descSelLbl1.Text = "Click an Operator Button or Abort to Cancel Selection(s)";
            descSelLbl1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // descSelBoxes
            // 
            descSelBoxes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            descSelBoxes.BackColor = SystemColors.Window;
            descSelBoxes.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            descSelBoxes.Location = new Point(0, 46);
            descSelBoxes.Margin = new Padding(0);
            descSelBoxes.Multiline = true;
            descSelBoxes.Name = "descSelBoxes";
            descSelBoxes.ReadOnly = true;
            descSelBoxes.ScrollBars = ScrollBars.Both;
            descSelBoxes.Size = new Size(351, 91);
            descSelBoxes.TabIndex = 1;
            descSelBoxes.TabStop = false;
            // 
            // descSelGrpOper
            // 
            descSelGrpOper.Anchor = AnchorStyles.Bottom;
            descSelGrpOper.Controls.Add(descBoxSelPlusBtn);
            descSelGrpOper.Controls.Add(descBoxSelMinusBtn);
            descSelGrpOper.Controls.Add(descBoxSelMultBtn);
            descSelGrpOper.Controls.Add(descBoxSelDivBtn);
            descSelGrpOper.Location = new Point(33, 150);
            descSelGrpOper.Name = "descSelGrpOper";
            descSelGrpOper.Size = new Size(154, 51);
            descSelGrpOper.TabIndex = 2;
            descSelGrpOper.TabStop = false;
            descSelGrpOper.Text = "Operator Button";
            // 
            // descBoxSelPlusBtn
            // 
            descBoxSelPlusBtn.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            descBoxSelPlusBtn.Location = new Point(116, 19);
            descBoxSelPlusBtn.Name = "descBoxSelPlusBtn";
            descBoxSelPlusBtn.Size = new Size(31, 23);
            descBoxSelPlusBtn.TabIndex = 3;
            descBoxSelPlusBtn.Text = "+";
            descBoxSelPlusBtn.UseVisualStyleBackColor = true;
            descBoxSelPlusBtn.Click += new EventHandler(descBoxSelPlus_Click);
            // 
            // descBoxSelMinusBtn
            // 
            descBoxSelMinusBtn.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            descBoxSelMinusBtn.Location = new Point(79, 20);
            descBoxSelMinusBtn.Name = "descBoxSelMinusBtn";
            descBoxSelMinusBtn.Size = new Size(31, 23);
            descBoxSelMinusBtn.TabIndex = 2;
            descBoxSelMinusBtn.Text = "-";
            descBoxSelMinusBtn.UseVisualStyleBackColor = true;
            descBoxSelMinusBtn.Click += new EventHandler(descBoxSelMinus_Click);
            // 
            // descBoxSelMultBtn
            // 
            descBoxSelMultBtn.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            descBoxSelMultBtn.Location = new Point(42, 20);
            descBoxSelMultBtn.Name = "descBoxSelMultBtn";
            descBoxSelMultBtn.Size = new Size(31, 23);
            descBoxSelMultBtn.TabIndex = 1;
            descBoxSelMultBtn.Text = "*";
            descBoxSelMultBtn.UseVisualStyleBackColor = true;
            descBoxSelMultBtn.Click += new EventHandler(descBoxSelMult_Click);
            // 
            // descBoxSelDivBtn
            // 
            descBoxSelDivBtn.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            descBoxSelDivBtn.Location = new Point(7, 20);
            descBoxSelDivBtn.Margin = new Padding(0);
            descBoxSelDivBtn.Name = "descBoxSelDivBtn";
            descBoxSelDivBtn.Size = new Size(31, 23);
            descBoxSelDivBtn.TabIndex = 0;
            descBoxSelDivBtn.Text = "/";
            descBoxSelDivBtn.UseVisualStyleBackColor = true;
            descBoxSelDivBtn.Click += new EventHandler(descBoxSelDiv_Click);
            // 
            // descSelLbl2
            // 
            descSelLbl2.BackColor = SystemColors.Info;
            descSelLbl2.BorderStyle = BorderStyle.FixedSingle;
            descSelLbl2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            descSelLbl2.Location = new Point(0, 23);
            descSelLbl2.Margin = new Padding(0);
            descSelLbl2.Name = "descSelLbl2";
            descSelLbl2.Size = new Size(351, 23);
            descSelLbl2.TabIndex = 3;
            descSelLbl2.Text = "You may also use the keypad - use <Del> for Cancel";
            descSelLbl2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // descSelGrpCanc
            // 
            descSelGrpCanc.Anchor = AnchorStyles.Bottom;
            descSelGrpCanc.Controls.Add(descSelAbortBtn);
            descSelGrpCanc.Location = new Point(210, 150);
            descSelGrpCanc.Name = "descSelGrpCanc";
            descSelGrpCanc.Size = new Size(105, 51);
            descSelGrpCanc.TabIndex = 4;
            descSelGrpCanc.TabStop = false;
            descSelGrpCanc.Text = "Abort Selection(s)";
            // 
            // descSelAbortBtn
            // 
            descSelAbortBtn.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            descSelAbortBtn.Location = new Point(15, 19);
            descSelAbortBtn.Name = "descSelAbortBtn";
            descSelAbortBtn.Size = new Size(75, 23);
            descSelAbortBtn.TabIndex = 0;
            descSelAbortBtn.Text = "Abort";
            descSelAbortBtn.UseVisualStyleBackColor = true;
            descSelAbortBtn.Click += new EventHandler(descSelCancBtn_Click);
            // 
            // DescribeSelections
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(349, 212);
            Controls.Add(descSelGrpCanc);
            Controls.Add(descSelLbl2);
            Controls.Add(descSelGrpOper);
            Controls.Add(descSelBoxes);
            Controls.Add(descSelLbl1);
            ForeColor = SystemColors.ControlText;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            Name = "DescribeSelections";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Choose A Mathematical Operation For Box Selection(s)";
            FormClosing += new FormClosingEventHandler(DescribeSelections_FormClosing);
            KeyDown += new KeyEventHandler(DescribeSelections_KeyDown);
            descSelGrpOper.ResumeLayout(false);
            descSelGrpCanc.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Lists the pages the caller passes in and accepts a typed or chosen page only if it is in
    /// that list.
    /// </summary>
    public class GoToBoxedPage : Form
    {
        public uint selBoxedPage { get; set; }
        /// <summary>
        /// Set from the navigation mode and reused in the title and in the warning text.
        /// </summary>
        string boxTypeText;

        private IContainer components;
        private Button okGoBoxedPageBtn;
        private Button canGoBoxedPageBtn;
        private ComboBox boxedPagesCombo;

        public GoToBoxedPage(PdfDocument.Pdf.pageNavMode pageMode, ref List<uint> boxedPages)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            switch ( pageMode )
            {
                case PdfDocument.Pdf.pageNavMode.boxedpages:
                    boxTypeText = "Boxed";
                    break;
                case PdfDocument.Pdf.pageNavMode.checkbox:
                    boxTypeText = "Checkbox";
                    break;
                case PdfDocument.Pdf.pageNavMode.code39:
                    boxTypeText = "Code39 Barcode";
                    break;
                case PdfDocument.Pdf.pageNavMode.int2of5:
                    boxTypeText = "Int2of5 Barcode";
                    break;
                case PdfDocument.Pdf.pageNavMode.pdf417:
                    boxTypeText = "Pdf417 Barcode";
                    break;
                case PdfDocument.Pdf.pageNavMode.qrcode:
                    boxTypeText = "QR Code";
                    break;
            }
            this.Text = String.Format("Go To {0} Page", boxTypeText);
            CancelButton = canGoBoxedPageBtn;
            AcceptButton = okGoBoxedPageBtn;
            // The list is bound directly, so Items holds uint values and the later Contains check
            // matches typed numbers by value.
            boxedPagesCombo.DataSource = boxedPages;
            // An empty list leaves the combo blank; every OK press then shows the warning unless
            // the text parses to a listed page.
            if ( boxedPages.Count > 0 )
                boxedPagesCombo.SelectedIndex = 0;
        }

        private void boxedPagesCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is let through so digits can be erased; any other non-digit is swallowed
            // (Handled = true) and explained in a tooltip.
            if ( e.KeyChar == (char) Keys.Back ) return;
            e.Handled = !char.IsDigit(e.KeyChar);
            if ( e.Handled )
            {
                CustomToolTip toolTip = new CustomToolTip(boxedPagesCombo, "  Unacceptable Character", "E");
                toolTip.ShowToolTip(String.Format("{0}You can only type a number here.{0} ", Environment.NewLine));
            }
        }

        private void okGoBoxedPageBtn_Click(object sender, EventArgs e)
        {
            uint uval = 0;
            // When parsing fails, uval stays 0 (empty text, or a value above uint.MaxValue such as
            // 4294967296), so it passes only if the list holds 0. For example, with the list {2,
            // 5, 9}, typing "5" closes with selBoxedPage = 5, and "6" shows the warning.
            uint.TryParse(boxedPagesCombo.Text, out uval);
            if ( boxedPagesCombo.Items.Contains(uval) )
            {
                selBoxedPage = uval;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                CustomToolTip toolTip = new CustomToolTip(boxedPagesCombo, String.Format("  Not A {0} Page", boxTypeText), "W");
                toolTip.ShowToolTip(String.Format("{1}The page you selected is not a {0} page.{1} ", boxTypeText.ToLower(), Environment.NewLine));
            }
        }

        private void canGoBoxedPageBtn_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes callers see Cancel even though no
            // confirmation logic exists here.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            okGoBoxedPageBtn = new Button();
            canGoBoxedPageBtn = new Button();
            boxedPagesCombo = new ComboBox();
            SuspendLayout();
            // 
            // okGoBoxedPageBtn
            // 
            okGoBoxedPageBtn.Location = new Point(168, 12);
            okGoBoxedPageBtn.Name = "okGoBoxedPageBtn";
            okGoBoxedPageBtn.Size = new Size(75, 23);
            okGoBoxedPageBtn.TabIndex = 1;
            okGoBoxedPageBtn.Text = "OK";
            okGoBoxedPageBtn.UseVisualStyleBackColor = true;
            okGoBoxedPageBtn.Click += new EventHandler(okGoBoxedPageBtn_Click);
            // 
            // canGoBoxedPageBtn
            // 
            canGoBoxedPageBtn.Location = new Point(168, 43);
            canGoBoxedPageBtn.Name = "canGoBoxedPageBtn";
            canGoBoxedPageBtn.Size = new Size(75, 23);
            canGoBoxedPageBtn.TabIndex = 2;
            canGoBoxedPageBtn.Text = "Cancel";
            canGoBoxedPageBtn.UseVisualStyleBackColor = true;
            canGoBoxedPageBtn.Click += new EventHandler(canGoBoxedPageBtn_Click);
            // 
            // boxedPagesCombo
            // 
            boxedPagesCombo.DropDownHeight = 100;
            boxedPagesCombo.FormattingEnabled = true;
            boxedPagesCombo.IntegralHeight = false;
            boxedPagesCombo.Location = new Point(44, 29);
            boxedPagesCombo.Name = "boxedPagesCombo";
            boxedPagesCombo.Size = new Size(76, 21);
            boxedPagesCombo.TabIndex = 0;
            boxedPagesCombo.KeyPress += new KeyPressEventHandler(boxedPagesCombo_KeyPress);
            // 
            // GoToBoxedPage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(255, 78);
            Controls.Add(boxedPagesCombo);
            Controls.Add(canGoBoxedPageBtn);
            Controls.Add(okGoBoxedPageBtn);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "GoToBoxedPage";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Go To Boxed Page";
            ResumeLayout(false);
        }
    }

    public class GoToPage : Form
    {
        public uint selPage { get; set; }
        /// <summary>
        /// Upper bound for accepted input, fixed at construction.
        /// </summary>
        public uint totalPages;

        private IContainer components;
        private Button okGoPageBtn;
        private Button canGoPageBtn;
        private Label goPageLabel;
        private Label goToPageLabel;
        private TextBox goPageTextBox;

        public GoToPage(uint numPages)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            totalPages = numPages;
            CancelButton = canGoPageBtn;
            AcceptButton = okGoPageBtn;
            // The label shows the valid range, such as "Page Range (1 to 12)" for numPages = 12.
            goPageLabel.Text = string.Format("Page Range (1 to {0})", numPages);
        }

        private void okGoPageBtn_Click(object sender, EventArgs e)
        {
            uint uval = 0;
            // A failed parse leaves uval at 0, which fails the lower bound. With totalPages = 12,
            // "0" or "13" shows the out-of-range tooltip, while "7" sets selPage = 7 and closes
            // with OK.
            uint.TryParse(goPageTextBox.Text, out uval);
            if ( uval >= 1 && uval <= totalPages )
            {
                selPage = uval;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                CustomToolTip toolTip = new CustomToolTip(goPageTextBox, "  Not In Range", "W");
                toolTip.ShowToolTip(String.Format("{0}The page you selected is out of range.{0} ", Environment.NewLine));
            }
        }

        private void canGoPageBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void GoPageTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ( e.KeyChar == (char) Keys.Back ) return;
            e.Handled = !char.IsDigit(e.KeyChar);
            if ( e.Handled )
            {
                CustomToolTip toolTip = new CustomToolTip(goPageTextBox, "  Unacceptable Character", "E");
                toolTip.ShowToolTip(String.Format("{0}You can only type a number here.{0} ", Environment.NewLine));
            }
        }

        private void GoToPage_Shown(object sender, EventArgs e)
        {
            // The text box has TabStop false, so it is focused explicitly once the form is
            // visible, letting the user type straight away.
            goPageTextBox.Select();
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            okGoPageBtn = new Button();
            canGoPageBtn = new Button();
            goPageLabel = new Label();
            goToPageLabel = new Label();
            goPageTextBox = new TextBox();
            SuspendLayout();
            // 
            // okGoPageBtn
            // 
            okGoPageBtn.Location = new Point(165, 12);
            okGoPageBtn.Name = "okGoPageBtn";
            okGoPageBtn.Size = new Size(75, 23);
            okGoPageBtn.TabIndex = 0;
            okGoPageBtn.Text = "OK";
            okGoPageBtn.UseVisualStyleBackColor = true;
            okGoPageBtn.Click += new EventHandler(okGoPageBtn_Click);
            // 
            // canGoPageBtn
            // 
            canGoPageBtn.Location = new Point(165, 41);
            canGoPageBtn.Name = "canGoPageBtn";
            canGoPageBtn.Size = new Size(75, 23);
            canGoPageBtn.TabIndex = 1;
            canGoPageBtn.Text = "Cancel";
            canGoPageBtn.UseVisualStyleBackColor = true;
            canGoPageBtn.Click += new EventHandler(canGoPageBtn_Click);
            // 
            // goPageLabel
            // 
            goPageLabel.Location = new Point(12, 12);
            goPageLabel.Name = "goPageLabel";
            goPageLabel.Size = new Size(122, 23);
            goPageLabel.TabIndex = 2;
            goPageLabel.Text = "Page Range (1 to )";
            goPageLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // goToPageLabel
            // 
            goToPageLabel.Location = new Point(12, 41);
            goToPageLabel.Name = "goToPageLabel";
            goToPageLabel.Size = new Size(68, 23);
            goToPageLabel.TabIndex = 3;
            goToPageLabel.Text = "Go To Page:";
            goToPageLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // goPageTextBox
            // 
            goPageTextBox.Location = new Point(86, 44);
            goPageTextBox.Name = "goPageTextBox";
            goPageTextBox.Size = new Size(47, 20);
            goPageTextBox.TabIndex = 0;
            goPageTextBox.TabStop = false;
            goPageTextBox.KeyPress += new KeyPressEventHandler(GoPageTextBox_KeyPress);
            // 
            // GoToPage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(252, 76);
            Controls.Add(goPageTextBox);
            Controls.Add(goToPageLabel);
            Controls.Add(goPageLabel);
            Controls.Add(canGoPageBtn);
            Controls.Add(okGoPageBtn);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "GoToPage";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Go To Page";
            Shown += new EventHandler(GoToPage_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }

    // custom tool tips
    class CustomToolTip : ToolTip
    {
        /// <summary>
        /// The control the tip is attached to and measured against.
        /// </summary>
        private Control textBox;
        /// <summary>
        /// The tip shown last, disposed when the next one is shown.
        /// </summary>
        private static CustomToolTip shownTip;

        public CustomToolTip(Control ctrl, string title, string icon)
        {
            textBox = ctrl;
            OwnerDraw = false;
            IsBalloon = false;
            ToolTipTitle = title;
            // "E" gives an error icon and "W" a warning icon; any other code gives the info icon.
            switch ( icon )
            {
                case "E":
                    ToolTipIcon = ToolTipIcon.Error;
                    break;
                case "W":
                    ToolTipIcon = ToolTipIcon.Warning;
                    break;
                default:
                    ToolTipIcon = ToolTipIcon.Info;
                    break;
            }
        }

        public void ShowToolTip(string msg)
        {
            // attempt to position it near the textbox
            UseAnimation = true;
            // The width of the control's current text, in pixels, sets the horizontal offset, so
            // the tip appears just right of what was typed. For example, text measuring 20 px puts
            // it at x = 20, y = the control's height, directly below the box.
            Graphics g = textBox.CreateGraphics();
            int offset = (int) g.MeasureString(textBox.Text, textBox.Font).Width;
            // The Graphics object is only needed for measuring, so it is released before showing
            // the tip.
            g.Dispose();

            // remove previous tips
            Show(string.Empty, textBox, 0);
            if (shownTip != null)
                shownTip.Dispose();
            shownTip = this;

            // Show the ToolTip.       
            Show(msg, textBox, offset, textBox.Height, 4000); // ms to show for
        }
    }
}
