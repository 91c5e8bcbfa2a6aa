using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WorkCounterApp;
using Xunit;

namespace WorkCounter.Tests
{
    /// <summary>
    /// Each test writes a log of March 2025 (the 1st a Saturday) and charts it through LogStats.
    /// </summary>
    public class LogStatsTests : IDisposable
    {
        static readonly DateTime March = new DateTime(2025, 3, 1);
        /// <summary>
        /// Each test gets its own folder, so that log files never meet.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly List<string> m_rows = new List<string>();
        LogStats m_stats;

        public LogStatsTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            if (m_stats != null)
                m_stats.Dispose();
            Directory.Delete(m_dir, true);
            // Tests that pass Application.ExecutablePath write their log, and LogStats its failure
            // rows, to this file beside the test runner.
            File.Delete(Path.ChangeExtension(Application.ExecutablePath, ".txt"));
        }

        string LogPath
        {
            get { return Path.Combine(m_dir, "stats.txt"); }
        }

        /// <summary>
        /// Example: Row(3, "17:30:00", label, "08:00:00", "09:30:00", "01:30:00") gives "2025-03-03
        /// 17:30:00.00 label 2025-03-03 08:00:00.00, lastTimeStamp=2025-03-03 17:30:00.00
        /// overtime=01:30:00 worked=09:30:00".
        /// </summary>
        static string Row(int day, string time, string label, string start, string worked, string overtime)
        {
            string date = "2025-03-" + day.ToString("00") + " ";
            return date + time + ".00 " + label + " " + date + start + ".00, lastTimeStamp=" + date + time + ".00 overtime=" + overtime + " worked=" + worked;
        }

        /// <summary>A day's rows: its start, then its end with the hours worked.</summary>
        void Day(int day, string start, string end, string worked, string label = "KeyInfo(STRING):", string activeApps = null)
        {
            m_rows.Add(Row(day, start, "KeyInfo(STRING):", start, "00:00:00", "01:30:00"));
            m_rows.Add(Row(day, end, label, start, worked, "01:30:00") + (activeApps == null ? "" : " ActiveApps=" + activeApps));
        }

        void Chart(string exePath = null, bool overtimeSatSun = false, bool compact = false)
        {
            // LogStats reads the log with the executable's extension changed to .txt, so the
            // default stats.exe reads LogPath.
            File.WriteAllLines(exePath == null ? LogPath : Path.ChangeExtension(exePath, ".txt"), m_rows);
            m_stats = new LogStats(exePath ?? Path.Combine(m_dir, "stats.exe"));
            m_stats.m_month = March;
            m_stats.prepareMonthlyGraph(m_stats.m_month, 480, overtimeSatSun, true, compact);
        }

        //the series in the order LogStats adds them
        Series Active { get { return m_stats.m_histogram.Series[0]; } }
        Series Regular { get { return m_stats.m_histogram.Series[1]; } }
        Series Overtime { get { return m_stats.m_histogram.Series[2]; } }
        Series Average { get { return m_stats.m_histogram.Series[3]; } }

        /// <summary>
        /// Rounding to three places lets averages such as 18.5h / 3 = 6.167 be compared exactly.
        /// </summary>
        static double Y(Series series, int index)
        {
            return Math.Round(series.Points[index].YValues[0], 3);
        }

        string Title
        {
            get { return m_stats.m_histogram.Titles[0].Text; }
        }

        /// <summary>
        /// Titles spell the month in the current UI culture, so the expected text does too.
        /// </summary>
        static string MonthName(int month)
        {
            return CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(month);
        }

        void Click(Control control, MouseButtons button)
        {
            // There is no real mouse, so the click handler is invoked directly.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(button, 1, 10, 10, 0) });
        }

        void StandardMonth()
        {
            Day(1, "10:00:00", "13:00:00", "03:00:00");
            Day(3, "08:00:00", "17:30:00", "09:30:00");
            // The file's last day is closed by the rows LogStats appends, stamped now.
            Day(5, "09:00:00", "15:00:00", "06:00:00", activeApps: "devenv:120;mail:30");
        }

