/*
 * Read-only, scrolling multi-line text dialog with a single Close button that both Enter and Esc
 * press; errorsTextBox is public so a caller can fill it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AamTrayIcon
{
    /// <summary>
    /// Errors lists the service's errors, one a line.
    /// </summary>
    public class Errors : Form
    {
        public Errors()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.errorsTextBox = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // errorsTextBox
            this.errorsTextBox.Location = new Point(12, 12);
            this.errorsTextBox.Multiline = true;
            this.errorsTextBox.Name = "errorsTextBox";
            this.errorsTextBox.ReadOnly = true;
            this.errorsTextBox.ScrollBars = ScrollBars.Both;
            this.errorsTextBox.Size = new Size(460, 200);
            this.errorsTextBox.TabIndex = 0;
            // button1
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(205, 222);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            // Errors
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new Size(484, 255);
            this.Controls.Add(this.errorsTextBox);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Errors";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Errors";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public TextBox errorsTextBox;
        private Button button1;
    }
}
