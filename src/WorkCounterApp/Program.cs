using System;
using System.Windows.Forms;

namespace WorkCounterApp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            LogStats logStats = new LogStats(Application.ExecutablePath);
            // 480 minutes is the eight-hour working day that columns split at.
            logStats.prepareMonthlyGraph(logStats.m_month, 480, false, true);
            logStats.ShowDialog();
        }
    }
}
