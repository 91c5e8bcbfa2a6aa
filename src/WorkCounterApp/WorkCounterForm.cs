using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WorkCounterApp
{
    /// <summary>
    /// The static members of the other version's main form that LogStats calls. This program
    /// tracks no work itself: it reads that version's log, a row per event.
    /// </summary>
    public static class WorkCounterForm
    {
        private const string m_stampFormat = "yyyy-MM-dd HH:mm:ss.ff";
        //the program's log, beside it; LogStats charts the same file
        private static readonly string m_logPath = Path.ChangeExtension(Application.ExecutablePath, ".txt");

        //counter per application of the current day; nothing in this program fills it
        public static Dictionary<string, int> m_activeApp = new Dictionary<string, int>();

        //the text following "ActiveApps=" in a log row, e.g. "devenv:90;outlook:15"
        public static string serializeActiveApp(ref Dictionary<string, int> activeApp)
        {
            return string.Join(";", activeApp.Select(pair => pair.Key + ":" + pair.Value));
        }

        //each row carries the day's running totals, so a counter read back replaces the one kept
        public static void deSerializeActiveApp(ref Dictionary<string, int> activeApp, string str)
        {
            foreach (string app in str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separatorPos = app.LastIndexOf(':');
                activeApp[app.Substring(0, separatorPos)] = int.Parse(app.Substring(separatorPos + 1));
            }
        }

        public static int getTotalCounter(ref Dictionary<string, int> activeApp)
        {
            return activeApp.Values.Sum();
        }

        //one count is one minute with that application in front
        public static double getActiveTimeInHours(int counter)
        {
            return counter / 60.0;
        }

        //a line per application with its hours, most used first
        public static string getActiveAppsSummaryStr(ref Dictionary<string, int> activeApp)
        {
            string summary = "";
            foreach (KeyValuePair<string, int> pair in activeApp.OrderByDescending(pair => pair.Value))
                summary += pair.Key + ": " + getActiveTimeInHours(pair.Value).ToString("F1") + "h\n";
            return summary;
        }

        /// <summary>
        /// A log row for the label, stamped now. This program tracks no work, so its state is what
        /// its log last recorded today: the overtime and worked values of the log's last row with
        /// lastTimeStamp and worked, when that stamp is from today. Otherwise the day's worked time
        /// is zero and the overtime is left empty.
        /// </summary>
        public static string getDebugStr(string label)
        {
            string now = DateTime.Now.ToString(m_stampFormat, CultureInfo.InvariantCulture);
            string state = "overtime= worked=00:00:00";
            if (File.Exists(m_logPath))
            {
                string lastRow = File.ReadLines(m_logPath).LastOrDefault(row => row.Contains("lastTimeStamp") && row.Contains("worked="));
                //now.Substring(0, 10) is today's date, as the stamps write it
                Match todayState = Regex.Match(lastRow ?? "", "lastTimeStamp=" + now.Substring(0, 10) + @" \S+ ((?:overtime=\S* )?worked=\S{8})");
                if (todayState.Success)
                    state = todayState.Groups[1].Value;
            }
            return now + " " + label + " " + now + ", lastTimeStamp=" + now + " " + state;
        }

        //appends the text, stamped now, to the program's log; no caller sets the last three arguments
        public static void AddDebugInfo(string str, bool flag1, bool flag2, string text)
        {
            File.AppendAllText(m_logPath,
                               DateTime.Now.ToString(m_stampFormat, CultureInfo.InvariantCulture) + " " + str + Environment.NewLine);
        }
    }
}
