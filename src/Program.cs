/*
 * The entry point runs in one of two modes. Given /port, a port and an ini path, it writes the
 * port into that ini, stops AamSrv and waits for sc to exit, starts the service again and quits
 * without showing any window. Otherwise it starts the Connector's polling thread and adds a tray
 * icon whose menu item and double-click bring up the cluster control form. It shows that form once
 * at launch, then runs a message loop with no main form, so the program keeps running until Exit
 * is chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonUtils;

namespace AamTrayIcon
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // AamTrayIcon.exe /port N "ini": ClusterControl's Change port writes the new port
            // here, then the service is restarted so that it listens on it.
            if (args.Length == 3 && args[0] == "/port")
            {
                Config.WriteIni(args[2], "DbGuardPort", args[1]);
                // A null owner makes Waiting run the work with no title or cursor change, and the
                // result of the stop is ignored, so the start is tried even if the stop failed.
                AamSrvService.RunProcess("sc", "stop AamSrv", true, null, null, true);
                new AamSrvService().ServiceStart(null);
                return;
            }

            Application.EnableVisualStyles();
            Connector conn = new Connector();
            AamSrvService serv = new AamSrvService();
            EventHandler showClusterControl = delegate
            {
                if (!ClusterControl.ActivateForm())
                    ClusterControl.ShowClusterControl(conn, serv, false);
            };
            NotifyIcon icon = new NotifyIcon();
            icon.Icon = SystemIcons.Application;
            icon.Text = National.GetText("TRAY_CLUSTER_CONTROL");
            icon.ContextMenuStrip = new ContextMenuStrip();
            icon.ContextMenuStrip.Items.Add(National.GetText("TRAY_CLUSTER_CONTROL"), null, showClusterControl);
            icon.ContextMenuStrip.Items.Add(National.GetText("TRAY_EXIT"), null, delegate
            {
                // The icon is hidden first because Environment.Exit skips disposal, which can
                // leave a dead icon in the tray until the pointer passes over it.
                icon.Visible = false;
                Environment.Exit(0);
            });
            icon.DoubleClick += showClusterControl;
            icon.Visible = true;

            ClusterControl.ShowClusterControl(conn, serv, true);
            Application.Run();
        }
    }
}
