/*
 * Maps text keys to the English strings used in menus, titles and messages, and a lookup never
 * fails because a key with no entry comes back unchanged.
 */
using System.Collections.Generic;

namespace CommonUtils
{
    /// <summary>
    /// National holds the English text of every key the program shows.
    /// </summary>
    public static class National
    {
        /// <summary>
        /// Keys match exactly and case-sensitively under the default string comparer.
        /// TRAY_FAILBACK_MSG is a string.Format pattern: {1} appears twice, so one argument fills
        /// both places.
        /// </summary>
        static Dictionary<string, string> m_Texts = new Dictionary<string, string>
        {
            { "TRAY_CLUSTER_CONTROL",       "Cluster control" },
            { "TRAY_STARTING_SERVICES",     "Starting services" },
            { "TRAY_EXIT",                  "Exit" },
            { "TRAY_SERVICE_DOWN",          "Main service is not started. You need to start main service for tray icon to work correctly." },
            { "TRAY_SERVICE_START",         "Start service" },
            { "TRAY_SERVICE_STARTING",      "Starting service..." },
            { "TRAY_SERVICE_PORT",          "Main service is running but does not answer. Its IP port may be used by another program." },
            { "TRAY_SERVICE_CHANGE_PORT",   "Change port" },
            { "TRAY_SERVICE_CHANGING_PORT", "Changing service port..." },
            { "TRAY_CLUSTER_CHANGING",      "Changing node properties..." },
            { "TRAY_FAILBACK_PRIMARY",      "primary database" },
            { "TRAY_FAILBACK_STANDBY",      "standby database" },
            { "TRAY_FAILBACK_MSG",          "The {0} will be copied over the {1}, and the changes made in the {1} will be lost. Continue?" },
            { "TRAY_FAILBACK_WARNING",      "Failback" },
            { "TRAY_FAILBACK_PROCESSING",   "Processing failback..." },
        };

        // An unknown key comes back as itself, so a missing text still shows something.
        public static string GetText(string key)
        {
            string text;
            // A null key is not passed back; TryGetValue throws ArgumentNullException for it.
            return m_Texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
