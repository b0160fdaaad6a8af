using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ReaderUtils
{
    /// <summary>
    /// Settings and state shared by the windows and the workers. The settings named in PersistedSettings are
    /// kept in the plain text file settingsINI, one "name=value" a line.
    /// </summary>
    public static class Globals
    {
        public static string settingsINI = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.ini");

        static readonly string[] PersistedSettings =
        {
            "MySQLServer", "MySQLPort", "DatabaseName", "MySQLUserid", "MySQLPassword",
            "consortiumManualMainIP", "consortiumManualBackupIP", "consortiumMergeMainIP", "consortiumMergeBackupIP",
            "consortiumPort", "consortiumLogin", "consortiumPassword",
            "consortiumIPIndex", "electionEvent", "updatePolls", "declareElected"
        };

        // database
        public static string MySQLServer = "localhost";
        public static int MySQLPort = 3306;
        public static string DatabaseName = string.Empty;
        public static string MySQLUserid = string.Empty;
        public static string MySQLPassword = string.Empty;

        // results datafeed
        public static string consortiumManualMainIP = string.Empty;
        public static string consortiumManualBackupIP = string.Empty;
        public static string consortiumMergeMainIP = string.Empty;
        public static string consortiumMergeBackupIP = string.Empty;
        public static int consortiumPort = 0;
        public static string consortiumLogin = string.Empty;
        public static string consortiumPassword = string.Empty;

        // main window
        public static int consortiumIPIndex = 0;
        public static string electionEvent = string.Empty;
        public static bool updatePolls = true;
        public static bool declareElected = true;

        // run time only
        public static Dictionary<string, int> electionEvents = new Dictionary<string, int>();
        public static DateTime electionDate;
        public static DateTime lastReportRead;
        public static Queue<string> reports = new Queue<string>();

        public static void ReadPreferences()
        {
            foreach (string line in File.ReadAllLines(settingsINI))
            {
                int equals = line.IndexOf('=');
                if (equals < 0 || !PersistedSettings.Contains(line.Substring(0, equals)))
                    continue;

                FieldInfo setting = typeof(Globals).GetField(line.Substring(0, equals));
                setting.SetValue(null, Convert.ChangeType(line.Substring(equals + 1), setting.FieldType, CultureInfo.InvariantCulture));
            }
        }

        public static void WritePreferences()
        {
            File.WriteAllLines(settingsINI, PersistedSettings.Select(name =>
                name + "=" + Convert.ToString(typeof(Globals).GetField(name).GetValue(null), CultureInfo.InvariantCulture)));
        }
    }
}
