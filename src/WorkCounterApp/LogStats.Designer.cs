namespace WorkCounterApp
{
    partial class LogStats
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel1 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.LegendCellColumn legendCellColumn1 = new System.Windows.Forms.DataVisualization.Charting.LegendCellColumn();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem2 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem3 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem4 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem5 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogStats));
            this.m_histogram = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_mouseRightlabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_mouseLefttlabel = new System.Windows.Forms.Label();
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_button = new System.Windows.Forms.Button();
            this.m_labelMonths = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_histogram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_histogram
            // 
            this.m_histogram.BackColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            customLabel1.Text = "Mon";
            chartArea1.AxisX2.CustomLabels.Add(customLabel1);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.Name = "ChartArea1";
            this.m_histogram.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.BorderColor = System.Drawing.Color.Transparent;
            legendCellColumn1.Name = "Column1";
            legend1.CellColumns.Add(legendCellColumn1);
            legendItem1.Color = System.Drawing.Color.Blue;
            legendItem1.Name = "weekday";
            legendItem2.BackHatchStyle = System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.Percent50;
            legendItem2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            legendItem2.Name = "active";
            legendItem3.Color = System.Drawing.Color.Green;
            legendItem3.Name = "overtime";
            legendItem4.Color = System.Drawing.Color.Red;
            legendItem4.Name = "Sunday";
            legendItem5.Color = System.Drawing.Color.Yellow;
            legendItem5.Name = "Saturday";
            legend1.CustomItems.Add(legendItem1);
            legend1.CustomItems.Add(legendItem2);
            legend1.CustomItems.Add(legendItem3);
            legend1.CustomItems.Add(legendItem4);
            legend1.CustomItems.Add(legendItem5);
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            this.m_histogram.Legends.Add(legend1);
            this.m_histogram.Location = new System.Drawing.Point(-1, 12);
            this.m_histogram.Name = "m_histogram";
            this.m_histogram.Size = new System.Drawing.Size(600, 376);
            this.m_histogram.TabIndex = 0;
            this.m_histogram.Text = "histogramChart";
            title1.Alignment = System.Drawing.ContentAlignment.TopCenter;
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "Worked ...";
            this.m_histogram.Titles.Add(title1);
            this.m_histogram.Click += new System.EventHandler(this.m_histogram_Click);
            this.m_histogram.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_histogram_MouseClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WorkCounterApp.Properties.Resources.MouseRight;
            this.pictureBox1.Location = new System.Drawing.Point(527, 377);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // m_mouseRightlabel
            // 
            this.m_mouseRightlabel.AutoSize = true;
            this.m_mouseRightlabel.Location = new System.Drawing.Point(551, 383);
            this.m_mouseRightlabel.Name = "m_mouseRightlabel";
            this.m_mouseRightlabel.Size = new System.Drawing.Size(65, 13);
            this.m_mouseRightlabel.TabIndex = 2;
            this.m_mouseRightlabel.Text = "- next month";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::WorkCounterApp.Properties.Resources.MouseLeft;
            this.pictureBox2.Location = new System.Drawing.Point(8, 379);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 19);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // m_mouseLefttlabel
            // 
            this.m_mouseLefttlabel.AutoSize = true;
            this.m_mouseLefttlabel.Location = new System.Drawing.Point(31, 383);
            this.m_mouseLefttlabel.Name = "m_mouseLefttlabel";
            this.m_mouseLefttlabel.Size = new System.Drawing.Size(85, 13);
            this.m_mouseLefttlabel.TabIndex = 4;
            this.m_mouseLefttlabel.Text = "- previous month";
            // 
            // m_updateTimer
            // 
            this.m_updateTimer.Interval = 900000;
            this.m_updateTimer.Tick += new System.EventHandler(this.updateTimeElapsed);
            // 
            // m_button
            // 
            this.m_button.Location = new System.Drawing.Point(496, 23);
            this.m_button.Name = "m_button";
            this.m_button.Size = new System.Drawing.Size(109, 39);
            this.m_button.TabIndex = 5;
            this.m_button.Text = "Show cumulatively by months";
            this.m_button.UseVisualStyleBackColor = true;
            this.m_button.Click += new System.EventHandler(this.m_button_Click);
            // 
            // m_labelMonths
            // 
            this.m_labelMonths.AutoSize = true;
            this.m_labelMonths.Location = new System.Drawing.Point(103, 297);
            this.m_labelMonths.Name = "m_labelMonths";
            this.m_labelMonths.Size = new System.Drawing.Size(455, 13);
            this.m_labelMonths.TabIndex = 6;
            this.m_labelMonths.Text = "Jan       Feb       Mar       Apr       May       Jun        Jul       Aug     " +
    "  Sep       Oct       Nov       Dec";
            // 
            // LogStats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 413);
            this.Controls.Add(this.m_labelMonths);
            this.Controls.Add(this.m_button);
            this.Controls.Add(this.m_mouseLefttlabel);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.m_mouseRightlabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_histogram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogStats";
            this.Text = "Detailed stats based on logs";
            this.Deactivate += new System.EventHandler(this.LogStats_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogStats_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.m_histogram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.DataVisualization.Charting.Chart m_histogram;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_mouseRightlabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label m_mouseLefttlabel;
        private System.Windows.Forms.Timer m_updateTimer;
        private System.Windows.Forms.Button m_button;
        private System.Windows.Forms.Label m_labelMonths;
    }
}
