using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommonUtils;

namespace AamTrayIcon
{
    /// <summary>
    /// AamSrvService queries and starts the AamSrv service through the system's sc command.
    /// </summary>
    public class AamSrvService
    {
        // Puts sc's state number into state[0] (0 when sc prints none); true when it is RUNNING.
        public bool ServiceRunning(int[] state)
        {
            ProcessStartInfo info = new ProcessStartInfo("sc", "query AamSrv");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                Match match = Regex.Match(process.StandardOutput.ReadToEnd(), @"STATE\s*:\s*(\d+)");
                process.WaitForExit();
                state[0] = match.Success ? int.Parse(match.Groups[1].Value) : 0;
            }
            return state[0] == 4;
        }

        public void ServiceStart(Form owner)
        {
            RunProcess("sc", "start AamSrv", true, "TRAY_SERVICE_STARTING", owner, true);
        }

        // Starts the process and, with wait, pumps messages until it exits. True when it started
        // and, when waited for, exited with 0.
        public static bool RunProcess(string application, string parms, bool wait, string msgKey, Form owner, bool hidden)
        {
            ProcessStartInfo info = new ProcessStartInfo(application, parms);
            info.UseShellExecute = false;
            info.CreateNoWindow = hidden;
            Process process;
            try
            {
                process = Process.Start(info);
            }
            catch (Exception e)
            {
                MessageBox.Show(owner, application + ": " + e.Message, National.GetText("TRAY_CLUSTER_CONTROL"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!wait)
                return true;
            return Waiting(owner, msgKey, () =>
            {
                while (!process.WaitForExit(100))
                    Application.DoEvents();
                return process.ExitCode == 0;
            });
        }

        // Shows the msgKey text in the owner's title, and the wait cursor, while work runs.
        internal static T Waiting<T>(Form owner, string msgKey, Func<T> work)
        {
            // The /port run has no window to show it in.
            if (owner == null)
                return work();
            string title = owner.Text;
            Cursor cursor = owner.Cursor;
            owner.Text = National.GetText(msgKey);
            owner.Cursor = Cursors.WaitCursor;
            T result = work();
            owner.Text = title;
            owner.Cursor = cursor;
            return result;
        }
    }
}
