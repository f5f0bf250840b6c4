using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CommonUtils;

namespace AamTrayIcon
{
    public class ClusterControl : Form
    {
        static ClusterControl m_ClusterControl = null;
        Connector          m_Conn;
        bool               m_StartOnly;
        AamSrvService      m_Service;
        
        /// <summary>
        /// StateItem pairs the display text and the color for one service state key.
        /// </summary>
        public class StateItem
        {
            public string m_Text;
            public Color  m_Color;

            public StateItem(string text, Color color)
            {
                m_Text  = text;
                m_Color = color;
            }
        };

        Dictionary<string, StateItem>   m_States;

        // Public functions
        public static void ShowClusterControl(Connector conn, AamSrvService serv, bool start_only)
        {
            // There is one dialog instance for the whole process, and it is never cleared after
            // closing, so later calls reuse it with the Connector and service from the first call.
            // Arguments passed on later calls are ignored.
            if(m_ClusterControl == null)
                m_ClusterControl = new ClusterControl(conn, serv);
            // m_StartOnly and the title are set on every call, because the shared instance may
            // have been shown before in the other mode.
            m_ClusterControl.m_StartOnly = start_only;
            if (start_only)
                m_ClusterControl.Text = National.GetText("TRAY_STARTING_SERVICES");
            else
                m_ClusterControl.Text = National.GetText("TRAY_CLUSTER_CONTROL");
            m_ClusterControl.ShowDialog();
        }

        public static bool ActivateForm()
        {
            if (m_ClusterControl == null || !m_ClusterControl.Visible)
                return false;
            m_ClusterControl.Activate();
            return true;
        }

        // Forms
        public ClusterControl(Connector conn, AamSrvService serv)
        {
            InitializeComponent();
            nodeType.Text = "Unknown";
            button3.Visible = false;
            m_Conn = conn;
            m_Service = serv;
            m_States = new Dictionary<string, StateItem>();
            // Several keys share the same display text, such as the "Running" and reinit states,
            // so the label alone does not tell which role reported it.
            m_States.Add("IDLE", new StateItem("Idle",              Color.Gray));
            m_States.Add("CONNECTING", new StateItem("Connecting",       Color.DarkRed));
            m_States.Add("CONNECTED", new StateItem("Connected",        Color.Green));
            m_States.Add("UNAVAILABLE", new StateItem("Unavailable",      Color.Red));
            m_States.Add("DISABLED", new StateItem("Disabled",         Color.Red));
            m_States.Add("SERVICE_PROCESSING", new StateItem("Processing service", Color.DarkOrange));
            m_States.Add("SERVICE_ERROR", new StateItem("Service error",        Color.Red));
            m_States.Add("SERVICE_CANNOT_RUN_DB", new StateItem("Cannot run database",  Color.Red));
            m_States.Add("DB_MANUAL_START", new StateItem("Manual start",          Color.Red));
            m_States.Add("DB_MANUAL_STOP", new StateItem("Manual stop",           Color.Red));
            m_States.Add("REINIT_DB", new StateItem("Reinitializing database", Color.DarkOrange));
            m_States.Add("REINIT_DB_WAIT_DEL", new StateItem("Reinitializing database", Color.DarkOrange));
            m_States.Add("REINIT_DB_WAIT_DW", new StateItem("Downloading database", Color.DarkOrange));
            m_States.Add("REINIT_DB_WAIT_REN", new StateItem("Reinitializing database", Color.DarkOrange));
            m_States.Add("STANDALONE_RUNNING", new StateItem("Running",                Color.Green));
            m_States.Add("PRIMARY_WAIT_STANDBY", new StateItem("Waiting for standby",       Color.DarkOrange));
            m_States.Add("PRIMARY_RUNNING", new StateItem("Running",                Color.Green));
            m_States.Add("PRIMARY_FAILBACK_START", new StateItem("Starting failback",       Color.DarkOrange));
            m_States.Add("PRIMARY_FAILBACK_WAIT_DB", new StateItem("Waiting for oponent",      Color.DarkOrange));
            m_States.Add("PRIMARY_FAILBACK_DWNL_DB", new StateItem("Downloading changes",      Color.DarkOrange));
            m_States.Add("PRIMARY_FAILBACK_WAIT_OP", new StateItem("Waiting for un-promote",   Color.DarkOrange));
            m_States.Add("PRIMARY_FAILBACK_WAIT_OP_FORCE", new StateItem("Waiting for reinit", Color.DarkOrange));
            m_States.Add("PRIMARY_NEED_FAILBACK", new StateItem("Need failback",          Color.Red));
            m_States.Add("STANDBY_WAIT_PRIMARY", new StateItem("Waiting for primary",     Color.DarkOrange));
            m_States.Add("STANDBY_RUNNING", new StateItem("Running",                   Color.Green));
            m_States.Add("STANDBY_DB_CONNECTING", new StateItem("Connecting",             Color.DarkOrange));
            m_States.Add("STANDBY_WAIT_PROMOTE", new StateItem("Waiting for promote",    Color.DarkOrange));
            m_States.Add("STANDBY_RUNNING_PROMOTED", new StateItem("Running promoted",        Color.DarkGreen));
            // This first tick runs while the form is still hidden, so the tick itself only turns
            // the timer off. The next line turns it back on, and ClusterControl_Shown turns it on
            // again once the form is displayed.
            timer1_Tick(null, null);
            timer1.Enabled = true;
        }

  
        private void button1_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show();
        }

