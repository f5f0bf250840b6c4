/*
 * Dialog with four node fields and OK and Cancel; its public controls are for a caller to fill and
 * read, and m_PasswChanged shows whether the password box was edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AamTrayIcon
{
    /// <summary>
    /// NodeProperties edits this node's type, oponent address, service port and password.
    /// </summary>
    public class NodeProperties : Form
    {
        // Set once the password has been edited; the box is never filled from the current value.
        public bool m_PasswChanged = false;

        public NodeProperties()
        {
            InitializeComponent();
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            // TextChanged also fires when code assigns different text, so filling the box in code
            // counts as an edit; assigning the text it already has does not.
            m_PasswChanged = true;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.nodeTypeComboBox = new ComboBox();
            this.label2 = new Label();
            this.oponentAddressTextBox = new TextBox();
            this.label3 = new Label();
            this.portNumericUpDown = new NumericUpDown();
            this.label4 = new Label();
            this.passwordTextBox = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.portNumericUpDown.BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "This node operation:";
            // nodeTypeComboBox
            this.nodeTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nodeTypeComboBox.Items.AddRange(new object[] {
                "Standalone",
                "Primary",
                "Standby"});
            this.nodeTypeComboBox.Location = new Point(130, 13);
            this.nodeTypeComboBox.Name = "nodeTypeComboBox";
            this.nodeTypeComboBox.Size = new Size(150, 21);
            this.nodeTypeComboBox.TabIndex = 1;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(91, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Oponent address:";
            // oponentAddressTextBox
            this.oponentAddressTextBox.Location = new Point(130, 40);
            this.oponentAddressTextBox.Name = "oponentAddressTextBox";
            this.oponentAddressTextBox.Size = new Size(150, 20);
            this.oponentAddressTextBox.TabIndex = 3;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 69);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Service IP port:";
            // portNumericUpDown
            this.portNumericUpDown.Location = new Point(130, 67);
            this.portNumericUpDown.Maximum = 65535;
            this.portNumericUpDown.Minimum = 1;
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new Size(80, 20);
            this.portNumericUpDown.TabIndex = 5;
            this.portNumericUpDown.Value = 5440;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 96);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // passwordTextBox
            this.passwordTextBox.Location = new Point(130, 93);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(150, 20);
            this.passwordTextBox.TabIndex = 7;
            this.passwordTextBox.TextChanged += new EventHandler(this.passwordTextBox_TextChanged);
            // button1
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(65, 128);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // button2
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(155, 128);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // NodeProperties
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(295, 163);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nodeTypeComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.oponentAddressTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.portNumericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeProperties";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Node properties";
            this.portNumericUpDown.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        public ComboBox nodeTypeComboBox;
        private Label label2;
        public TextBox oponentAddressTextBox;
        private Label label3;
        public NumericUpDown portNumericUpDown;
        private Label label4;
        public TextBox passwordTextBox;
        private Button button1;
        private Button button2;
    }
}
