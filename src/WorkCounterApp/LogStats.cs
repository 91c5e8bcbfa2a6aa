/*
 * Draws a chart of worked hours from a text log, either per day of one month or as monthly
 * averages over one year. Rows are cached in m_strT and scanned in one pass, which commits a day's
 * figures whenever the date changes and collects totals per month in m_monthDataT. Those figures
 * are then split into stacked columns for regular, overtime and active time. prepareMonthlyGraph
 * is the entry point for mouse clicks, the mode button and the 15-minute timer; it restarts the
 * timer and logs any exception instead of letting it escape. Closing by the user only hides the
 * form and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Globalization;
using WorkCounterFileContent;

namespace WorkCounterApp
{
    public partial class LogStats : Form
    {
        // graph related objects
        public System.DateTime m_month = System.DateTime.Now;            //year/month to display in graph
        /// <summary>
        /// Length of a regular working day in minutes; the code divides it by 60, so 480 places the
        /// split between regular and overtime columns at 8 hours.
        /// </summary>
        private int m_WorkingDay = 480;            //default is 8 hours
        /// <summary>
        /// Totals indexed by month number minus one (January is 0); every draw resets all 12
        /// entries before the log is scanned, so only days of the displayed year end up in them.
        /// </summary>
        MonthlyData[] m_monthDataT = new MonthlyData[12];    //each one for separate month
        /// <summary>
        /// When true, Saturdays and Sundays are left out of the count of worked days and their
        /// overtime rows are drawn as regular time.
        /// </summary>
        private bool m_overtimeSatSun = false;         //saturday/sunday counted as regular work
        /// <summary>
        /// True selects the day view of one month, false the month view of one year; the mode
        /// button toggles it and mouse clicks step by 1 or 12 months accordingly.
        /// </summary>
        public bool m_showByDay = true;            
        /// <summary>
        /// The four series are static, so every instance of this form shares them; each draw
        /// removes the previous ones from the chart by reference and adds new ones.
        /// </summary>
        private static Series serieOK;          //series for work days without overtime
        private static Series serieMore;        //series for overtime       
        private static Series serieLabel;       //series for line with average values for days
        private static Series serieActive;       //series for active hours

        /// <summary>
        /// Used as the second culture when parsing timestamps, and as the source of month names in
        /// titles and tooltips.
        /// </summary>
        private CultureInfo m_culture = System.Globalization.CultureInfo.CurrentUICulture;
        public string m_path;
        /// <summary>
        /// Raw log rows, read from the file only when the list is empty; update() clears it to
        /// force a fresh read, while navigation and mode changes reuse what is cached.
        /// </summary>
        public List<string> m_strT = new List<string>();
        /// <summary>
        /// Chooses which parse parseDate tries first: true means the TryParse overload without a
        /// culture, false means parsing with m_culture.
        /// </summary>
        private bool isDateFormatActual = true;

        /// <summary>
        /// Stores the path whose extension is later replaced by .txt to find the log; nothing is
        /// read until the first draw.
        /// </summary>
        public LogStats(string path)
        {
            InitializeComponent();
            m_path = path;  
        }


        /// <summary>
        /// A close requested by the user or with no reason is cancelled, so the window is only
        /// hidden; other reasons such as application exit or shutdown let the close go on. The form
        /// is hidden and the timer stopped in every case, so no refresh runs while it is not shown.
        /// </summary>
        void LogStats_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.ApplicationExitCall:
                    break;
                case CloseReason.FormOwnerClosing:
                    break;
                case CloseReason.MdiFormClosing:
                    break;
                case CloseReason.None:
                    e.Cancel = true;
                    break;
                case CloseReason.TaskManagerClosing:
                    break;
                case CloseReason.UserClosing:
                    e.Cancel = true;
                    break;
                case CloseReason.WindowsShutDown:
                    break;
                default:
                    break;
            }

            this.Hide();
            m_updateTimer.Stop();
            m_updateTimer.Enabled = false;
        }

        void LogStats_Deactivate(object sender, EventArgs e)
        {
        }

        private void m_histogram_Click(object sender, EventArgs e)
        {

        }

        //update every 15 minutes
        private void updateTimeElapsed(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Emptying the cache makes the next draw re-read the log file and append fresh live rows,
        /// so new entries appear; the current month, working day, weekend switch and view are kept.
        /// </summary>
        public void update()
        {
            m_strT.Clear();
            prepareMonthlyGraph(m_month, m_WorkingDay, m_overtimeSatSun, m_showByDay, false);
        }

        private void m_histogram_MouseClick(object sender, MouseEventArgs e)
        {
            // In the month view one click moves a whole year, so the step becomes 12; a left click
            // while 2024 is shown then displays 2023.
            int months = 1;        //how many months adding/subtract into m_month
            if (m_showByDay == false)
                months = 12;

            // Left button goes back and right button goes forward; other buttons do nothing.
            // m_month is changed before the redraw, so later clicks and timer ticks start from the
            // new month.
            if (e.Button == MouseButtons.Left)
            {
                m_month = m_month.AddMonths(-months);
                prepareMonthlyGraph(m_month, m_WorkingDay, m_overtimeSatSun, m_showByDay, false);
            }
            else
                if (e.Button == MouseButtons.Right)
                {
                    m_month = m_month.AddMonths(months);
                    prepareMonthlyGraph(m_month, m_WorkingDay, m_overtimeSatSun, m_showByDay, false);
                }
        }

        public void prepareMonthlyGraph(System.DateTime month, int workingDay, bool overtimeSatSun, bool showByDay, bool compactSourceData = false)
        {
            try
            {
                // Any redraw switches the periodic refresh back on, which closing the form had
                // turned off.
                m_updateTimer.Enabled = true;
                m_updateTimer.Start();
                prepareMonthlyGraphUnprotected(month, workingDay, overtimeSatSun, m_showByDay, compactSourceData);
            }
            catch(Exception exc)
            {
                // A failure while reading, parsing or drawing, such as overtime text that
                // TimeSpan.Parse rejects, is only recorded here; the chart keeps whatever state it
                // had reached.
                WorkCounterForm.AddDebugInfo("LogFileRead(failed):"+exc.ToString(), false, false, "");
            }
            finally
            {
            }
        }

        public System.DateTime parseDate(string s)
        {
            // TryParse overwrites this value and sets DateTime.MinValue on failure, so a string
            // that neither parse accepts yields MinValue, not the current time.
            System.DateTime date = System.DateTime.Now;

            // The flag flips whenever the preferred parse fails, whether or not the other one then
            // succeeds, so after the first miss a run of rows in the other format is parsed on the
            // first try.
            if (isDateFormatActual == true)
            {
                if (System.DateTime.TryParse(s, out date) == false)
                {
                    isDateFormatActual = false;
                    System.DateTime.TryParse(s, m_culture, DateTimeStyles.None, out date);
                }
            }
            else
            {
                if (System.DateTime.TryParse(s, m_culture, DateTimeStyles.None, out date) == false)
                {
                    isDateFormatActual = true;
                    System.DateTime.TryParse(s, out date);
                }
            }
            return date;
        }

        /// <summary>
        /// Rebuilds all four series from zero points, reads the log if the cache is empty, then
        /// walks the rows once. A day is committed when a row's date differs from the previous
        /// row's date or when the last row is reached; its latest "worked=" value is then added to
        /// its month and, in the day view of the displayed month, drawn. Afterwards the month view
        /// turns the totals into averages, and the Y axis and title are set from the collected
        /// maximum, sum and count.
        /// </summary>
        public void prepareMonthlyGraphUnprotected(System.DateTime month, int workingDay, bool overtimeSatSun, bool showByDay, bool compactSourceData = false)
        {
            if (m_histogram.Series.Count > 0)
            {
                m_histogram.Series.Remove(serieOK);
                m_histogram.Series.Remove(serieMore);
                m_histogram.Series.Remove(serieLabel);
                m_histogram.Series.Remove(serieActive);
            }

            m_WorkingDay = workingDay;
            m_overtimeSatSun = overtimeSatSun;

            serieActive = m_histogram.Series.Add("     ");
            serieOK = m_histogram.Series.Add(" ");        //whitespace added - does not appear in legend
            serieMore = m_histogram.Series.Add("   ");     //but we need unique name to show each on serie into the graph
            serieLabel = m_histogram.Series.Add("    ");

            serieOK.ChartType = SeriesChartType.StackedColumn;
            serieMore.ChartType = SeriesChartType.StackedColumn;
            serieActive.ChartType = SeriesChartType.StackedColumn;
            serieLabel.ChartType = SeriesChartType.Line;

            serieOK.ChartArea = "ChartArea1";     //this can serve for different graphs in the future
            serieMore.ChartArea = "ChartArea1";
            serieActive.ChartArea = "ChartArea1";

           

            // Default scale of 24 hours with lines every 8; after the data is read it is narrowed
            // to 8 or 16 when the peak is small.
            m_histogram.ChartAreas[0].AxisY.Maximum = 24;
            m_histogram.ChartAreas[0].AxisY.MajorGrid.Interval = 8;
            m_histogram.ChartAreas[0].AxisY.Interval = 8;
            m_histogram.ChartAreas[0].AxisY.MinorGrid.Enabled = true;
            m_histogram.ChartAreas[0].AxisY.MinorGrid.Interval = 2;
            m_histogram.ChartAreas[0].AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
            m_histogram.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
            m_histogram.ChartAreas[0].AxisX.MinorGrid.Interval = 1;
            m_histogram.ChartAreas[0].AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;

            Title titleH = m_histogram.Titles[0];

            if (showByDay == true)
            {
                m_histogram.ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.Black;
                m_labelMonths.Visible = false;
                m_mouseRightlabel.Text = "- next month";
                m_mouseLefttlabel.Text = "- previous month";
                //remove all custom labels and create new one usable during this mode
                //headers above the colors in the legend
                m_histogram.Legends[0].CustomItems.Clear();
                m_histogram.Legends[0].CustomItems.Add(Color.Blue, "workday");
                m_histogram.Legends[0].CustomItems.Add(Color.Green, "overtime");
                m_histogram.Legends[0].CustomItems.Add(Color.Yellow, "Saturday");
                m_histogram.Legends[0].CustomItems.Add(Color.Red, "Sunday");
                m_histogram.Legends[0].CustomItems.Add(Color.Gray, "active (all colors)");
                m_histogram.Legends[0].CustomItems[4].BackHatchStyle = ChartHatchStyle.Percent60;
                //define axis labels
                m_histogram.ChartAreas[0].AxisY.Title = "hours per day";
                m_histogram.ChartAreas[0].AxisX.Title = "day in month";
                serieLabel.Color = Color.Black;
                serieLabel.BorderWidth = 2;
                serieLabel.BorderDashStyle = ChartDashStyle.Dash;
                // One zero point per calendar day is added to each series before any data is read,
                // so day d always sits at index d-1; for February 2024 the loop adds 29 points.
                for (int i = 0; i < System.DateTime.DaysInMonth(month.Year, month.Month); i++)
                {
                    serieOK.Points.AddY(0);
                    serieMore.Points.AddY(0);
                    serieActive.Points.AddY(0);
                    serieLabel.Points.AddY(0);

                    DataPoint point = serieOK.Points[i];
                    // Reuses the month parameter: after the loop it holds the last day of the same
                    // year and month, and later code reads only its year and month.
                    month = new System.DateTime(month.Year, month.Month, i + 1);
                    //set way how to display weekend time in the graph
                    if (month.DayOfWeek == System.DayOfWeek.Saturday)
                    {
                        point.Color = System.Drawing.Color.Yellow;
                        point.BorderColor = System.Drawing.Color.Black;
                        serieActive.Points[i].Color = System.Drawing.Color.Gold;
                        serieActive.Points[i].BorderColor = System.Drawing.Color.Black;
                    }

                    if (month.DayOfWeek == System.DayOfWeek.Sunday)
                    {
                        point.Color = System.Drawing.Color.OrangeRed;
                        point.BorderColor = System.Drawing.Color.Black;
                        serieActive.Points[i].Color = System.Drawing.Color.Red;
                        serieActive.Points[i].BorderColor = System.Drawing.Color.Black;
                    }
                }
            }
            else        //cumulatively by month
            {
                // The built-in X labels are hidden by Color.Empty, and m_labelMonths shows the
                // month names in their place.
                m_histogram.ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.Empty;
                m_labelMonths.Visible = true;
                m_mouseRightlabel.Text = "- next year";
                m_mouseLefttlabel.Text = "- previous year";
                //remove all custom labels and create new ones necessary for this mode
                m_histogram.Legends[0].CustomItems.Clear();
                m_histogram.Legends[0].CustomItems.Add(Color.Blue, "workday");
                m_histogram.Legends[0].CustomItems.Add(Color.Green, "overtime");
                m_histogram.Legends[0].CustomItems.Add(Color.Gray, "active (all colors)");
                m_histogram.Legends[0].CustomItems[2].BackHatchStyle = ChartHatchStyle.Percent60;
                m_histogram.Legends[0].CustomItems.Add(Color.DarkGray, "days worked");

                // Twelve points per series, index i standing for month i+1.
                for (int i = 0; i < 12; i++)
                {
                    serieOK.Points.AddY(0);
                    serieActive.Points.AddY(0);
                    serieMore.Points.AddY(0);
                    serieLabel.Points.AddY(0);
                }
                m_histogram.ChartAreas[0].AxisY.Title = "average hours per month";
                m_histogram.ChartAreas[0].AxisX.Title = "month in year";
            }

            m_histogram.ChartAreas[0].BackColor = System.Drawing.Color.LightGoldenrodYellow;


            // Set chart type for each serie  
            serieOK.Color = Color.Blue;
            serieMore.Color = Color.Green;
            serieActive.Color = Color.MediumBlue;

            // These feed the title: in the day view they end up as the displayed month's totals,
            // in the month view as totals over the year.
            double overtimeH = 0;
            double maxValue = 0;
            double sumValue = 0;
            int cntValue = 0;

            for (int i = 0; i < 12; i++)
            {
                // Each entry gets a fresh dictionary, so app counts from an earlier draw are not
                // added a second time.
                m_monthDataT[i].sumValue = 0;
                m_monthDataT[i].maxValue = 0;
                m_monthDataT[i].cntValue = 0;
                m_monthDataT[i].overtimeH = 0;
                m_monthDataT[i].activeApp = new Dictionary<string, int>();
            }

            // The log sits beside m_path with the extension replaced, so a path ending in
            // counter.cfg reads counter.txt.
            string fileName = Path.ChangeExtension(m_path, null)+".txt";

            if (m_strT.Count() == 0)                            //try to find file with data in case not loaded yet
            {
                if (File.Exists(fileName))                  //if input file exists, read it
                {
                    m_strT.Clear();
                    FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        string s;
                        while ((s = sr.ReadLine()) != null)
                        {
                            m_strT.Add(s);
                        }
                    }
                }
                // Two identical rows built from the live state are appended after the file's rows.
                // A day is committed when the date changes or when the loop reaches the last
                // index, so when these rows carry the timestamp and worked fields, the final one
                // triggers the commit of what the one before it stored, bringing today's figures
                // into the chart.
                m_strT.Add(WorkCounterForm.getDebugStr("KeyInfo(STRING):")+" ActiveApps="+WorkCounterForm.serializeActiveApp(ref WorkCounterForm.m_activeApp));      //force resource reading
                m_strT.Add(WorkCounterForm.getDebugStr("KeyInfo(STRING):")+" ActiveApps="+WorkCounterForm.serializeActiveApp(ref WorkCounterForm.m_activeApp));      //force resource reading
            }

            if (m_strT.Count() > 0)
            {
                List<string> strCopyT = new List<string>();
                // Holds the date of the previous timestamped row, not the first row of the log; it
                // is set at the end of each row and compared with the next row's date to detect a
                // new day.
                DateTime firstDate = System.DateTime.Now;
                // olderONDateTime and prevONDateTime keep the two most recent earlier timestamps
                // found in front of lastTimeStamp; the tooltip takes whichever falls on the
                // committed day as that day's start time.
                DateTime olderONDateTime = System.DateTime.Now;
                // Worked time from the latest row with "worked=" in the pending day, which is the
                // day's total once the day is committed; only its hour and minute are used.
                DateTime prevOKDateTime = System.DateTime.Now;
                DateTime prevONDateTime = System.DateTime.Now;
                DateTime prevDateTime = System.DateTime.Now;
                // False until the first timestamped row has been handled, so no day is committed
                // before any row has been stored.
                bool firstLog = false;
                // Text of the latest row with "worked="; it is this row that goes into strCopyT,
                // and so into a compacted file, for each committed day.
                string strParts = "";
                overtimeH = 0;
                // activeApp holds counts deserialized from "ActiveApps=" in the current day's
                // rows, processAppCounter counts rows per "Active App(...)" name; the first is
                // preferred whenever both contain data.
                Dictionary<string, int> activeApp = new Dictionary<string, int>();
                Dictionary<string, int> processAppCounter = new Dictionary<string, int>();

                for (int i = 0; i < m_strT.Count(); i++)
                {
                    string str = m_strT[i];
                    int processStartPos = str.IndexOf("lastTimeStamp");

                    if (processStartPos > 0)
                    {
                        // The 22 characters after "lastTimeStamp" and one separator (13 + 1 = 14)
                        // are the timestamp text; a row too short for that throws and the draw is
                        // aborted through the caller's catch.
                        string currentDate = str.Substring(processStartPos+14, 22);
                        System.DateTime CurrDateTime = parseDate(currentDate);

                        int currentWorkedStartPos = str.IndexOf("worked=");

                        //get worked content for one log row
                        if (currentWorkedStartPos > 0)
                        {
                            // The eight characters after "worked=" are parsed as a time of day;
                            // "07:45:00" later becomes 7 + 45/60 = 7.75 hours.
                            string currentWorked = str.Substring(currentWorkedStartPos+7,8);
                            prevDateTime = parseDate(currentWorked);
                        }

                        int currentActiveAppStartPos = str.IndexOf("ActiveApps=");
                        int currentProcessStartPos = str.IndexOf("Active App(");
                        int currentProcessEndPos = str.IndexOf("):");

                        // The name lies between "Active App(" and the first "):" and must not be
                        // empty; each row naming a process adds one to its count, so three rows
                        // naming the same process give it 3.
                        if (currentProcessStartPos >= 0 && currentProcessStartPos+11 < currentProcessEndPos)
                        {
                            string currentProcess = str.Substring(currentProcessStartPos + 11, currentProcessEndPos - currentProcessStartPos - 11);

                            //is this new process?
                            if (!processAppCounter.ContainsKey(currentProcess))
                            {
                                processAppCounter.Add(currentProcess, 1);
                            }
                            else
                            {
                                processAppCounter.TryGetValue(currentProcess, out int val);
                                processAppCounter[currentProcess] = val + 1;
                            }
                        }

                        //next day -> change last date (for careful overnight processing), easier is to compare day itself (just for first day in log)
                        if (firstLog == true && (firstDate.Day != CurrDateTime.Day || (i == m_strT.Count()-1)))
                        {
                            int processAppCounterSum = WorkCounterForm.getTotalCounter(ref processAppCounter);
                            // With process counts but no "ActiveApps=" in this row, their
                            // serialized form is appended to the local copy of the row; if the row
                            // later becomes strParts, the compacted file keeps the counts in that
                            // form.
                            if (currentActiveAppStartPos < 0)
                            {
                                if (processAppCounterSum > 0)
                                    str += " ActiveApps=" + WorkCounterForm.serializeActiveApp(ref processAppCounter);
                            }
                            //now process last log row
                            strCopyT.Add(strParts);         //add line into source data

                            // Only days of the displayed year reach m_monthDataT; rows of other
                            // years are still kept in strCopyT.
                            if (firstDate.Year == month.Year)
                            {
                                if (strParts.IndexOf("worked=") > 0)
                                {
                                    int overtimeSignPos = strParts.IndexOf("(Overtime):");
                                    int activeAppCounterSum = WorkCounterForm.getTotalCounter(ref activeApp);
                                    // Hours and minutes of the worked time as hours: 9:30 gives
                                    // 9.5; seconds are ignored.
                                    double lastValue = prevOKDateTime.Hour + prevOKDateTime.Minute / 60.0;

                                    //skip incorrect data (including all zeros/initialized values)
                                    if (lastValue > 0)
                                    {
                                        // Every positive value adds to the month sum, but the day
                                        // counts toward the divisor only when it is not an
                                        // "(Overtime):" row and, with overtimeSatSun on, not a
                                        // weekend; a 4-hour Saturday then raises the sum without
                                        // raising the count.
                                        m_monthDataT[firstDate.Month - 1].sumValue += lastValue;
                                        //skip saturday and sunday from counted working days if switch is on
                                        if ((overtimeSatSun == false || ( (firstDate.DayOfWeek != System.DayOfWeek.Saturday) && (firstDate.DayOfWeek != System.DayOfWeek.Sunday) ) ) && overtimeSignPos < 0)
                                        m_monthDataT[firstDate.Month - 1].cntValue++;
                                    }
                                    // Deserialized "ActiveApps=" counts take precedence;
                                    // per-process row counts are merged into the month only when
                                    // the day has none.
                                    if (activeAppCounterSum > 0)
                                    {
                                        foreach (KeyValuePair<string, int> pair in activeApp)
                                        {
                                            if (!m_monthDataT[firstDate.Month - 1].activeApp.ContainsKey(pair.Key))
                                                m_monthDataT[firstDate.Month - 1].activeApp.Add(pair.Key, pair.Value);
                                            else
                                                m_monthDataT[firstDate.Month - 1].activeApp[pair.Key] += pair.Value;
                                        }
                                    }
                                    else
                                    {
                                        if (processAppCounterSum > 0)
                                        {
                                            foreach (KeyValuePair<string, int> pair in processAppCounter)
                                            {
                                                if (!m_monthDataT[firstDate.Month - 1].activeApp.ContainsKey(pair.Key))
                                                m_monthDataT[firstDate.Month - 1].activeApp.Add(pair.Key, pair.Value);
                                                else
                                                    m_monthDataT[firstDate.Month - 1].activeApp[pair.Key] += pair.Value;
                                            }
                                        }
                                    }

                                    // The month's largest single day, which sizes the Y axis in
                                    // the day view.
                                    if (m_monthDataT[firstDate.Month - 1].maxValue < lastValue) m_monthDataT[firstDate.Month - 1].maxValue = lastValue;

                                    if (firstDate.Month == month.Month && showByDay == true)
                                    {
                                        double activeAppVal = 0.0;
                                        serieOK.Points[firstDate.Day - 1].ToolTip = "Date: " + firstDate.ToShortDateString() + " - Worked: " + lastValue.ToString("F1") + "h " + "\n";

                                        // The start time is olderONDateTime if it falls on the
                                        // committed day, otherwise prevONDateTime; the finish time
                                        // is the timestamp of the day's last row and is added only
                                        // when it is later than the start by hour and minute.
                                        if ((olderONDateTime.Day == firstDate.Day && olderONDateTime.Month == firstDate.Month) && olderONDateTime.Year == firstDate.Year)
                                        {
                                            serieOK.Points[firstDate.Day - 1].ToolTip += "Started at " + olderONDateTime.ToShortTimeString() + " \n";
                                            if (olderONDateTime.Hour != firstDate.Hour || olderONDateTime.Minute != firstDate.Minute)
                                                if (olderONDateTime.Hour < firstDate.Hour || (olderONDateTime.Hour == firstDate.Hour && olderONDateTime.Minute < firstDate.Minute))
                                                    serieOK.Points[firstDate.Day - 1].ToolTip += "Finished at " + firstDate.ToShortTimeString() + "\n";
                                            serieOK.Points[firstDate.Day - 1].ToolTip += "\n";
                                        }
                                        else if ((prevONDateTime.Day == firstDate.Day && prevONDateTime.Month == firstDate.Month) && prevONDateTime.Year == firstDate.Year)
                                        {
                                            serieOK.Points[firstDate.Day - 1].ToolTip += "Started at " + prevONDateTime.ToShortTimeString() + " \n";
                                            if (prevONDateTime.Hour != firstDate.Hour || prevONDateTime.Minute != firstDate.Minute)
                                                if (prevONDateTime.Hour < firstDate.Hour || (prevONDateTime.Hour == firstDate.Hour && prevONDateTime.Minute < firstDate.Minute))
                                                    serieOK.Points[firstDate.Day - 1].ToolTip += "Finished at " + firstDate.ToShortTimeString() + "\n";
                                            serieOK.Points[firstDate.Day - 1].ToolTip += "\n";
                                        }

                                        // Active hours come from whichever counter has data, with
                                        // the same preference as for the monthly totals.
                                        if (activeAppCounterSum > 0)
                                        {
                                            serieOK.Points[firstDate.Day - 1].ToolTip += WorkCounterForm.getActiveAppsSummaryStr(ref activeApp);
                                            activeAppVal = WorkCounterForm.getActiveTimeInHours(activeAppCounterSum);
                                        }
                                        else if (processAppCounterSum > 0)
                                        {
                                            serieOK.Points[firstDate.Day - 1].ToolTip += WorkCounterForm.getActiveAppsSummaryStr(ref processAppCounter);
                                            activeAppVal = WorkCounterForm.getActiveTimeInHours(processAppCounterSum);
                                        }
                                        // All three stacked segments at this index share the
                                        // tooltip, so hovering any of them shows the same text.
                                        serieMore.Points[firstDate.Day - 1].ToolTip = serieOK.Points[firstDate.Day - 1].ToolTip;
                                        serieActive.Points[firstDate.Day - 1].ToolTip = serieOK.Points[firstDate.Day - 1].ToolTip;



                                        // Rows marked "(Overtime):" put the whole value into the
                                        // overtime series, or into the regular one on a weekend
                                        // with overtimeSatSun on. Other rows are split at the
                                        // working day: with 480 minutes, 9.5 hours becomes 8
                                        // regular and 1.5 overtime.
                                        if (overtimeSignPos > 0)    //overtime -> to different series where overtime is
                                        {
                                            if (overtimeSatSun == true && (firstDate.DayOfWeek == System.DayOfWeek.Saturday || firstDate.DayOfWeek == System.DayOfWeek.Sunday))
                                                serieOK.Points[firstDate.Day - 1].YValues[0] = lastValue;
                                            else
                                                serieMore.Points[firstDate.Day - 1].YValues[0] = lastValue;
                                        }
                                        else
                                        {
                                            if (lastValue > m_WorkingDay / 60.0)
                                            {
                                                serieOK.Points[firstDate.Day - 1].YValues[0] = m_WorkingDay / 60.0;
                                                serieMore.Points[firstDate.Day - 1].YValues[0] = lastValue - serieOK.Points[firstDate.Day - 1].YValues[0];
                                            }
                                            else
                                            {
                                                serieOK.Points[firstDate.Day - 1].YValues[0] = lastValue;
                                            }
                                        }

                                        //draw graph for difference between active hours total and work hours
                                        if (activeAppVal > serieOK.Points[firstDate.Day - 1].YValues[0])
                                        {
                                            // Active time larger than the regular part takes over
                                            // that part. Example: 9.5 worked (8 + 1.5) with 9
                                            // active gives an active segment of 8; the remaining 1
                                            // active hour is below 1.5, so regular becomes 1 in
                                            // dark green and overtime 0.5, and the stack still
                                            // totals 9.5.
                                            serieActive.Points[firstDate.Day - 1].YValues[0] = serieOK.Points[firstDate.Day - 1].YValues[0];
                                            serieOK.Points[firstDate.Day - 1].YValues[0] = 0;
                                            //active more than worked plus required more
                                            if ((activeAppVal - serieActive.Points[firstDate.Day - 1].YValues[0]) < serieMore.Points[firstDate.Day - 1].YValues[0])
                                            {
                                                serieOK.Points[firstDate.Day - 1].YValues[0] = activeAppVal - serieActive.Points[firstDate.Day - 1].YValues[0];
                                                serieMore.Points[firstDate.Day - 1].YValues[0] -= serieOK.Points[firstDate.Day - 1].YValues[0];
                                                //show active hours by the color different from work because there was not enough work
                                                serieOK.Points[firstDate.Day - 1].Color = Color.FromArgb(0, 105, 0);
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise active time is taken out of the regular
                                            // part: 6 worked with 4 active gives 2 regular and 4
                                            // active, still 6 in total.
                                            serieOK.Points[firstDate.Day - 1].YValues[0] -= activeAppVal;
                                            serieActive.Points[firstDate.Day - 1].YValues[0] = activeAppVal;
                                        }
                                    }

                                    // Reads the current row, not strParts, and each matching row
                                    // overwrites the month's value, so the last parsed row wins;
                                    // "12:30:00" gives 750 minutes, 12.5 hours.
                                    int overtimePos = str.IndexOf("overtime=");
                                    // The overtime text is the span between "overtime=" and the
                                    // character just before "worked=". A row without "overtime="
                                    // leaves the month's figure as it is.
                                    if (overtimePos >= 0 && overtimePos + 9 < currentWorkedStartPos - 1)
                                    {
                                        string strOvertime = str.Substring(overtimePos + 9, currentWorkedStartPos - 1 - overtimePos - 9);
                                        strOvertime.Trim();
                                        TimeSpan span = TimeSpan.Parse(strOvertime);
                                        m_monthDataT[firstDate.Month - 1].overtimeH = span.TotalMinutes / 60.0;
                                    }
                                    // After each committed day of the displayed month its running
                                    // totals are copied for the title, so they end as the month's
                                    // final totals.
                                    if (firstDate.Month == month.Month)
                                    {
                                        sumValue = m_monthDataT[firstDate.Month - 1].sumValue;
                                        maxValue = m_monthDataT[firstDate.Month - 1].maxValue;
                                        cntValue = m_monthDataT[firstDate.Month - 1].cntValue;
                                        overtimeH = m_monthDataT[firstDate.Month - 1].overtimeH;
                                    }
                                }
                            }

                            //for each new day, reset the active app counter
                            activeApp.Clear();
                            processAppCounter.Clear();
                        }

                        //if there is an activeAppString in log, deserialize it so it can be used for processing
                        if (currentActiveAppStartPos >= 0)
                        {
                            // Deserialized after the reset above, so counts from this row belong
                            // to the new day.
                            WorkCounterForm.deSerializeActiveApp(ref activeApp, str.Substring(currentActiveAppStartPos+11, str.Length-currentActiveAppStartPos-11));
                        }

                        //make sure there is something to continue with
                        if (currentWorkedStartPos > 0)
                        {
                            prevOKDateTime = prevDateTime;   //prev DateTime we need to catch also next day coming (date changed)
                            strParts = str;        //store the string temporarily
                            // Only the first timestamped row goes into strCopyT directly; later
                            // rows enter when their day is committed, giving the first row plus
                            // one row per day.
                            if (firstLog == false)
                                strCopyT.Add(str);      //we need to dump first row? (others dumped after averaging is done)

                            // With at least 24 characters in front of the marker, the 22
                            // characters ending two before it are read as an earlier timestamp
                            // carried in the same row.
                            if (processStartPos > 24)
                            {
                                //store second last log row being last in prev. day
                                string previousDate = str.Substring(processStartPos - 22 - 2, 22);
                                System.DateTime prevDateTime2 = parseDate(previousDate);

                                // The start times change when that earlier timestamp is on another
                                // date than this row or this row begins a new day, and not when it
                                // matches the day already in prevONDateTime; the old
                                // prevONDateTime then moves to olderONDateTime.
                                if (!(prevDateTime2.Day == CurrDateTime.Day && 
                                      prevDateTime2.Month == CurrDateTime.Month && 
                                      prevDateTime2.Year == CurrDateTime.Year && 
                                      firstDate.Day == CurrDateTime.Day))
                                {
                                    if (!(prevDateTime2.Day == prevONDateTime.Day && 
                                          prevONDateTime.Month == CurrDateTime.Month && 
                                          prevONDateTime.Year == CurrDateTime.Year))
                                    {
                                        olderONDateTime = prevONDateTime;          //keep current
                                        prevONDateTime = prevDateTime2;           //set last possible
                                    }
                                }
                            }
                        }
                        // Set for every timestamped row, so the next row compares its date against
                        // this one.
                        firstDate = CurrDateTime;
                        firstLog = true;
                    }
                }

                //compactSourceData will reset whole history in txt file,
                //compactSourceData is normally set to false by timer, but true when wallpaper is changed
                if (compactSourceData == true)
                {
                    // File.CreateText replaces the log with strCopyT, which keeps the first row
                    // and one row per committed day; m_strT still holds every row until it is
                    // cleared.
                    using (StreamWriter swf = File.CreateText(fileName))
                    {
                        foreach(string tmpS in strCopyT)
                            swf.WriteLine(tmpS);
                    }
                }
            }

            if (showByDay == false)
            {
                // Reset so they add up all counted days of the year rather than the displayed
                // month.
                sumValue = 0;
                cntValue = 0;

                for (int i = 0; i < 12; i++)
                {
                    serieLabel.Points[i].LabelForeColor = Color.DarkGray;
                    serieLabel.Font = new Font("Arial", 10, FontStyle.Bold);
                    // A month with no counted day keeps zero columns and no day count label.
                    if (m_monthDataT[i].cntValue > 0)
                    {
                        serieLabel.Points[i].Label = m_monthDataT[i].cntValue.ToString();  //how many days accounted
                        serieOK.Points[i].YValues[0] = m_monthDataT[i].sumValue / m_monthDataT[i].cntValue;
                    }
                    //a month with no counted day has no average to show
                    if (m_monthDataT[i].cntValue == 0)
                        continue;
                    //normal hours
                    if ((m_monthDataT[i].sumValue / m_monthDataT[i].cntValue) > m_WorkingDay / 60.0)
                    {
                        // Example: 180 hours over 20 counted days is a 9-hour average, drawn as 8
                        // regular plus 1 overtime.
                        serieOK.Points[i].YValues[0] = m_WorkingDay / 60.0;
                        serieMore.Points[i].YValues[0] = m_monthDataT[i].sumValue / m_monthDataT[i].cntValue - serieOK.Points[i].YValues[0];
                    }
                    else
                    {
                        serieOK.Points[i].YValues[0] = m_monthDataT[i].sumValue / m_monthDataT[i].cntValue;
                    }
                    // In this view the maximum is the highest monthly column, which sizes the Y
                    // axis.
                    if (Math.Abs(serieOK.Points[i].YValues[0]) + Math.Abs(serieMore.Points[i].YValues[0]) > maxValue)
                        maxValue = Math.Abs(serieOK.Points[i].YValues[0]) + Math.Abs(serieMore.Points[i].YValues[0]);


                    if (m_monthDataT[i].sumValue / m_monthDataT[i].cntValue > 0)
                    {
                        cntValue += m_monthDataT[i].cntValue;
                        sumValue += m_monthDataT[i].sumValue;
                        // Overwritten for each month with a positive average, so the title shows
                        // the overtime of the latest such month.
                        overtimeH = m_monthDataT[i].overtimeH;
                    }

                    // Active hours for the month divided by counted days, so they compare with the
                    // average day drawn above.
                    double activeAppVal = WorkCounterForm.getActiveTimeInHours(WorkCounterForm.getTotalCounter(ref m_monthDataT[i].activeApp)) / m_monthDataT[i].cntValue;
                    serieOK.Points[i].ToolTip = m_culture.DateTimeFormat.GetMonthName(i + 1) + ": " + (m_monthDataT[i].sumValue / m_monthDataT[i].cntValue).ToString("F1") + "h on average\n\n";
                    serieOK.Points[i].ToolTip += WorkCounterForm.getActiveAppsSummaryStr(ref m_monthDataT[i].activeApp);
                    serieMore.Points[i].ToolTip = serieOK.Points[i].ToolTip;
                    serieActive.Points[i].ToolTip = serieOK.Points[i].ToolTip;

                    // Same carving of active time out of the stack as in the day view, applied to
                    // the monthly averages.
                    if (activeAppVal > serieOK.Points[i].YValues[0])
                    {
                        serieActive.Points[i].YValues[0] = serieOK.Points[i].YValues[0];
                        serieOK.Points[i].YValues[0] = 0;
                        //active more than worked plus required more
                        if ((activeAppVal - serieActive.Points[i].YValues[0]) < serieMore.Points[i].YValues[0])
                        {
                            serieOK.Points[i].YValues[0] = activeAppVal - serieActive.Points[i].YValues[0];
                            serieMore.Points[i].YValues[0] -= serieOK.Points[i].YValues[0];
                            //show active hours by the color different from work because there was not enough work
                            serieOK.Points[i].Color = Color.FromArgb(0, 105, 0);
                        }
                    }
                    else
                    {
                        serieOK.Points[i].YValues[0] -= activeAppVal;
                        serieActive.Points[i].YValues[0] = activeAppVal;
                    }
                }
            }

            //if overall peak is less than 8 hours, just change the chart Y axis so smaller number of days doesn't look so empty
            if (maxValue < 8)
            {
                // A peak below 8 hours gives an 8-hour axis with lines every 2; a peak of 7.5, for
                // instance, fills most of the height.
                m_histogram.ChartAreas[0].AxisY.Maximum = 8;
                m_histogram.ChartAreas[0].AxisY.MajorGrid.Interval = 2;
                m_histogram.ChartAreas[0].AxisY.Interval = 2;
                m_histogram.ChartAreas[0].AxisY.MinorGrid.Interval = 0.5;
            }
            else
            if (maxValue < 16)
            {
                // A peak from 8 up to below 16 uses a 16-hour axis; 16 or more keeps the 24-hour
                // scale set at the start.
                m_histogram.ChartAreas[0].AxisY.Maximum = 16;
                m_histogram.ChartAreas[0].AxisY.MajorGrid.Interval = 4;
                m_histogram.ChartAreas[0].AxisY.Interval = 8;
                m_histogram.ChartAreas[0].AxisY.MinorGrid.Interval = 1;
            }

            string strTitle;
            if (showByDay == true)
            {
                // The dashed line is the displayed month's sum over its counted days, drawn at
                // every day; 150 hours over 20 counted days puts it at 7.5.
                double averageLine = 0;
                strTitle = "   ";
                if (sumValue > 0 && cntValue > 0)
                {
                    averageLine = sumValue / cntValue;
                    strTitle = "              ";
                }
                strTitle += "Worktime per day in " + m_culture.DateTimeFormat.GetMonthName(month.Month) + " " + month.Year;

                for (int days = 0; days < System.DateTime.DaysInMonth(month.Year, month.Month); days++)
                {
                    serieLabel.Points[days].YValues[0] = averageLine;
                    serieLabel.Points[days].ToolTip = "average: "+averageLine.ToString("F1");
                }
            }
            else
            {
                strTitle = "              Worktime per month in " + month.Year;
            }


            // The second title line shows the average over counted days and the overtime figure;
            // if hours were logged but no day was counted, for example only overtime rows, the sum
            // is shown instead.
            if (sumValue > 0 && cntValue > 0)
            {
                double averageLine = sumValue / cntValue;
                titleH.Text = strTitle + "\n              (" + averageLine.ToString("F1") + "h on average,  total overtime " + overtimeH.ToString("F1") + "h)";
            }
            else
            if (sumValue > 0)
            {
                titleH.Text = strTitle + "\n    (" + sumValue.ToString("F1") + "h overtime,  total overtime " + overtimeH.ToString("F1") + "h)";
            }
            else
            {
                titleH.Text = strTitle;
            }
        }

        private void m_button_Click(object sender, EventArgs e)
        {
            // The text names the view the next click will switch to, and is set before the flag is
            // toggled.
            if (m_showByDay == true)
                m_button.Text = "Show cumulatively by days";
            else
                m_button.Text = "Show cumulatively by months";
            m_showByDay = !m_showByDay;         //toggle state

            prepareMonthlyGraph(m_month, m_WorkingDay, m_overtimeSatSun, m_showByDay);
        }
    }
}
