/*
 * Modal Windows Forms dialog that shows one cluster node's configuration and its connection,
 * primary and standby states, and lets the user start the service, change its port, edit node
 * properties or request a failback. ShowClusterControl lazily creates a single static instance and
 * reuses it for every call. While the form is visible, refreshTimer polls the Connector and
 * switches between the configuration and state group boxes when connected and a wait panel when
 * not. State codes become label text and colour through the m_States table built in the
 * constructor. User changes go out as Command objects through the connector's SendCommand.
 */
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
        /// <summary>
        /// Shared instance, created on the first ShowClusterControl call and reused afterwards, so
        /// it keeps the connector and service from that first call.
        /// </summary>
        static ClusterControl m_ClusterControl = null;
        Connector          m_Conn;
        /// <summary>
        /// When true, the first tick that finds the connector connected closes the dialog with
        /// DialogResult.OK instead of showing cluster details.
        /// </summary>
        bool               m_StartOnly;
        AamSrvService      m_Service;
        
        /// <summary>
        /// Display text and foreground colour for one state code.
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

        /// <summary>
        /// Lookup from state codes returned by the connector to their display item; it is filled
        /// once in the constructor and read by SetLabel.
        /// </summary>
        Dictionary<string, StateItem>   m_States;

        // Public functions
        public static void ShowClusterControl(Connector conn, AamSrvService serv, bool start_only)
        {
            // The conn and serv arguments are only used when the instance is first created; later
            // calls ignore them.
            if(m_ClusterControl == null)
                m_ClusterControl = new ClusterControl(conn, serv);
            // Set before ShowDialog so the ticks during this showing see the right mode and title.
            m_ClusterControl.m_StartOnly = start_only;
            if (start_only)
                m_ClusterControl.Text = National.GetText("TRAY_STARTING_SERVICES");
            else
                m_ClusterControl.Text = National.GetText("TRAY_CLUSTER_CONTROL");
            // Blocks until the Close button (DialogResult OK) or a start-only tick sets
            // DialogResult.
            m_ClusterControl.ShowDialog();
        }

        /// <summary>
        /// Returns false when no instance exists or it is hidden, so the caller knows nothing was
        /// brought to the front.
        /// </summary>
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
            // Placeholder until the first connected tick overwrites it with the connector's node
            // type.
            nodeType.Text = "Unknown";
            // Stays hidden until a tick sees the primary state PRIMARY_NEED_FAILBACK.
            failbackButton.Visible = false;
            m_Conn = conn;
            m_Service = serv;
            m_States = new Dictionary<string, StateItem>();
            // Keys must be unique because Dictionary.Add throws on a duplicate; several codes
            // share a text, such as "Running" for three of them.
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
            // This call runs before the form is visible, so it only takes the hidden branch and
            // disables the timer; the next line turns it back on.
            refreshTimer_Tick(null, null);
            refreshTimer.Enabled = true;
        }

  
        private void button1_Click(object sender, EventArgs e)
        {
            failbackMenu.Show();
        }

        /// <summary>
        /// Known codes take their table text and colour, and unknown codes are shown raw in red.
        /// For STANDBY_WAIT_PROMOTE a countdown is appended: GetCountdown 125000 gives secs 125, so
        /// the label ends in " (2:05)".
        /// </summary>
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
                label.Text = state;
                label.ForeColor = Color.Red;
            }

            if (state.Equals("STANDBY_WAIT_PROMOTE"))
            {
                int secs = m_Conn.GetCountdown() / 1000;
                label.Text = label.Text + string.Format(" ({0}:{1:D2})", secs / 60, secs % 60);
            }
        }

        /// <summary>
        /// Three branches: hidden form stops polling; connected shows live state; not connected
        /// shows the wait panel with a service hint.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // The timer stays off after the dialog closes until ClusterControl_Shown enables
                // it on the next showing.
                this.refreshTimer.Enabled = false;
            }
            else if (m_Conn.IsConnected())
            {
                if (m_StartOnly)
                {
                    // Setting DialogResult on a modal form closes it, so start-only mode ends as
                    // soon as a connection exists.
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                configurationGroupBox.Visible = true;
                statesGroupBox.Visible = true;
                waitPanel.Visible = false;
                nodeType.Text = m_Conn.GetNodeType();
                SetLabel(connState, m_Conn.GetConnState());
                SetLabel(primaryState, m_Conn.GetPrimState());
                SetLabel(standbyState, m_Conn.GetStandbyState());
                // GetPrimState is called a second time here, so the label and the button can
                // reflect different reads.
                failbackButton.Visible = m_Conn.GetPrimState().Equals("PRIMARY_NEED_FAILBACK");

                // A standalone node shows "Unused" for the guard port and the opponent address.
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
                SimpleJSON.JSONArray errors = m_Conn.GetErrors();
                // A null array and an empty one are both treated as no errors.
                if (errors == null || errors.Count == 0)
                {
                    errorStatus.Text = "OK";
                    errorStatus.ForeColor = Color.Green;
                    this.showErrorsButton.Visible = false;
                }
                else
                {
                    errorStatus.Text = "Error";
                    errorStatus.ForeColor = Color.Red;
                    this.showErrorsButton.Visible = true;
                }
            }
            else
            {
                configurationGroupBox.Visible = false;
                statesGroupBox.Visible = false;
                waitPanel.Visible = true;
                // The wait panel's message and button depend on whether the service reports itself
                // running.
                if (m_Service.ServiceRunning(new int[1]))
                {
                    // Service is running && waiting for connect
                    if (m_Conn.GetLastConnected() > 5000)
                    {
                        // Once GetLastConnected exceeds 5000 while the service runs, the user is
                        // offered a port change. Below that only the waiting text shows.
                        serviceMessage.Text = National.GetText("TRAY_SERVICE_PORT");
                        serviceButton.Text = National.GetText("TRAY_SERVICE_CHANGE_PORT");
                        serviceMessage.Visible = true;
                        serviceButton.Visible = true;
                    }
                    else
                    {
                        serviceMessage.Visible = false;
                        serviceButton.Visible = false;
                    }
                }
                else
                {
                    // When the service is not running, the same button offers to start it;
                    // serviceButton_Click tells the two cases apart by checking the service again.
                    serviceMessage.Text = National.GetText("TRAY_SERVICE_DOWN");
                    serviceButton.Text = National.GetText("TRAY_SERVICE_START");
                    serviceButton.Visible = true;
                    serviceMessage.Visible = true;
                }
            }
        }

        /// <summary>
        /// Errors are fetched again because they may have cleared since the last tick; an empty
        /// result just resets the status display.
        /// </summary>
        private void showErrorsButton_Click(object sender, EventArgs e)
        {
            SimpleJSON.JSONArray errors = m_Conn.GetErrors();
            if (errors == null || errors.Count == 0)
            {
                errorStatus.Text = "OK";
                errorStatus.ForeColor = Color.Green;
                this.showErrorsButton.Visible = false;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                Errors dialog = new Errors();
                // Each child's Value becomes one line in the errors text box.
                foreach (SimpleJSON.JSONNode child in errors.Children)
                    sb.AppendLine(child.Value);
                dialog.errorsTextBox.Text = sb.ToString();
                dialog.ShowDialog();
                // The modal Errors dialog is disposed once it closes, since it is created anew on
                // each click.
                dialog.Dispose();
            }
        }

        private void failbackButton_Click(object sender, EventArgs e)
        {
            // Places the menu 3 pixels right of the button's top edge; PointToScreen converts it
            // because Show(Point) expects screen coordinates.
            Point pnt = new Point(this.failbackButton.Size.Width + 3, 0);
            pnt = this.failbackButton.PointToScreen(pnt);
            // Show the context menu
            this.failbackMenu.Show(pnt);
        }

        /// <summary>
        /// primary=true (the "Use primary database" item) fills the confirmation's {0} with the
        /// primary text and {1} with the standby text, and sends FailbackPrimary; false swaps both
        /// and sends FailbackStandby. Declining the Yes/No box sends nothing.
        /// </summary>
        private void doFailback(bool primary)
        {
            string src, dest;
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
            // The error message returned through errorMsg is not inspected here.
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

        /// <summary>
        /// Mirrors the two wait-panel cases from the tick: a stopped service is started, and a
        /// running but unreachable one gets a new port written by launching this executable.
        /// </summary>
        private void serviceButton_Click(object sender, EventArgs e)
        {
            if (!m_Service.ServiceRunning(new int[1]))
            {
                // Service fatal stop. Start again
                m_Conn.ResetLastConnected();
                // Resetting on both sides of the start restarts the GetLastConnected value that
                // the tick compares with 5000.
                m_Service.ServiceStart(this);
                m_Conn.ResetLastConnected();
            }
            else
            {
                // Config IP port failed because of connection loss - reconfigure the config file directly
                ChangePort dialog = new ChangePort();
                // Seeds the port dialog with the currently configured guard port; a Cancel leaves
                // everything unchanged.
                dialog.portNumericUpDown.Value = Config.DbGuardPort;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // Stop & launch the service
                string application = Assembly.GetExecutingAssembly().Location;
                // Quoted so a path containing spaces stays one argument. DataFolder and
                // GuardIniFile are joined without a separator.
                string ini = "\"" + Config.DataFolder + Config.GuardIniFile + "\"";
                // For example, port 6000 gives "/port 6000 " followed by the quoted ini path.
                string parms = "/port " + dialog.portNumericUpDown.Value.ToString() + " " + ini;
                // Launch the process
                AamSrvService.RunProcess(application, parms, true, "TRAY_SERVICE_CHANGING_PORT", this, false); 
            }
        }

        /// <summary>
        /// Combo index 0, 1 and 2 mean STANDALONE, PRIMARY and STANDBY; any other node type string
        /// maps to 2. Only fields that differ from the current values are added to ChangeProps, and
        /// nothing is sent when none changed.
        /// </summary>
        private void propertiesButton_Click(object sender, EventArgs e)
        {
            NodeProperties dialog = new NodeProperties();
            dialog.portNumericUpDown.Value    = Config.DbGuardPort;
            dialog.oponentAddressTextBox.Text = m_Conn.GetOponentAddress();
            string nodeType = m_Conn.GetNodeType();
            int    inx;
            if (nodeType.Equals("STANDALONE"))       inx = 0;
            else if (nodeType.Equals("PRIMARY")) inx = 1;
            else                                    inx = 2;
            dialog.nodeTypeComboBox.SelectedIndex = inx;
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // Create command
            Command cmd = new Command("ChangeProps", null);
            bool    any = false;
            if(inx != dialog.nodeTypeComboBox.SelectedIndex)
            {
                if(dialog.nodeTypeComboBox.SelectedIndex == 0)
                    cmd.AddKey("Type", "STANDALONE");
                else if(dialog.nodeTypeComboBox.SelectedIndex == 1)
                    cmd.AddKey("Type", "PRIMARY");
                else
                    cmd.AddKey("Type", "STANDBY");
                any = true;
            }
            if (!dialog.oponentAddressTextBox.Text.Equals(m_Conn.GetOponentAddress()))
            {
                cmd.AddKey("OponentAddress", dialog.oponentAddressTextBox.Text);
                any = true;
            }
            if (dialog.portNumericUpDown.Value != Config.DbGuardPort)
            {
                // NumericUpDown.Value is a decimal, so it is cast to int for the command.
                cmd.AddKey("GuardPort", (int)dialog.portNumericUpDown.Value);
                any = true;
            }
            // The password is sent only when the dialog flags it as changed, so an untouched box
            // never overwrites it.
            if (dialog.m_PasswChanged)
            {
                cmd.AddKey("Password", dialog.passwordTextBox.Text);
                any = true;
            }
            if (!any)
                return;
            string error;
            m_Conn.SendCommand(this, "TRAY_CLUSTER_CHANGING", cmd.GetResult(), out error, true);
        }

        /// <summary>
        /// Needed when the shared instance is shown again, because the tick disabled the timer
        /// while the form was hidden.
        /// </summary>
        private void ClusterControl_Shown(object sender, EventArgs e)
        {
            refreshTimer.Enabled = true;
        }

        /// <summary>
        /// components owns the refresh timer and the failback menu, so disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. waitPanel covers the same area as the two group boxes, and the tick
        /// toggles their visibility. button1 has DialogResult OK, which closes the modal dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.failbackMenu = new ContextMenuStrip(this.components);
            this.usePrimaryToolStripMenuItem = new ToolStripMenuItem();
            this.useStandbyToolStripMenuItem = new ToolStripMenuItem();
            this.label3 = new Label();
            this.configurationGroupBox = new GroupBox();
            this.guardPort = new Label();
            this.label13 = new Label();
            this.nodeType = new Label();
            this.label1 = new Label();
            this.propertiesButton = new Button();
            this.oponentAddress = new Label();
            this.statesGroupBox = new GroupBox();
            this.failbackButton = new Button();
            this.showErrorsButton = new Button();
            this.errorStatus = new Label();
            this.label7 = new Label();
            this.connState = new Label();
            this.label11 = new Label();
            this.standbyState = new Label();
            this.primaryState = new Label();
            this.label6 = new Label();
            this.label9 = new Label();
            this.button1 = new Button();
            this.refreshTimer = new Timer(this.components);
            this.waitPanel = new Panel();
            this.serviceMessage = new Label();
            this.serviceButton = new Button();
            this.label2 = new Label();
            this.failbackMenu.SuspendLayout();
            this.configurationGroupBox.SuspendLayout();
            this.statesGroupBox.SuspendLayout();
            this.waitPanel.SuspendLayout();
            this.SuspendLayout();
            // failbackMenu
            this.failbackMenu.Items.AddRange(new ToolStripItem[] {
                this.usePrimaryToolStripMenuItem,
                this.useStandbyToolStripMenuItem});
            this.failbackMenu.Name = "failbackMenu";
            this.failbackMenu.Size = new Size(189, 70);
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
            // configurationGroupBox
            this.configurationGroupBox.Controls.Add(this.guardPort);
            this.configurationGroupBox.Controls.Add(this.label13);
            this.configurationGroupBox.Controls.Add(this.nodeType);
            this.configurationGroupBox.Controls.Add(this.label1);
            this.configurationGroupBox.Controls.Add(this.propertiesButton);
            this.configurationGroupBox.Controls.Add(this.oponentAddress);
            this.configurationGroupBox.Controls.Add(this.label3);
            this.configurationGroupBox.Location = new Point(18, 9);
            this.configurationGroupBox.Name = "configurationGroupBox";
            this.configurationGroupBox.Size = new Size(465, 83);
            this.configurationGroupBox.TabIndex = 7;
            this.configurationGroupBox.TabStop = false;
            this.configurationGroupBox.Text = "Configuraqtion";
            // guardPort
            this.guardPort.AutoSize = true;
            this.guardPort.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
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
            this.nodeType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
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
            // propertiesButton
            this.propertiesButton.Location = new Point(384, 51);
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Size = new Size(75, 23);
            this.propertiesButton.TabIndex = 15;
            this.propertiesButton.Text = "Change";
            this.propertiesButton.UseVisualStyleBackColor = true;
            this.propertiesButton.Click += new EventHandler(this.propertiesButton_Click);
            // oponentAddress
            this.oponentAddress.AutoSize = true;
            this.oponentAddress.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.oponentAddress.Location = new Point(129, 60);
            this.oponentAddress.Name = "oponentAddress";
            this.oponentAddress.Size = new Size(74, 13);
            this.oponentAddress.TabIndex = 7;
            this.oponentAddress.Text = "Unavailable";
            // statesGroupBox
            this.statesGroupBox.Controls.Add(this.failbackButton);
            this.statesGroupBox.Controls.Add(this.showErrorsButton);
            this.statesGroupBox.Controls.Add(this.errorStatus);
            this.statesGroupBox.Controls.Add(this.label7);
            this.statesGroupBox.Controls.Add(this.connState);
            this.statesGroupBox.Controls.Add(this.label11);
            this.statesGroupBox.Controls.Add(this.standbyState);
            this.statesGroupBox.Controls.Add(this.primaryState);
            this.statesGroupBox.Controls.Add(this.label6);
            this.statesGroupBox.Controls.Add(this.label9);
            this.statesGroupBox.Location = new Point(18, 95);
            this.statesGroupBox.Name = "statesGroupBox";
            this.statesGroupBox.Size = new Size(465, 124);
            this.statesGroupBox.TabIndex = 8;
            this.statesGroupBox.TabStop = false;
            this.statesGroupBox.Text = "Cluster states";
            // failbackButton
            this.failbackButton.Location = new Point(384, 94);
            this.failbackButton.Name = "failbackButton";
            this.failbackButton.Size = new Size(75, 23);
            this.failbackButton.TabIndex = 14;
            this.failbackButton.Text = "Failback";
            this.failbackButton.UseVisualStyleBackColor = true;
            this.failbackButton.Click += new EventHandler(this.failbackButton_Click);
            // showErrorsButton
            this.showErrorsButton.Location = new Point(384, 14);
            this.showErrorsButton.Name = "showErrorsButton";
            this.showErrorsButton.Size = new Size(75, 23);
            this.showErrorsButton.TabIndex = 13;
            this.showErrorsButton.Text = "Show errors";
            this.showErrorsButton.UseVisualStyleBackColor = true;
            this.showErrorsButton.Click += new EventHandler(this.showErrorsButton_Click);
            // errorStatus
            this.errorStatus.AutoSize = true;
            this.errorStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.errorStatus.Location = new Point(120, 14);
            this.errorStatus.Name = "errorStatus";
            this.errorStatus.Size = new Size(0, 20);
            this.errorStatus.TabIndex = 12;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(13, 21);
            this.label7.Name = "label7";
            this.label7.Size = new Size(40, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Status:";
            // connState
            this.connState.AutoSize = true;
            this.connState.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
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
            this.standbyState.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.standbyState.Location = new Point(123, 98);
            this.standbyState.Name = "standbyState";
            this.standbyState.Size = new Size(151, 16);
            this.standbyState.TabIndex = 7;
            this.standbyState.Text = "Primary server state:";
            // primaryState
            this.primaryState.AutoSize = true;
            this.primaryState.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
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
            // refreshTimer
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            // waitPanel
            this.waitPanel.BorderStyle = BorderStyle.FixedSingle;
            this.waitPanel.Controls.Add(this.serviceMessage);
            this.waitPanel.Controls.Add(this.serviceButton);
            this.waitPanel.Controls.Add(this.label2);
            this.waitPanel.Location = new Point(18, 11);
            this.waitPanel.Name = "waitPanel";
            this.waitPanel.Size = new Size(465, 207);
            this.waitPanel.TabIndex = 10;
            // serviceMessage
            this.serviceMessage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.serviceMessage.ForeColor = Color.Red;
            this.serviceMessage.Location = new Point(126, 82);
            this.serviceMessage.Name = "serviceMessage";
            this.serviceMessage.Size = new Size(216, 51);
            this.serviceMessage.TabIndex = 2;
            this.serviceMessage.Text = "Main service is not started. You need to start main service for tray icon to work correctly.";
            this.serviceMessage.TextAlign = ContentAlignment.MiddleCenter;
            // serviceButton
            this.serviceButton.Location = new Point(180, 157);
            this.serviceButton.Name = "serviceButton";
            this.serviceButton.Size = new Size(98, 23);
            this.serviceButton.TabIndex = 1;
            this.serviceButton.Text = "Start service";
            this.serviceButton.UseVisualStyleBackColor = true;
            this.serviceButton.Click += new EventHandler(this.serviceButton_Click);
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
            this.Controls.Add(this.statesGroupBox);
            this.Controls.Add(this.configurationGroupBox);
            this.Controls.Add(this.waitPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClusterControl";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cluster control";
            this.Shown += new EventHandler(this.ClusterControl_Shown);
            this.failbackMenu.ResumeLayout(false);
            this.configurationGroupBox.ResumeLayout(false);
            this.configurationGroupBox.PerformLayout();
            this.statesGroupBox.ResumeLayout(false);
            this.statesGroupBox.PerformLayout();
            this.waitPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private ContextMenuStrip failbackMenu;
        private ToolStripMenuItem usePrimaryToolStripMenuItem;
        private ToolStripMenuItem useStandbyToolStripMenuItem;
        private Label label3;
        private GroupBox configurationGroupBox;
        private GroupBox statesGroupBox;
        private Label standbyState;
        private Label primaryState;
        private Label label6;
        private Label label9;
        private Button button1;
        private Label connState;
        private Label label11;
        /// <summary>
        /// No Interval is set, so the Windows Forms default of 100 ms applies between ticks.
        /// </summary>
        private Timer refreshTimer;
        private Label errorStatus;
        private Label label7;
        private Button showErrorsButton;
        private Button failbackButton;
        private Label nodeType;
        private Label label1;
        private Button propertiesButton;
        private Label oponentAddress;
        private Label guardPort;
        private Label label13;
        /// <summary>
        /// Shown in place of the configuration and state boxes whenever the connector is not
        /// connected.
        /// </summary>
        private Panel waitPanel;
        private Label label2;
        private Label serviceMessage;
        private Button serviceButton;
    }
}
