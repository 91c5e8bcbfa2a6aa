// Stand-in for the chart control of System.Windows.Forms.DataVisualization, whose Mono copy is a
// shell. It keeps what the stats window sets and paints it plainly: the first title, the chart
// area, the stacked columns and lines with their labels, the Y scale and the legend's items.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private readonly ToolTip m_toolTip = new ToolTip();
        //columns as last painted, with their points, to find the tooltip under the mouse
        private readonly List<KeyValuePair<RectangleF, DataPoint>> m_columns = new List<KeyValuePair<RectangleF, DataPoint>>();
        private DataPoint m_pointUnderMouse;

        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public List<Title> Titles { get; } = new List<Title>();
        public SeriesCollection Series { get; }

        public Chart()
        {
            Series = new SeriesCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            //margins leave room for the axes' labels and titles, and put the stats window's
            //month names under the twelve columns
            RectangleF plot = RectangleF.FromLTRB(95, 10, Width - 48, Height - 93);
            m_columns.Clear();

            if (Titles.Count > 0 && Titles[0].Text != null)
            {
                Font titleFont = Titles[0].Font ?? Font;
                SizeF size = g.MeasureString(Titles[0].Text, titleFont);
                g.DrawString(Titles[0].Text, titleFont, Brushes.Black, (Width - size.Width) / 2, 5);
                plot = RectangleF.FromLTRB(plot.Left, plot.Top + size.Height, plot.Right, plot.Bottom);
            }
            // Only the first legend's custom items are painted here, while the library also lists
            // the series.
            if (Legends.Count > 0)
                paintLegend(g, Legends[0]);
            if (ChartAreas.Count == 0 || plot.Width <= 0 || plot.Height <= 0)
                return;

            ChartArea area = ChartAreas[0];
            using (Brush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, plot);
            Font xTitleFont = area.AxisX.TitleFont ?? Font, yTitleFont = area.AxisY.TitleFont ?? Font;
            if (area.AxisX.Title != null)
                g.DrawString(area.AxisX.Title, xTitleFont, Brushes.Black, plot.Left + plot.Width / 2 - g.MeasureString(area.AxisX.Title, xTitleFont).Width / 2, plot.Bottom + 22);
            if (area.AxisY.Title != null)
            {
                g.TranslateTransform(plot.Left - 55, plot.Top + plot.Height / 2 + g.MeasureString(area.AxisY.Title, yTitleFont).Width / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, yTitleFont, Brushes.Black, 0, 0);
                g.ResetTransform();
            }

            int count = Series.Count == 0 ? 0 : Series.Max(s => s.Points.Count);
            // An unset Maximum of 0 draws no scale and no points in this stub, while the library's
            // chart scales itself when Maximum is left unset.
            double maximum = area.AxisY.Maximum;
            if (maximum <= 0)
                return;
            Func<double, float> toY = value => plot.Bottom - (float)(value / maximum * plot.Height);

            double step = area.AxisY.Interval > 0 ? area.AxisY.Interval : maximum / 4;
            for (double value = 0; value <= maximum; value += step)
            {
                float y = toY(value);
                g.DrawLine(Pens.Gray, plot.Left, y, plot.Right, y);
                SizeF size = g.MeasureString(value.ToString(), Font);
                g.DrawString(value.ToString(), Font, Brushes.Black, plot.Left - size.Width - 2, y - size.Height / 2);
            }
            if (count == 0)
                return;

            float slot = plot.Width / count;
            double[] stacked = new double[count];
            g.SetClip(plot);
            foreach (Series series in Series)
            {
                PointF? previous = null;
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    double value = point.YValues[0];
                    bool column = series.ChartType == SeriesChartType.StackedColumn;
                    if (!isDrawn(value) || (column && value <= 0))
                    {
                        previous = null;
                        continue;
                    }
                    PointF top = new PointF(plot.Left + slot * (i + 0.5f), toY(column ? stacked[i] + value : value));
                    if (column)
                    {
                        RectangleF bar = RectangleF.FromLTRB(top.X - slot * 0.3f, top.Y, top.X + slot * 0.3f, toY(stacked[i]));
                        using (Brush brush = new SolidBrush(point.Color.IsEmpty ? series.Color : point.Color))
                            g.FillRectangle(brush, bar);
                        if (!point.BorderColor.IsEmpty)
                            using (Pen border = new Pen(point.BorderColor))
                                g.DrawRectangle(border, bar.X, bar.Y, bar.Width, bar.Height);
                        // Only stacked columns are kept for tooltips in this stub, while the
                        // library shows any point's ToolTip.
                        m_columns.Add(new KeyValuePair<RectangleF, DataPoint>(bar, point));
                        stacked[i] += value;
                    }
                    else
                    {
                        if (previous != null)
                            using (Pen line = new Pen(series.Color, series.BorderWidth))
                                g.DrawLine(line, previous.Value, top);
                        previous = top;
                    }
                    if (!string.IsNullOrEmpty(point.Label))
                    {
                        Font labelFont = series.Font ?? Font;
                        SizeF size = g.MeasureString(point.Label, labelFont);
                        using (Brush brush = new SolidBrush(point.LabelForeColor))
                            g.DrawString(point.Label, labelFont, brush, top.X - size.Width / 2, top.Y - size.Height);
                    }
                }
            }
            g.ResetClip();

            if (!area.AxisX.LabelStyle.ForeColor.IsEmpty)
                using (Brush brush = new SolidBrush(area.AxisX.LabelStyle.ForeColor))
                    for (int i = 0; i < count; i++)
                    {
                        string label = (i + 1).ToString();
                        g.DrawString(label, Font, brush, plot.Left + slot * (i + 0.5f) - g.MeasureString(label, Font).Width / 2, plot.Bottom + 2);
                    }
        }

        private static bool isDrawn(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        //the custom items in a row along the bottom, each a colour box and its text
        private void paintLegend(Graphics g, Legend legend)
        {
            float width = legend.CustomItems.Sum(item => 24 + g.MeasureString(item.Name, Font).Width);
            float x = (Width - width) / 2, y = Height - 20;
            foreach (LegendItem item in legend.CustomItems)
            {
                using (Brush brush = new SolidBrush(item.Color))
                    g.FillRectangle(brush, x, y + 2, 10, 10);
                g.DrawRectangle(Pens.Black, x, y + 2, 10, 10);
                g.DrawString(item.Name, Font, Brushes.Black, x + 14, y);
                x += 24 + g.MeasureString(item.Name, Font).Width;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DataPoint point = m_columns.Where(column => column.Key.Contains(e.Location)).Select(column => column.Value).FirstOrDefault();
            if (point != m_pointUnderMouse)
            {
                m_pointUnderMouse = point;
                m_toolTip.Hide(this);
                m_toolTip.SetToolTip(this, point == null ? null : point.ToolTip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
