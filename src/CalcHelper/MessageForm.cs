/*
 * The program's modal message box: an error, warning or information icon beside the message
 * text, and an OK button. Callers create it with the icon kind and the text, then ShowDialog it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalcHelper
{
    public class MessageForm : Form
    {
        public enum msgIcon { error, warning, information }

        private PictureBox msgPictureBox;
        private Label msgLabel;
        private Button okBtn;

        public MessageForm(msgIcon icon, string msgText)
        {
            InitializeComponent();

            switch (icon)
            {
                case msgIcon.error:
                    msgPictureBox.Image = Properties.Resources.crossCircle;
                    break;
                case msgIcon.warning:
                    msgPictureBox.Image = Properties.Resources.exclamation;
                    break;
                default:
                    msgPictureBox.Image = Properties.Resources.information;
                    break;
            }
            msgLabel.Text = msgText;

            // The label is sized to the text, wrapped at 500 pixels, and the OK button and the form
            // follow it.
            msgLabel.Size = TextRenderer.MeasureText(msgText, msgLabel.Font, new Size(500, 0), TextFormatFlags.WordBreak);
            int width = Math.Max(msgLabel.Right + 12, 250);
            okBtn.Location = new Point((width - okBtn.Width) / 2, Math.Max(msgLabel.Bottom, msgPictureBox.Bottom) + 12);
            ClientSize = new Size(width, okBtn.Bottom + 12);
        }

        private void InitializeComponent()
        {
            msgPictureBox = new PictureBox();
            msgLabel = new Label();
            okBtn = new Button();
            SuspendLayout();
            // 
            // msgPictureBox
            // 
            msgPictureBox.Location = new Point(12, 12);
            msgPictureBox.Name = "msgPictureBox";
            msgPictureBox.Size = new Size(32, 32);
            msgPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // msgLabel
            // 
            msgLabel.Location = new Point(56, 12);
            msgLabel.Name = "msgLabel";
            // 
            // okBtn
            // 
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Name = "okBtn";
            okBtn.Size = new Size(75, 23);
            okBtn.TabIndex = 0;
            okBtn.Text = "OK";
            okBtn.UseVisualStyleBackColor = true;
            // 
            // MessageForm
            // 
            AcceptButton = okBtn;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = okBtn;
            Controls.Add(okBtn);
            Controls.Add(msgLabel);
            Controls.Add(msgPictureBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Calc Helper";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
