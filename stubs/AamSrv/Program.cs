// Stand-in for the AamSrv cluster service, which guards a database on this node and the
// oponent's and cannot run here. It serves the tray program's requests on
// 127.0.0.1:Config.DbGuardPort from and into the guard ini, so a try sets a state by editing it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CommonUtils;
using SimpleJSON;

namespace AamSrv
{
    static class Program
    {
        static string Ini
        {
            get { return Config.DataFolder + Config.GuardIniFile; }
        }

        static void Main()
        {
            TcpListener listener = null;
            int bound = 0;
            while (true)
            {
                // The port is checked each second, and bound again when it changed or could not
                // be bound: a port held by another program leaves the service running, not answering.
                int port = Config.DbGuardPort;
                if (listener == null || port != bound)
                {
                    if (listener != null)
                        listener.Stop();
                    listener = new TcpListener(IPAddress.Loopback, port);
                    bound = port;
                    try
                    {
                        listener.Start();
                    }
                    catch (SocketException)
                    {
                        listener = null;
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                }
                if (listener.Server.Poll(1000000, SelectMode.SelectRead))
                    using (TcpClient client = listener.AcceptTcpClient())
                        Serve(client.GetStream());
            }
        }

        static void Serve(NetworkStream stream)
        {
            JSONClass answer = new JSONClass();
            try
            {
                JSONNode request = JSONNode.Parse(new StreamReader(stream).ReadLine());
                string command = request["Command"].Value;
                if (command == "GetState")
                {
                    answer["NodeType"] = Read("Type", "STANDALONE");
                    answer["ConnState"] = Read("ConnState", "IDLE");
                    answer["PrimState"] = Read("PrimState", "STANDALONE_RUNNING");
                    answer["StandbyState"] = Read("StandbyState", "IDLE");
                    answer["OponentAddress"] = Read("OponentAddress", "");
                    answer["Countdown"] = int.Parse(Read("Countdown", "0"));
                    JSONArray errors = new JSONArray();
                    foreach (string error in Read("Errors", "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                        errors.Add(error);
                    answer["Errors"] = errors;
                }
                else if (command == "ChangeProps")
                {
                    foreach (string key in new[] { "Type", "OponentAddress", "Password" })
                        if (request[key] != null)
                            Config.WriteIni(Ini, key, request[key].Value);
                    if (request["GuardPort"] != null)
                        Config.WriteIni(Ini, "DbGuardPort", request["GuardPort"].AsInt.ToString());
                    answer["Result"] = "OK";
                }
                else if (command == "FailbackPrimary" || command == "FailbackStandby")
                {
                    Config.WriteIni(Ini, "Failback", command.Substring("Failback".Length));
                    Config.WriteIni(Ini, "PrimState", "PRIMARY_FAILBACK_START");
                    answer["Result"] = "OK";
                }
                else
                    answer["Error"] = "Unknown command: " + command;
            }
            catch (Exception e)
            {
                answer = new JSONClass();
                answer["Error"] = e.Message;
            }
            StreamWriter writer = new StreamWriter(stream);
            writer.WriteLine(answer.ToString());
            writer.Flush();
        }

        static string Read(string key, string defaultValue)
        {
            return Config.ReadIni(Ini, key) ?? defaultValue;
        }
    }
}