        [Fact]
        public void OpeningShowsTheMonthsDaysSplitAtTheWorkingDay()
        {
            StandardMonth();
            Chart();

            // 6.2h is 18.5h over three worked days, and 1.5h is the 9.5h day less its 8h.
            Assert.Equal("              Worktime per day in " + MonthName(3) + " 2025\n              (6.2h on average,  total overtime 1.5h)", Title);
            Assert.Equal(31, Regular.Points.Count);
            Assert.Equal(3, Y(Regular, 0));
            Assert.Equal(System.Drawing.Color.Yellow, Regular.Points[0].Color);
            Assert.Equal(System.Drawing.Color.OrangeRed, Regular.Points[1].Color);
            Assert.Equal(8, Y(Regular, 2));
            Assert.Equal(1.5, Y(Overtime, 2));
            // The 6h day splits into 2.5h active (devenv's 120 plus mail's 30 minutes) and 3.5h
            // regular.
            Assert.Equal(3.5, Y(Regular, 4));
            Assert.Equal(2.5, Y(Active, 4));
            Assert.Equal(6.167, Y(Average, 30));
            Assert.Equal("Date: " + new DateTime(2025, 3, 3).ToShortDateString() + " - Worked: 9.5h \nStarted at " + new DateTime(2025, 3, 3, 8, 0, 0).ToShortTimeString()
                         + " \nFinished at " + new DateTime(2025, 3, 3, 17, 30, 0).ToShortTimeString() + "\n\n", Regular.Points[2].ToolTip);
            Assert.EndsWith("\n\ndevenv: 2.0h\nmail: 0.5h\n", Overtime.Points[4].ToolTip);
        }

        [Fact]
        public void ChartClicksMoveByAMonth()
        {
            StandardMonth();
            Chart();

            Click(m_stats.m_histogram, MouseButtons.Left);
            Assert.Equal(new DateTime(2025, 2, 1), m_stats.m_month);
            Assert.Contains(" per day in " + MonthName(2) + " 2025", Title);
            Assert.Equal(28, Regular.Points.Count);

            Click(m_stats.m_histogram, MouseButtons.Right);
            Click(m_stats.m_histogram, MouseButtons.Right);
            Assert.Contains(" per day in " + MonthName(4) + " 2025", Title);
        }

        [Fact]
        public void ButtonSwitchesToMonthsWhereClicksMoveByAYear()
        {
            StandardMonth();
            Chart();
            m_stats.Show();
            Button button = (Button)m_stats.Controls.Find("m_button", false).Single();

            button.PerformClick();
            Assert.Equal("              Worktime per month in 2025\n              (6.2h on average,  total overtime 1.5h)", Title);
            Assert.Equal("Show cumulatively by days", button.Text);
            Assert.Equal(12, Regular.Points.Count);
            Assert.Equal(5.333, Y(Regular, 2));
            // 0.833 is March's 2.5 active hours spread over its three worked days.
            Assert.Equal(0.833, Y(Active, 2));
            Assert.Equal("3", Average.Points[2].Label);
            Assert.Equal(0, Y(Regular, 1));

            Click(m_stats.m_histogram, MouseButtons.Left);
            Assert.Equal(new DateTime(2024, 3, 1), m_stats.m_month);
            Assert.Equal("              Worktime per month in 2024", Title);

            button.PerformClick();
            Assert.Equal("   Worktime per day in " + MonthName(3) + " 2024", Title);
        }

        [Fact]
        public void RowsWithoutWorkedOrOvertimeLeaveTheDaysAsTheyAre()
        {
            Day(3, "08:00:00", "12:00:00", "04:00:00");
            // The 4th's first row lacks worked and the 5th's lacks overtime, yet each day keeps
            // the hours of its closing row.
            m_rows.Add(Row(4, "08:00:00", "KeyInfo(STRING):", "08:00:00", "00:00:00", "01:30:00").Replace(" worked=00:00:00", ""));
            Day(4, "08:00:00", "14:00:00", "06:00:00");
            m_rows.Add(Row(5, "08:00:00", "KeyInfo(STRING):", "08:00:00", "00:00:00", "01:30:00").Replace(" overtime=01:30:00", ""));
            Day(5, "08:00:00", "13:00:00", "05:00:00");
            Chart();

            Assert.Equal(new double[] { 4, 6, 5 }, new[] { Y(Regular, 2), Y(Regular, 3), Y(Regular, 4) });
        }

