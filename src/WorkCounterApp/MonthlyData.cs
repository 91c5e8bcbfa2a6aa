using System.Collections.Generic;

namespace WorkCounterFileContent
{
    /// <summary>
    /// Totals of one month of the log, as LogStats sums them.
    /// </summary>
    public struct MonthlyData
    {
        public double sumValue;     //worked hours of the counted days
        public double maxValue;     //longest day in hours
        public double overtimeH;    //overtime balance in hours
        public int cntValue;        //days counted as working days
        public Dictionary<string, int> activeApp;      //counter per application
    }
}