        private void SetLabel(Label label, string state)
        {
            StateItem itm;
            if (m_States.TryGetValue(state, out itm))
            {
                label.Text = itm.m_Text;
                label.ForeColor = itm.m_Color;
            }
            else
            {
                // An unknown state shows its raw key in red rather than being hidden, so new
                // states from the service stay visible until they get an entry in m_States.
                label.Text = state;
                label.ForeColor = Color.Red;
            }

            // The countdown suffix is added after the lookup, so it also applies if the state has
            // no entry in the table; a renamed state still gets its timer.
            if (state.Equals("STANDBY_WAIT_PROMOTE"))
            {
                // GetCountdown is divided by 1000, so it is taken as milliseconds; for example
                // 125000 becomes 125 seconds and shows as " (2:05)". D2 keeps the seconds two
                // digits wide, and the minutes are not capped, so 3700 seconds shows as "61:40".
                int secs = m_Conn.GetCountdown() / 1000;
                label.Text = label.Text + string.Format(" ({0}:{1:D2})", secs / 60, secs % 60);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Once the form is hidden the timer stops itself. ClusterControl_Shown restarts it
            // when the dialog is shown again.
            if (!this.Visible)
            {
                this.timer1.Enabled = false;
            }
            else if (m_Conn.IsConnected())
            {
                if (m_StartOnly)
                {
                    // In start-only mode the dialog closes by itself on the first tick that sees a
                    // connection. The rest of the tick is skipped, so the state labels are not
                    // filled in that mode.
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                groupBox1.Visible = true;
                groupBox2.Visible = true;
                panel1.Visible    = false;
                nodeType.Text = m_Conn.GetNodeType();
                SetLabel(connState, m_Conn.GetConnState());
                SetLabel(primaryState, m_Conn.GetPrimState());
                SetLabel(standbyState, m_Conn.GetStandbyState());
                // The failback button is shown only while the primary reports
                // PRIMARY_NEED_FAILBACK. It is rechecked on every tick, so it hides again as soon
                // as the state moves on.
                button3.Visible = m_Conn.GetPrimState().Equals("PRIMARY_NEED_FAILBACK");

                // A standalone node has no partner and its guard port is not used, so both fields
                // read "Unused" instead of showing stale values.
                if (m_Conn.GetNodeType().Equals("STANDALONE"))
                {
                    guardPort.Text      = "Unused";
                    oponentAddress.Text = "Unused";
                }
                else
                {
                    guardPort.Text      = Config.DbGuardPort.ToString();
                    oponentAddress.Text = m_Conn.GetOponentAddress();
                }
                // A null error list and an empty one are treated the same way, as OK.
                SimpleJSON.JSONArray errors = m_Conn.GetErrors();
                if (errors == null || errors.Count == 0)
                {
                    label8.Text = "OK";
                    label8.ForeColor = Color.Green;
                    this.button4.Visible = false;
                }
                else
                {
                    label8.Text = "Error";
                    label8.ForeColor = Color.Red;
                    this.button4.Visible = true;
                }
            }
            else
            {
                groupBox1.Visible = false;
                groupBox2.Visible = false;
                panel1.Visible = true;
                // ServiceRunning is given a one-element scratch array each time; its contents are
                // not read here.
                if (m_Service.ServiceRunning(new int[1]))
                {
                    // Service is running && waiting for connect
                    if (m_Conn.GetLastConnected() > 5000)
                    {
                        label4.Text = National.GetText("TRAY_SERVICE_PORT");
                        button5.Text = National.GetText("TRAY_SERVICE_CHANGE_PORT");
                        label4.Visible = true;
                        button5.Visible = true;
                    }
                    else
                    {
                        label4.Visible = false;
                        button5.Visible = false;
                    }
                }
                else
                {
                    label4.Text = National.GetText("TRAY_SERVICE_DOWN");
                    button5.Text = National.GetText("TRAY_SERVICE_START");
                    button5.Visible = true;
                    label4.Visible = true;
                }
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // The error list is fetched again here instead of reusing the last tick's copy, since
            // it may have been cleared in between; in that case the label is reset to OK and no
            // dialog opens.
            SimpleJSON.JSONArray errors = m_Conn.GetErrors();
            if (errors == null || errors.Count == 0)
            {
                label8.Text = "OK";
                label8.ForeColor = Color.Green;
                this.button4.Visible = false;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                Errors m = new Errors();
                foreach (SimpleJSON.JSONNode child in errors.Children)
                    sb.AppendLine(child.Value);
                m.textBox1.Text = sb.ToString();
                m.ShowDialog();
                m.Dispose();
            }
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            // The menu is anchored three pixels to the right of the button's right edge, and the
            // point is converted to screen coordinates because Show(Point) takes screen positions.
            Point pnt = new Point(this.button3.Size.Width + 3, 0);
            pnt = this.button3.PointToScreen(pnt);
            // Show the context menu
            this.contextMenuStrip1.Show(pnt);
        }

        private void doFailback(bool primary)
        {
            string src, dest;
            // The same confirmation text is used in both directions, with the source and
            // destination names swapped.
            if (primary)
            {
                src = National.GetText("TRAY_FAILBACK_PRIMARY");
                dest = National.GetText("TRAY_FAILBACK_STANDBY");
            }
            else
            {
                dest = National.GetText("TRAY_FAILBACK_PRIMARY");
                src = National.GetText("TRAY_FAILBACK_STANDBY");
            }
            if (MessageBox.Show(String.Format(National.GetText("TRAY_FAILBACK_MSG"), src, dest),
                                National.GetText("TRAY_FAILBACK_WARNING"),
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Command command = new Command(primary ? "FailbackPrimary" : "FailbackStandby", null);
            string errorMsg;
            m_Conn.SendCommand(this, "TRAY_FAILBACK_PROCESSING", command.GetResult(), out errorMsg, true);
        }

        private void usePrimaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doFailback(true);
        }

        private void useStandbyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doFailback(false);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // This branch mirrors the tick: if the service is stopped the button starts it, and if
            // it is running the button changes its port.
            if (!m_Service.ServiceRunning(new int[1]))
            {
                // Service fatal stop. Start again
                m_Conn.ResetLastConnected();
                m_Service.ServiceStart(this);
                m_Conn.ResetLastConnected();
            }
            else
            {
                // Config IP port failed because of connection loss - reconfigure the config file directly
                ChangePort m = new ChangePort();
                m.numericUpDown1.Value = Config.DbGuardPort;
                if (m.ShowDialog() != DialogResult.OK)
                    return;
                // Stop & launch the service
                string application = Assembly.GetExecutingAssembly().Location;
                // The ini path is wrapped in quotes because it goes into a single command-line
                // string and may contain spaces.
                string ini = "\"" + Config.DataFolder + Config.GuardIniFile + "\"";
                // The port is written directly to the config through a separate run of this same
                // executable with /port, because it cannot be sent over the lost connection.
                string parms = "/port " + m.numericUpDown1.Value.ToString() + " " + ini;
                // Launch the process
                AamSrvService.RunProcess(application, parms, true, "TRAY_SERVICE_CHANGING_PORT", this, false); 
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            NodeProperties m = new NodeProperties();
            m.numericUpDown1.Value = Config.DbGuardPort;
            m.textBox2.Text        = m_Conn.GetOponentAddress();
            string nodeType = m_Conn.GetNodeType();
            int    inx;
            // Any node type other than STANDALONE or PRIMARY maps to index 2, which is sent back
            // as STANDBY if the user changes it.
            if (nodeType.Equals("STANDALONE"))       inx = 0;
            else if (nodeType.Equals("PRIMARY")) inx = 1;
            else                                    inx = 2;
            m.comboBox1.SelectedIndex = inx;
            if (m.ShowDialog() != DialogResult.OK)
                return;
            // Create command
            Command cmd = new Command("ChangeProps", null);
            // Only the fields the user changed are added to the command, and if nothing changed no
            // command is sent.
            bool    any = false;
            if(inx != m.comboBox1.SelectedIndex)
            {
                if(m.comboBox1.SelectedIndex == 0)
                    cmd.AddKey("Type", "STANDALONE");
                else if(m.comboBox1.SelectedIndex == 1)
                    cmd.AddKey("Type", "PRIMARY");
                else
                    cmd.AddKey("Type", "STANDBY");
                any = true;
            }
            // The address is compared as exact text, so a change that only adds whitespace or
            // changes letter case still counts as a change.
            if (!m.textBox2.Text.Equals(m_Conn.GetOponentAddress()))
            {
                cmd.AddKey("OponentAddress", m.textBox2.Text);
                any = true;
            }
            if (m.numericUpDown1.Value != Config.DbGuardPort)
            {
                cmd.AddKey("GuardPort", (int)m.numericUpDown1.Value);
                any = true;
            }
            // The password is sent only when the properties dialog flags it as edited, because its
            // box is never filled from the current value.
            if (m.m_PasswChanged)
            {
                cmd.AddKey("Password", m.textBox3.Text);
                any = true;
            }
            if (!any)
                return;
            string error;
            m_Conn.SendCommand(this, "TRAY_CLUSTER_CHANGING", cmd.GetResult(), out error, true);
        }

        private void ClusterControl_Shown(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.usePrimaryToolStripMenuItem = new ToolStripMenuItem();
            this.useStandbyToolStripMenuItem = new ToolStripMenuItem();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.guardPort = new Label();
            this.label13 = new Label();
            this.nodeType = new Label();
            this.label1 = new Label();
            this.button2 = new Button();
            this.oponentAddress = new Label();
            this.groupBox2 = new GroupBox();
            this.button3 = new Button();
            this.button4 = new Button();
            this.label8 = new Label();
            this.label7 = new Label();
            this.connState = new Label();
            this.label11 = new Label();
            this.standbyState = new Label();
            this.primaryState = new Label();
            this.label6 = new Label();
            this.label9 = new Label();
            this.button1 = new Button();
            this.timer1 = new Timer(this.components);
            this.panel1 = new Panel();
            this.label4 = new Label();
            this.button5 = new Button();
            this.label2 = new Label();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.usePrimaryToolStripMenuItem,
                this.useStandbyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(189, 70);
            // usePrimaryToolStripMenuItem
            this.usePrimaryToolStripMenuItem.Name = "usePrimaryToolStripMenuItem";
            this.usePrimaryToolStripMenuItem.Size = new Size(188, 22);
            this.usePrimaryToolStripMenuItem.Text = "Use primary database";
            this.usePrimaryToolStripMenuItem.Click += new EventHandler(this.usePrimaryToolStripMenuItem_Click);
            // useStandbyToolStripMenuItem
            this.useStandbyToolStripMenuItem.Name = "useStandbyToolStripMenuItem";
            this.useStandbyToolStripMenuItem.Size = new Size(188, 22);
            this.useStandbyToolStripMenuItem.Text = "Use standby database";
            this.useStandbyToolStripMenuItem.Click += new EventHandler(this.useStandbyToolStripMenuItem_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(91, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Oponent address:";
            // groupBox1
            this.groupBox1.Controls.Add(this.guardPort);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.nodeType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.oponentAddress);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new Point(18, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(465, 83);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuraqtion";
            // guardPort
            this.guardPort.AutoSize = true;
            this.guardPort.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.guardPort.Location = new Point(129, 40);
            this.guardPort.Name = "guardPort";
            this.guardPort.Size = new Size(74, 13);
            this.guardPort.TabIndex = 19;
            this.guardPort.Text = "Unavailable";
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new Point(13, 40);
            this.label13.Name = "label13";
            this.label13.Size = new Size(80, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Serivce IP port:";
            // nodeType
            this.nodeType.AutoSize = true;
            this.nodeType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.nodeType.Location = new Point(129, 20);
            this.nodeType.Name = "nodeType";
            this.nodeType.Size = new Size(74, 13);
            this.nodeType.TabIndex = 17;
            this.nodeType.Text = "Unavailable";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "This node operation:";
            // button2
            this.button2.Location = new Point(384, 51);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "Change";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // oponentAddress
            this.oponentAddress.AutoSize = true;
            this.oponentAddress.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.oponentAddress.Location = new Point(129, 60);
            this.oponentAddress.Name = "oponentAddress";
            this.oponentAddress.Size = new Size(74, 13);
            this.oponentAddress.TabIndex = 7;
            this.oponentAddress.Text = "Unavailable";
            // groupBox2
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.connState);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.standbyState);
            this.groupBox2.Controls.Add(this.primaryState);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new Point(18, 95);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(465, 124);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cluster states";
            // button3
            this.button3.Location = new Point(384, 94);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 14;
            this.button3.Text = "Failback";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click_1);
            // button4
            this.button4.Location = new Point(384, 14);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 13;
            this.button4.Text = "Show errors";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // label8
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label8.Location = new Point(120, 14);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0, 20);
            this.label8.TabIndex = 12;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(13, 21);
            this.label7.Name = "label7";
            this.label7.Size = new Size(40, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Status:";
            // connState
            this.connState.AutoSize = true;
            this.connState.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.connState.Location = new Point(123, 44);
            this.connState.Name = "connState";
            this.connState.Size = new Size(151, 16);
            this.connState.TabIndex = 9;
            this.connState.Text = "Primary server state:";
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new Point(13, 45);
            this.label11.Name = "label11";
            this.label11.Size = new Size(90, 13);
            this.label11.TabIndex = 8;
            this.label11.Text = "Connection state:";
            // standbyState
            this.standbyState.AutoSize = true;
            this.standbyState.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.standbyState.Location = new Point(123, 98);
            this.standbyState.Name = "standbyState";
            this.standbyState.Size = new Size(151, 16);
            this.standbyState.TabIndex = 7;
            this.standbyState.Text = "Primary server state:";
            // primaryState
            this.primaryState.AutoSize = true;
            this.primaryState.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.primaryState.Location = new Point(123, 71);
            this.primaryState.Name = "primaryState";
            this.primaryState.Size = new Size(151, 16);
            this.primaryState.TabIndex = 6;
            this.primaryState.Text = "Primary server state:";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(13, 72);
            this.label6.Name = "label6";
            this.label6.Size = new Size(102, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Primary server state:";
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new Point(13, 99);
            this.label9.Name = "label9";
            this.label9.Size = new Size(107, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Standby server state:";
            // button1
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(210, 227);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            // timer1
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // panel1
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new Point(18, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(465, 207);
            this.panel1.TabIndex = 10;
            // label4
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label4.ForeColor = Color.Red;
            this.label4.Location = new Point(126, 82);
            this.label4.Name = "label4";
            this.label4.Size = new Size(216, 51);
            this.label4.TabIndex = 2;
            this.label4.Text = "Main service is not started. You need to start main service for tray icon to work correctly.";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // button5
            this.button5.Location = new Point(180, 157);
            this.button5.Name = "button5";
            this.button5.Size = new Size(98, 23);
            this.button5.TabIndex = 1;
            this.button5.Text = "Start service";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // label2
            this.label2.Location = new Point(4, 52);
            this.label2.Name = "label2";
            this.label2.Size = new Size(455, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Waiting for service...";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // ClusterControl
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(499, 255);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClusterControl";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cluster control";
            this.Shown += new EventHandler(this.ClusterControl_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem usePrimaryToolStripMenuItem;
        private ToolStripMenuItem useStandbyToolStripMenuItem;
        private Label label3;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label standbyState;
        private Label primaryState;
        private Label label6;
        private Label label9;
        private Button button1;
        private Label connState;
        private Label label11;
        private Timer timer1;
        private Label label8;
        private Label label7;
        private Button button4;
        private Button button3;
        private Label nodeType;
        private Label label1;
        private Button button2;
        private Label oponentAddress;
        private Label guardPort;
        private Label label13;
        private Panel panel1;
        private Label label2;
        private Label label4;
        private Button button5;
    }
}
