/*
 * Drives the tray program's cluster control dialog end to end under xUnit, with forms shown
 * modally on one dedicated UI thread and test steps injected from a WinForms timer. A test first
 * points the shared Connector at a port by rewriting DbGuardPort in the guard ini file. That port
 * belongs to a FakeService that answers each one-line JSON request with a set state, a free port
 * with no listener, or a listener that never replies. Show then opens the dialog through
 * ClusterControl.ShowClusterControl and runs the test's steps in order, using Find and Click on
 * the topmost visible form. Service control goes through a shell script named sc, whose printed
 * state ScState sets and whose arguments land in sc.log for assertions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AamTrayIcon.Tests
{
    // The program keeps one ClusterControl for the whole process, made with the first call's
    // Connector and service, so all tests share them and run every form on one UI thread. A
    // TcpListener of the test's own plays the service, and a script on PATH plays sc.
    public class ClusterControlTests : IDisposable
    {
        /// <summary>
        /// The process id keeps separate test runs apart; the trailing separator lets file names be
        /// appended directly, as Ini and the sc paths do.
        /// </summary>
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "AamTrayIconTests" + Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;
        static readonly string Ini = Folder + Config.GuardIniFile;
        /// <summary>
        /// Work for the single UI thread started in the static constructor; every form, timer and
        /// Connector call runs there through OnUi.
        /// </summary>
        static readonly BlockingCollection<Action> Ui = new BlockingCollection<Action>();
        static readonly AamSrvService Serv = new AamSrvService();
        static readonly Connector Conn;
        /// <summary>
        /// Set by Serve or directly by a test; xUnit makes a new instance for each test and calls
        /// Dispose afterwards, which stops this listener.
        /// </summary>
        FakeService m_Service;

        static ClusterControlTests()
        {
            Config.DataFolder = Folder;
            Directory.CreateDirectory(Folder);
            // The fake sc appends its arguments as one line to sc.log and prints sc.state, so a
            // test sets the reported service state and later reads which commands were run.
            File.WriteAllText(Folder + "sc", "#!/bin/sh\necho \"$@\" >> \"$0.log\"\ncat \"$0.state\"\n");
            Process.Start("chmod", "+x " + Folder + "sc").WaitForExit();
            // Prepending Folder makes this sc win the PATH lookup; the colon is the Unix
            // separator, matching the shell script.
            Environment.SetEnvironmentVariable("PATH", Folder + ":" + Environment.GetEnvironmentVariable("PATH"));
            ScState(1, "STOPPED");
            // A free port with no listener, written before the Connector is created, so it starts
            // with no service to talk to.
            Config.WriteIni(Ini, "DbGuardPort", FreePort().ToString());
            Conn = new Connector();
            // Runs queued actions one after another until the process ends; marked background so
            // it does not keep the process alive.
            Thread ui = new Thread(() => { foreach (Action action in Ui.GetConsumingEnumerable()) action(); });
            ui.IsBackground = true;
            ui.Start();
        }

        public void Dispose()
        {
            if (m_Service != null)
                m_Service.Dispose();
        }

        [Fact]
        public void TrayStart_StartingServicesDialogClosesItselfOnceTheServiceAnswers()
        {
            NoService();
            // Show returns only when the dialog has closed; it fails when that takes 30 s.
            Show(true, () =>
            {
                // The step fires only once the waiting panel and its title show, so the service
                // appears after the dialog has begun waiting.
                if (!Find("waitPanel").Visible || Application.OpenForms["ClusterControl"].Text != "Starting services")
                    return false;
                // No wait here: the tick must return so the dialog can see the answer and close
                // itself.
                Serve(State("STANDALONE", "STANDALONE_RUNNING"), false);
                return true;
            });
        }

        [Fact]
        public void Dialog_ShowsTheStatesInTheirTextsAndColours()
        {
            // State sets Countdown to 125000 ms, which the standby label is expected to show as
            // 2:05.
            Serve(State("PRIMARY", "PRIMARY_NEED_FAILBACK", "NEW_CONN_STATE", "Disk full"));
            Show(false, () =>
            {
                Assert.Equal("Cluster control", Application.OpenForms["ClusterControl"].Text);
                Assert.Equal("PRIMARY", Find("nodeType").Text);
                Assert.Equal(m_Service.Port.ToString(), Find("guardPort").Text);
                Assert.Equal("10.0.0.2", Find("oponentAddress").Text);
                AssertLabel("connState", "NEW_CONN_STATE", Color.Red);
                AssertLabel("primaryState", "Need failback", Color.Red);
                AssertLabel("standbyState", "Waiting for promote (2:05)", Color.DarkOrange);
                AssertLabel("errorStatus", "Error", Color.Red);
                Assert.True(Find("failbackButton").Visible);
                // Changing the answer in place keeps the same port, so the dialog's next refresh
                // brings the standalone state for the next step.
                m_Service.Answer = State("STANDALONE", "STANDALONE_RUNNING");
                return true;
            }, () =>
            {
                // Returning false retries on later ticks until the refreshed state is on screen.
                if (Find("nodeType").Text != "STANDALONE")
                    return false;
                Assert.Equal("Unused", Find("guardPort").Text);
                Assert.Equal("Unused", Find("oponentAddress").Text);
                AssertLabel("primaryState", "Running", Color.Green);
                AssertLabel("errorStatus", "OK", Color.Green);
                Assert.False(Find("failbackButton").Visible);
                Assert.False(Find("showErrorsButton").Visible);
                // button1 closes the dialog and ends Show, which fails if this last step never
                // ran.
                return Click("button1");
            });
        }

        [Fact]
        public void TrayIconAgain_BringsTheOpenDialogToTheFront()
        {
            Serve(State("STANDALONE", "STANDALONE_RUNNING"));
            Show(false, () =>
            {
                // Called on the UI thread while the dialog is open; after it closes, the test
                // expects the same call to return false.
                Assert.True(ClusterControl.ActivateForm());
                return Click("button1");
            });
            OnUi(() => Assert.False(ClusterControl.ActivateForm()));
        }

        [Fact]
        public void ShowErrors_ListsTheServiceErrors()
        {
            Serve(State("PRIMARY", "PRIMARY_RUNNING", "CONNECTED", "Disk full", "Oponent lost"));
            Show(false, () => Click("showErrorsButton"), () =>
            {
                if (!Open("Errors"))
                    return false;
                // Splitting on both CR and LF with empty entries removed accepts either line
                // ending in the text box.
                Assert.Equal(new[] { "Disk full", "Oponent lost" }, Find("errorsTextBox").Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                // Find searches the newest visible form first, so this button1 belongs to the
                // Errors dialog, not the main one.
                return Click("button1");
            }, () => !Open("Errors") && Click("button1"));
        }

        [Fact]
        public void Failback_SendsTheChosenDirectionOnlyWhenConfirmed()
        {
            Serve(State("PRIMARY", "PRIMARY_NEED_FAILBACK"));
            Func<bool> useStandby = () =>
            {
                Form form = Application.OpenForms["ClusterControl"];
                // A ToolStripItem is not a Control, so Find cannot reach it; the private field is
                // read by reflection instead.
                ToolStripItem item = (ToolStripItem)typeof(ClusterControl).GetField("useStandbyToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // BeginInvoke lets the tick return before the item's handler runs, as that handler
                // may open a modal dialog.
                form.BeginInvoke((Action)item.PerformClick);
                return true;
            };
            // Yes and No are found by their button text in the newest form.
            Show(false, () => Click("failbackButton") && useStandby(), () => Click("No"), () =>
            {
                if (Find("No") != null)
                    return false;
                Assert.Empty(m_Service.Commands);
                return useStandby();
            }, () => Click("Yes"), () =>
            {
                if (m_Service.Commands.Count == 0)
                    return false;
                // Single also checks that exactly one command arrived after Yes.
                Assert.Equal("FailbackStandby", (string)m_Service.Commands.Single()["Command"]);
                return Click("button1");
            });
        }

        [Fact]
        public void NodeProperties_SendsOnlyWhatChanged()
        {
            Serve(State("PRIMARY", "PRIMARY_RUNNING"));
            int port = m_Service.Port;
            Show(false, () => Click("propertiesButton"), () =>
            {
                if (!Open("NodeProperties"))
                    return false;
                // Index 1 matches the served PRIMARY node type, and index 2 is expected to be sent
                // as STANDBY below.
                Assert.Equal(1, ((ComboBox)Find("nodeTypeComboBox")).SelectedIndex);
                Assert.Equal("10.0.0.2", Find("oponentAddressTextBox").Text);
                Assert.Equal(port, ((NumericUpDown)Find("portNumericUpDown")).Value);
                // OK with nothing changed must send no command, checked once the dialog is gone.
                return Click("OK");
            }, () =>
            {
                if (Open("NodeProperties"))
                    return false;
                Assert.Empty(m_Service.Commands);
                return Click("propertiesButton");
            }, () =>
            {
                if (!Open("NodeProperties"))
                    return false;
                ((ComboBox)Find("nodeTypeComboBox")).SelectedIndex = 2;
                ((NumericUpDown)Find("portNumericUpDown")).Value = port + 1;
                Find("passwordTextBox").Text = "secret";
                return Click("OK");
            }, () =>
            {
                if (m_Service.Commands.Count == 0)
                    return false;
                // The unchanged opponent address is absent; DeepEquals compares the whole object,
                // so any extra field fails, with the received command as the message.
                JObject expected = new JObject { ["Command"] = "ChangeProps", ["Type"] = "STANDBY", ["GuardPort"] = port + 1, ["Password"] = "secret" };
                Assert.True(JToken.DeepEquals(expected, m_Service.Commands.Single()), m_Service.Commands.Single().ToString());
                return Click("button1");
            });
        }

        [Fact]
        public void StartService_IsOfferedAndRunWhenTheServiceIsStopped()
        {
            NoService();
            // sc reports state 1 STOPPED, which the dialog must answer with a Start service
            // button.
            ScState(1, "STOPPED");
            Show(false, () =>
            {
                if (!Find("serviceButton").Visible)
                    return false;
                Assert.Equal(National.GetText("TRAY_SERVICE_DOWN"), Find("serviceMessage").Text);
                Assert.Equal("Start service", Find("serviceButton").Text);
                return Click("serviceButton");
            }, () =>
            {
                // sc.log may hold lines from earlier calls, so only the presence of the start line
                // is checked.
                if (!File.Exists(Folder + "sc.log") || !File.ReadAllText(Folder + "sc.log").Contains("start AamSrv"))
                    return false;
                Serve(State("STANDALONE", "STANDALONE_RUNNING"), false);
                return true;
            }, () => Find("configurationGroupBox").Visible && Click("button1"));
        }

        [Fact]
        public void ChangePort_WritesThePortThroughThePortRunWhenTheServiceDoesNotAnswer()
        {
            // The program is left on a port with no listener while sc reports RUNNING, which the
            // dialog must report as a port problem.
            int deadPort = NoService();
            ScState(4, "RUNNING");
            // Started clean so the log holds only this test's sc calls.
            File.Delete(Folder + "sc.log");
            // The ini is not pointed at this service; its port reaches the program only through
            // the ChangePort dialog.
            m_Service = new FakeService(State("STANDALONE", "STANDALONE_RUNNING"));
            Show(false, () =>
            {
                if (Find("serviceButton").Text != "Change port" || !Find("serviceButton").Visible)
                    return false;
                Assert.Equal(National.GetText("TRAY_SERVICE_PORT"), Find("serviceMessage").Text);
                return Click("serviceButton");
            }, () =>
            {
                if (!Open("ChangePort"))
                    return false;
                NumericUpDown port = (NumericUpDown)Find("portNumericUpDown");
                // The dialog offers the currently configured port, the dead one from NoService.
                Assert.Equal(deadPort, port.Value);
                port.Value = m_Service.Port;
                return Click("OK");
            }, () =>
            {
                if (!Find("configurationGroupBox").Visible)
                    return false;
                Assert.Equal(m_Service.Port, Config.DbGuardPort);
                // Query lines are dropped since status checks may run at any time; stop and start
                // must come in this order.
                Assert.Equal(new[] { "stop AamSrv", "start AamSrv" }, File.ReadAllLines(Folder + "sc.log").Where(line => line != "query AamSrv"));
                return Click("button1");
            });
        }

        [Fact]
        public void SendCommand_FailsOnAnErrorAnswerAndOnAServiceThatDoesNotAnswer()
        {
            // The request text SendCommand sends, built with the program's own Command type.
            string command = new Command("FailbackPrimary", null).GetResult();
            string error = null;
            bool sent = true;
            // No wait, because SendCommand makes its own connection rather than relying on the
            // Connector's held state.
            Serve(new JObject { ["Error"] = "Failback is not possible" }.ToString(Formatting.None), false);
            OnUi(() => sent = Conn.SendCommand(new Form(), "TRAY_FAILBACK_PROCESSING", command, out error, false));
            Assert.False(sent);
            Assert.Equal("Failback is not possible", error);

            // A program that holds the port and never answers.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // A TcpListener that never accepts still completes connections into its backlog, so
            // SendCommand connects but never gets a line back.
            Config.WriteIni(Ini, "DbGuardPort", ((IPEndPoint)silent.LocalEndpoint).Port.ToString());
            sent = true;
            OnUi(() => sent = Conn.SendCommand(new Form(), "TRAY_FAILBACK_PROCESSING", command, out error, false));
            // Stopped only after the call returns, so the failure comes from the missing answer
            // rather than a refused connection.
            silent.Stop();
            Assert.False(sent);
            Assert.NotNull(error);
        }

        // Helpers

        static string State(string nodeType, string primState, string connState = "CONNECTED", params string[] errors)
        {
            // Formatting.None keeps the JSON on one line, since FakeService sends the whole answer
            // with a single WriteLine.
            return new JObject
            {
                ["NodeType"] = nodeType, ["ConnState"] = connState, ["PrimState"] = primState,
                ["StandbyState"] = "STANDBY_WAIT_PROMOTE", ["OponentAddress"] = "10.0.0.2",
                ["Countdown"] = 125000, ["Errors"] = new JArray(errors)
            }.ToString(Formatting.None);
        }

        static void ScState(int state, string name)
        {
            // Imitates the STATE line of sc query output: numeric code, then name.
            File.WriteAllText(Folder + "sc.state", "        STATE              : " + state + "  " + name + "\n");
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick an unused port; the listener closes again at once, leaving
            // nothing listening there.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Points the program at a port nobody listens on, and waits until it has seen that.
        static int NoService()
        {
            int port = FreePort();
            Config.WriteIni(Ini, "DbGuardPort", port.ToString());
            // Waiting until Conn reports not connected keeps a later step from seeing the previous
            // service.
            Wait(() => !Conn.IsConnected());
            return port;
        }

        // Starts the test's service and points the program at it; with wait, returns once the
        // Connector holds its answer.
        void Serve(string answer, bool wait = true)
        {
            m_Service = new FakeService(answer);
            Config.WriteIni(Ini, "DbGuardPort", m_Service.Port.ToString());
            // GetStates rises when a request is read, before its answer is written, so a second
            // request shows the first answer has gone out.
            if (wait)
                Wait(() => m_Service.GetStates >= 2 && Conn.IsConnected());
        }

        static void Wait(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Fails the test after 10 s; the condition is checked every 50 ms.
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Thread.Sleep(50);
            }
        }

        static void OnUi(Action action)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            Ui.Add(() =>
            {
                // Exceptions are caught on the UI thread so its loop survives, then rethrown on
                // the caller's thread after done is set.
                try { action(); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.WaitOne();
            if (error != null)
                throw error;
        }

        // Shows the cluster control dialog as the tray does, and plays the steps from a timer
        // while it is open, each until it returns true. The dialog has to close by itself or
        // by a step; after 30 s every form is closed and the test fails.
        static void Show(bool startOnly, params Func<bool>[] steps)
        {
            int done = 0;
            Exception error = null;
            OnUi(() =>
            {
                // A WinForms timer ticks on the UI thread's message loop, which keeps running
                // inside the modal dialog, so steps can touch controls directly.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                Stopwatch watch = Stopwatch.StartNew();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    try
                    {
                        if (watch.ElapsedMilliseconds > 30000)
                            throw new TimeoutException("step " + done + " of " + steps.Length);
                        // done advances only when the current step returns true, so each step is
                        // retried every 100 ms; nothing runs while the main dialog is hidden.
                        if (done < steps.Length && Open("ClusterControl") && steps[done]())
                            done++;
                    }
                    catch (Exception e)
                    {
                        // Keeps the first failure; closing forms newest first unwinds nested modal
                        // dialogs so ShowClusterControl returns.
                        error = error ?? e;
                        timer.Stop();
                        foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                            form.Close();
                    }
                };
                timer.Start();
                ClusterControl.ShowClusterControl(Conn, Serv, startOnly);
                timer.Stop();
                timer.Dispose();
            });
            if (error != null)
                throw error;
            // Catches a dialog that closed before all steps ran.
            Assert.Equal(steps.Length, done);
        }

        static bool Open(string form)
        {
            // Looks the form up by its Name; a hidden form counts as not open.
            return Application.OpenForms[form] != null && Application.OpenForms[form].Visible;
        }

        // The control of that name, or the button with that text, in the newest visible form.
        static Control Find(string name)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse())
            {
                // Matching button text lets message-box buttons such as Yes, No and OK be found
                // without names.
                Control found = All(form).FirstOrDefault(c => c.Name == name || c is Button && c.Text == name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Walks the control tree depth first, each control before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // Clicks from the message loop, since the click may open a modal dialog.
        static bool Click(string name)
        {
            Control control = Find(name);
            if (control == null)
                return false;
            // The named control must be a Button; returning false when it is missing lets the step
            // retry.
            control.BeginInvoke((Action)((Button)control).PerformClick);
            return true;
        }

        static void AssertLabel(string name, string text, Color color)
        {
            Assert.Equal(text, Find(name).Text);
            Assert.Equal(color, Find(name).ForeColor);
        }

        /// <summary>
        /// One thread answers connections in turn: one JSON line in, the current Answer line out,
        /// then the connection closes.
        /// </summary>
        class FakeService : IDisposable
        {
            TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Volatile because tests swap it while the thread serves.
            /// </summary>
            public volatile string Answer;
            public volatile int GetStates;
            /// <summary>
            /// Every request other than GetState, in arrival order.
            /// </summary>
            public List<JObject> Commands = new List<JObject>();
            public int Port;

            public FakeService(string answer)
            {
                Answer = answer;
                m_Listener.Start();
                Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start();
            }

            void Serve()
            {
                // Stopping the listener makes AcceptTcpClient throw SocketException, which ends
                // the loop and the thread quietly.
                try
                {
                    while (true)
                        using (TcpClient client = m_Listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            JObject request = JObject.Parse(new StreamReader(stream).ReadLine());
                            if ((string)request["Command"] == "GetState")
                                GetStates++;
                            else
                                Commands.Add(request);
                            StreamWriter writer = new StreamWriter(stream);
                            writer.WriteLine(Answer);
                            writer.Flush();
                        }
                }
                catch (SocketException)
                {
                }
            }

            public void Dispose()
            {
                m_Listener.Stop();
            }
        }
    }
}
