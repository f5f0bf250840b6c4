using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CommonUtils;
using SimpleJSON;

namespace AamTrayIcon
{
    /// <summary>
    /// Connector talks to the local service: one TCP connection per request, one line of JSON
    /// each way. A background thread asks for the state once a second and keeps the last answer.
    /// </summary>
    public class Connector
    {
        volatile JSONNode m_State;
        volatile bool     m_Connected;
        int               m_LastConnected;

        public Connector()
        {
            ResetLastConnected();
            Thread thread = new Thread(PollState);
            thread.IsBackground = true;
            thread.Start();
        }

        void PollState()
        {
            string getState = new Command("GetState", null).GetResult();
            while (true)
            {
                string error;
                JSONNode state = Exchange(getState, out error);
                // A failed exchange keeps the last answer, so the getters never return null
                // after a tick that saw a connection.
                if (state != null)
                {
                    m_State = state;
                    ResetLastConnected();
                }
                m_Connected = state != null;
                Thread.Sleep(1000);
            }
        }

        // Returns the answer, or null with error set when the exchange failed or the service
        // answered an Error.
        JSONNode Exchange(string command, out string error)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // The port is read anew each time, since it may have been changed.
                    client.Connect(IPAddress.Loopback, Config.DbGuardPort);
                    client.ReceiveTimeout = 5000;
                    NetworkStream stream = client.GetStream();
                    StreamWriter writer = new StreamWriter(stream);
                    writer.WriteLine(command);
                    writer.Flush();
                    string line = new StreamReader(stream).ReadLine();
                    if (line == null)
                        throw new IOException("The service closed the connection without an answer.");
                    JSONNode answer = JSONNode.Parse(line);
                    error = answer["Error"] == null ? null : answer["Error"].Value;
                    return error == null ? answer : null;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                return null;
            }
        }

        public bool SendCommand(Form owner, string msgKey, string command, out string error, bool showError)
        {
            string exchangeError = null;
            bool done = AamSrvService.Waiting(owner, msgKey, () => Exchange(command, out exchangeError) != null);
            error = exchangeError;
            if (!done && showError)
                MessageBox.Show(owner, error, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return done;
        }

        public bool IsConnected()
        {
            return m_Connected;
        }

        // Milliseconds since the last successful exchange or the last reset.
        public int GetLastConnected()
        {
            return Environment.TickCount - m_LastConnected;
        }

        public void ResetLastConnected()
        {
            m_LastConnected = Environment.TickCount;
        }

        public string GetNodeType()
        {
            return m_State["NodeType"].Value;
        }

        public string GetConnState()
        {
            return m_State["ConnState"].Value;
        }

        public string GetPrimState()
        {
            return m_State["PrimState"].Value;
        }

        public string GetStandbyState()
        {
            return m_State["StandbyState"].Value;
        }

        public string GetOponentAddress()
        {
            return m_State["OponentAddress"].Value;
        }

        // Milliseconds left in the STANDBY_WAIT_PROMOTE countdown.
        public int GetCountdown()
        {
            return m_State["Countdown"].AsInt;
        }

        // The service's error list, or null when the answer has none.
        public JSONArray GetErrors()
        {
            JSONNode errors = m_State["Errors"];
            return errors == null ? null : errors.AsArray;
        }
    }
}