        [Fact]
        public void ClosingHidesAndStopsTheRefreshThatRereadsTheLog()
        {
            Day(3, "08:00:00", "12:00:00", "04:00:00");
            Chart();
            m_stats.Show();
            Timer refresh = (Timer)typeof(LogStats).GetField("m_updateTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_stats);
            Assert.True(refresh.Enabled);

            m_stats.Close();
            // Closing only hides the window, so update can still be called afterwards and has to
            // reread the rewritten log.
            Assert.False(m_stats.IsDisposed);
            Assert.False(m_stats.Visible);
            Assert.False(refresh.Enabled);

            Day(4, "08:00:00", "14:00:00", "06:00:00");
            File.WriteAllLines(LogPath, m_rows);
            m_stats.update();
            Assert.Equal(4, Y(Regular, 2));
            Assert.Equal(6, Y(Regular, 3));
        }

        [Fact]
        public void CompactingKeepsTheFirstRowAndEachDaysLast()
        {
            StandardMonth();
            Chart(compact: true);

            string[] rows = File.ReadAllLines(LogPath);
            // The rows kept are the first one and the closing rows of the 1st, 3rd and 5th, with a
            // fifth row appended, stamped today.
            Assert.Equal(new[] { m_rows[0], m_rows[1], m_rows[3], m_rows[5] }, rows.Take(4));
            Assert.Contains(DateTime.Now.ToString("yyyy-MM-dd"), rows[4]);
            Assert.Equal(5, rows.Length);
        }

        [Fact]
        public void UnreadableRowIsLoggedAndTheWindowStays()
        {
            Day(3, "08:00:00", "12:00:00", "04:00:00");
            // This row's truncated date makes parsing throw, and that failure goes to the log
            // beside Application.ExecutablePath, so Chart is given that path.
            m_rows.Add("broken, lastTimeStamp=2025");
            string exePath = Application.ExecutablePath;
            Chart(exePath);
            Assert.Contains(File.ReadAllLines(Path.ChangeExtension(exePath, ".txt")), row => row.Contains(" LogFileRead(failed):System.ArgumentOutOfRangeException"));
            Assert.False(m_stats.IsDisposed);
            Assert.Equal("Worked ...", Title);
        }

        [Fact]
        public void TodaysRowsShowTodaysColumnWithItsHours()
        {
            Day(3, "08:00:00", "13:00:00", "05:00:00");
            // Today's last row without worked, and its row before without overtime
            m_rows[1] = m_rows[1].Replace(" overtime=01:30:00", "");
            m_rows.Add(Row(3, "13:30:00", "KeyInfo(STRING):", "13:30:00", "", "").Replace(" overtime= worked=", ""));
            for (int i = 0; i < m_rows.Count; i++)
                m_rows[i] = m_rows[i].Replace("2025-03-03", DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            Chart(Application.ExecutablePath);
            m_stats.m_month = DateTime.Now;
            m_stats.update();

            Assert.Equal(5, Y(Regular, DateTime.Now.Day - 1));
            Assert.EndsWith("\n              (5.0h on average,  total overtime 0.0h)", Title);
        }

        [Fact]
        public void OvertimeMarkedDayIsAllOvertimeAndNotCountedAsAWorkingDay()
        {
            Day(3, "08:00:00", "17:30:00", "09:30:00");
            Day(4, "08:00:00", "10:00:00", "02:00:00", "KeyInfo(Overtime):");
            Chart();

            Assert.Equal(0, Y(Regular, 3));
            Assert.Equal(2, Y(Overtime, 3));
            // The Overtime-labelled 4th is not a working day, so 9.5h + 2h over one day gives
            // 11.5h.
            Assert.Contains("(11.5h on average,", Title);
        }

        [Fact]
        public void OvertimeSatSunMakesWeekendOvertimeRegularAndUncounted()
        {
            Day(1, "10:00:00", "13:00:00", "03:00:00", "KeyInfo(Overtime):");
            Day(2, "10:00:00", "11:00:00", "01:00:00");
            Day(3, "08:00:00", "16:00:00", "08:00:00");
            Chart(overtimeSatSun: true);

            Assert.Equal(3, Y(Regular, 0));
            Assert.Equal(0, Y(Overtime, 0));
            Assert.Equal(1, Y(Regular, 1));
            // With weekend overtime made regular, the weekend is not counted: 3h + 1h + 8h over
            // one working day gives 12.0h.
            Assert.Contains("(12.0h on average,", Title);
        }
    }
}
