using System;
using System.Collections.Generic;
using System.IO;

namespace CommonUtils
{
    /// <summary>
    /// Config finds the service's data folder and reads and writes its guard ini, a file of
    /// plain key=value lines.
    /// </summary>
    public static class Config
    {
        public static string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AamSrv") + Path.DirectorySeparatorChar;
        public const string GuardIniFile = "AamGuard.ini";

        // Read from the file on every get, so a port written by another process is seen at once.
        public static int DbGuardPort
        {
            get
            {
                int port;
                return int.TryParse(ReadIni(DataFolder + GuardIniFile, "DbGuardPort"), out port) ? port : 5440;
            }
        }

        // Returns the value of key, or null when the file or the key is absent.
        public static string ReadIni(string file, string key)
        {
            if (!File.Exists(file))
                return null;
            string found = ReadLines(file).Find(line => IsKey(line, key));
            return found == null ? null : found.Substring(found.IndexOf('=') + 1).Trim();
        }

        public static void WriteIni(string file, string key, string value)
        {
            List<string> lines = new List<string>();
            if (File.Exists(file))
                lines.AddRange(ReadLines(file));
            else
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            int inx = lines.FindIndex(line => IsKey(line, key));
            if (inx < 0)
                lines.Add(key + "=" + value);
            else
                lines[inx] = key + "=" + value;
            File.WriteAllLines(file, lines);
        }

        // Opened with write sharing: a reader that allows reading only makes a write of the file
        // by another process fail, and the Connector reads it once a second.
        static List<string> ReadLines(string file)
        {
            List<string> lines = new List<string>();
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    lines.Add(line);
            return lines;
        }

        static bool IsKey(string line, string key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && line.Substring(0, eq).Trim() == key;
        }
    }
}
