using System;
using System.ComponentModel;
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

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            m_PasswChanged = true;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.label2 = new Label();
            this.textBox2 = new TextBox();
            this.label3 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.label4 = new Label();
            this.textBox3 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "This node operation:";
            // comboBox1
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
                "Standalone",
                "Primary",
                "Standby"});
            this.comboBox1.Location = new Point(130, 13);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(150, 21);
            this.comboBox1.TabIndex = 1;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(91, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Oponent address:";
            // textBox2
            this.textBox2.Location = new Point(130, 40);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(150, 20);
            this.textBox2.TabIndex = 3;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 69);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Service IP port:";
            // numericUpDown1
            this.numericUpDown1.Location = new Point(130, 67);
            this.numericUpDown1.Maximum = 65535;
            this.numericUpDown1.Minimum = 1;
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(80, 20);
            this.numericUpDown1.TabIndex = 5;
            this.numericUpDown1.Value = 5440;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 96);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // textBox3
            this.textBox3.Location = new Point(130, 93);
            this.textBox3.Name = "textBox3";
            this.textBox3.PasswordChar = '*';
            this.textBox3.Size = new Size(150, 20);
            this.textBox3.TabIndex = 7;
            this.textBox3.TextChanged += new EventHandler(this.textBox3_TextChanged);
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
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeProperties";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Node properties";
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label label1;
        public ComboBox comboBox1;
        private Label label2;
        public TextBox textBox2;
        private Label label3;
        public NumericUpDown numericUpDown1;
        private Label label4;
        public TextBox textBox3;
        private Button button1;
        private Button button2;
    }
}
