using System;

namespace WorkCounter
{
	partial class TaskInputForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Label lbl_tasksDescrForm;
		private System.Windows.Forms.Button btn_OK;
		/// <summary>
		/// This is public so the main form can read the entered tasks after the dialog closes.
		/// </summary>
		public System.Windows.Forms.TextBox textBox_tasks;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_tasks = new System.Windows.Forms.TextBox();
			this.lbl_tasksDescrForm = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox_tasks
			// 
			this.textBox_tasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_tasks.Location = new System.Drawing.Point(13, 31);
			this.textBox_tasks.Multiline = true;
			this.textBox_tasks.Name = "textBox_tasks";
			this.textBox_tasks.Size = new System.Drawing.Size(310, 128);
			this.textBox_tasks.TabIndex = 0;
			// 
			// lbl_tasksDescrForm
			// 
			this.lbl_tasksDescrForm.AutoSize = true;
			this.lbl_tasksDescrForm.Location = new System.Drawing.Point(12, 9);
			this.lbl_tasksDescrForm.Name = "lbl_tasksDescrForm";
			this.lbl_tasksDescrForm.Size = new System.Drawing.Size(313, 13);
			this.lbl_tasksDescrForm.TabIndex = 1;
			this.lbl_tasksDescrForm.Text = "Enter the list of tasks done during the session (one task per line) :";
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_OK.Location = new System.Drawing.Point(247, 167);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 2;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// TaskInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 200);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.lbl_tasksDescrForm);
			this.Controls.Add(this.textBox_tasks);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskInputForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tasks Descriptions";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
