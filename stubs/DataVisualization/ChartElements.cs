// Stand-in for the chart control of System.Windows.Forms.DataVisualization, whose Mono copy is a
// shell. These are the parts of a chart that the stats window sets; Chart.cs paints them.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, StackedColumn }

    public enum ChartDashStyle { Dash, Dot }

    public enum ChartHatchStyle { Percent50, Percent60 }

    public enum Docking { Bottom }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        /// <summary>Top of the scale; nothing is drawn on the axis until it is set.</summary>
        public double Maximum { get; set; }
        /// <summary>Step between the scale's labels.</summary>
        public double Interval { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public List<CustomLabel> CustomLabels { get; } = new List<CustomLabel>();
    }

    /// <summary>
    /// Grids, dash and hatch styles, custom labels, and the legend's alignment, docking and colours
    /// are stored but never painted by this stub, unlike the library.
    /// </summary>
    public class Grid
    {
        public bool Enabled { get; set; }
        public double Interval { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class LabelStyle
    {
        /// <summary>Colour of the axis labels; Empty hides them.</summary>
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class CustomLabel
    {
        public string Text { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public ContentAlignment Alignment { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
        public StringAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Docking Docking { get; set; }
        public List<LegendCellColumn> CellColumns { get; } = new List<LegendCellColumn>();
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
    }

    public class LegendCellColumn
    {
        public string Name { get; set; }
    }

    public class LegendItem
    {
        public string Name { get; set; }
        public Color Color { get; set; }
        public ChartHatchStyle BackHatchStyle { get; set; }
    }

    public class LegendItemsCollection : List<LegendItem>
    {
        public void Add(Color color, string name)
        {
            Add(new LegendItem { Color = color, Name = name });
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; }
        public Font Font { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        private readonly Control m_chart;

        internal SeriesCollection(Control chart)
        {
            m_chart = chart;
        }

        /// <summary>Adds an empty series; the chart repaints once the caller has filled it.</summary>
        public Series Add(string name)
        {
            Series series = new Series { Name = name };
            Add(series);
            m_chart.Invalidate();
            return series;
        }
    }

    public class DataPoint
    {
        public double[] YValues { get; } = new double[1];
        /// <summary>Colour of this point; Empty takes the series' colour.</summary>
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public string Label { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public string ToolTip { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public void AddY(double y)
        {
            DataPoint point = new DataPoint();
            point.YValues[0] = y;
            Add(point);
        }
    }
}
