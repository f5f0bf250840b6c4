/*
 * Modal dialog for the service port: OK and Cancel close it with their DialogResult, Enter and Esc
 * press them, and the public spinner allows 1 to 65535, starting at 5440.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AamTrayIcon
{
    /// <summary>
    /// ChangePort asks for the service's new IP port.
    /// </summary>
    public class ChangePort : Form
    {
        public ChangePort()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.portNumericUpDown = new NumericUpDown();
            this.button1 = new Button();
            this.button2 = new Button();
            this.portNumericUpDown.BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Service IP port:";
            // portNumericUpDown
            this.portNumericUpDown.Location = new Point(120, 14);
            this.portNumericUpDown.Maximum = 65535;
            this.portNumericUpDown.Minimum = 1;
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new Size(80, 20);
            this.portNumericUpDown.TabIndex = 1;
            this.portNumericUpDown.Value = 5440;
            // button1
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(40, 50);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // button2
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(125, 50);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // ChangePort
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(240, 85);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.portNumericUpDown);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePort";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change port";
            this.portNumericUpDown.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        public NumericUpDown portNumericUpDown;
        private Button button1;
        private Button button2;
    }
}
