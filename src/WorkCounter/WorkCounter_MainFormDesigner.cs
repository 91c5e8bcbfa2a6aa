/*
 * Lays out the main window and its tray icon. A session group box holds the start, end and
 * duration labels, the task-dialog checkbox and the START/STOP button. The tray icon carries a
 * context menu with START and Quitter entries.
 */
using System;

namespace WorkCounter
{
	partial class WorkCounter_MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Label lbl_title;
		private System.Windows.Forms.Label lbl_version;
		private System.Windows.Forms.GroupBox groupBox_currentSession;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lbl_fin;
		private System.Windows.Forms.Label lbl_debut;
		private System.Windows.Forms.Label lbl_dureesession;
		private System.Windows.Forms.Label lbl_startTime;
		private System.Windows.Forms.Label lbl_endTime;
		/// <summary>
		/// timerTick rewrites this label every second during a session.
		/// </summary>
		private System.Windows.Forms.Label lbl_duration;
		/// <summary>
		/// Created with the components container and visible from startup. switchTimerOnOff and
		/// timerTick replace its icon and tooltip text.
		/// </summary>
		private System.Windows.Forms.NotifyIcon notifyIcon;
		/// <summary>
		/// switchTimerOnOff relabels Items[0], which AddRange makes sTARTToolStripMenuItem, so the
		/// item order matters.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip trayContextMenu;
		private System.Windows.Forms.ToolStripMenuItem sTARTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem;
		/// <summary>
		/// Checked by default, so the task dialog appears at each stop unless the user clears it.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_showTaskInputForm;
		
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
				// Mono's NotifyIcon does not join the components container; left to its finalizer,
				// it removes the tray icon after the display is closed and the program never ends.
				notifyIcon.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkCounter_MainForm));
			this.lbl_title = new System.Windows.Forms.Label();
			this.lbl_version = new System.Windows.Forms.Label();
			this.groupBox_currentSession = new System.Windows.Forms.GroupBox();
			this.checkBox_showTaskInputForm = new System.Windows.Forms.CheckBox();
			this.lbl_duration = new System.Windows.Forms.Label();
			this.lbl_endTime = new System.Windows.Forms.Label();
			this.lbl_startTime = new System.Windows.Forms.Label();
			this.lbl_dureesession = new System.Windows.Forms.Label();
			this.lbl_fin = new System.Windows.Forms.Label();
			this.lbl_debut = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.sTARTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox_currentSession.SuspendLayout();
			this.trayContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_title
			// 
			this.lbl_title.AutoSize = true;
			this.lbl_title.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl_title.Location = new System.Drawing.Point(4, 7);
			this.lbl_title.Name = "lbl_title";
			this.lbl_title.Size = new System.Drawing.Size(142, 22);
			this.lbl_title.TabIndex = 0;
			this.lbl_title.Text = "Work Counter";
			// 
			// lbl_version
			// 
			this.lbl_version.AutoSize = true;
			this.lbl_version.Font = new System.Drawing.Font("Verdana", 8F);
			this.lbl_version.Location = new System.Drawing.Point(229, 12);
			this.lbl_version.Name = "lbl_version";
			this.lbl_version.Size = new System.Drawing.Size(71, 13);
			this.lbl_version.TabIndex = 1;
			this.lbl_version.Text = "version 1.0";
			// 
			// groupBox_currentSession
			// 
			this.groupBox_currentSession.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_currentSession.Controls.Add(this.checkBox_showTaskInputForm);
			this.groupBox_currentSession.Controls.Add(this.lbl_duration);
			this.groupBox_currentSession.Controls.Add(this.lbl_endTime);
			this.groupBox_currentSession.Controls.Add(this.lbl_startTime);
			this.groupBox_currentSession.Controls.Add(this.lbl_dureesession);
			this.groupBox_currentSession.Controls.Add(this.lbl_fin);
			this.groupBox_currentSession.Controls.Add(this.lbl_debut);
			this.groupBox_currentSession.Controls.Add(this.button1);
			this.groupBox_currentSession.Location = new System.Drawing.Point(11, 32);
			this.groupBox_currentSession.Name = "groupBox_currentSession";
			this.groupBox_currentSession.Size = new System.Drawing.Size(289, 128);
			this.groupBox_currentSession.TabIndex = 3;
			this.groupBox_currentSession.TabStop = false;
			this.groupBox_currentSession.Text = "Current Session";
			// 
			// checkBox_showTaskInputForm
			// 
			this.checkBox_showTaskInputForm.AutoSize = true;
			this.checkBox_showTaskInputForm.Checked = true;
			this.checkBox_showTaskInputForm.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_showTaskInputForm.Font = new System.Drawing.Font("Verdana", 8F);
			this.checkBox_showTaskInputForm.Location = new System.Drawing.Point(9, 62);
			this.checkBox_showTaskInputForm.Name = "checkBox_showTaskInputForm";
			this.checkBox_showTaskInputForm.Size = new System.Drawing.Size(196, 17);
			this.checkBox_showTaskInputForm.TabIndex = 8;
			this.checkBox_showTaskInputForm.Text = "Input tasks list at session end";
			this.checkBox_showTaskInputForm.UseVisualStyleBackColor = true;
			// 
			// lbl_duration
			// 
			this.lbl_duration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_duration.AutoSize = true;
			this.lbl_duration.Font = new System.Drawing.Font("Verdana", 16F);
			this.lbl_duration.Location = new System.Drawing.Point(167, 33);
			this.lbl_duration.Name = "lbl_duration";
			this.lbl_duration.Size = new System.Drawing.Size(116, 26);
			this.lbl_duration.TabIndex = 7;
			this.lbl_duration.Text = "00:00:00";
			// 
			// lbl_endTime
			// 
			this.lbl_endTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_endTime.AutoSize = true;
			this.lbl_endTime.Font = new System.Drawing.Font("Verdana", 8F);
			this.lbl_endTime.Location = new System.Drawing.Point(50, 43);
			this.lbl_endTime.Name = "lbl_endTime";
			this.lbl_endTime.Size = new System.Drawing.Size(40, 13);
			this.lbl_endTime.TabIndex = 6;
			this.lbl_endTime.Text = "00:00";
			// 
			// lbl_startTime
			// 
			this.lbl_startTime.AutoSize = true;
			this.lbl_startTime.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lbl_startTime.Location = new System.Drawing.Point(50, 20);
			this.lbl_startTime.Name = "lbl_startTime";
			this.lbl_startTime.Size = new System.Drawing.Size(40, 13);
			this.lbl_startTime.TabIndex = 5;
			this.lbl_startTime.Text = "00:00";
			// 
			// lbl_dureesession
			// 
			this.lbl_dureesession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_dureesession.AutoSize = true;
			this.lbl_dureesession.Font = new System.Drawing.Font("Verdana", 10F);
			this.lbl_dureesession.Location = new System.Drawing.Point(145, 18);
			this.lbl_dureesession.Name = "lbl_dureesession";
			this.lbl_dureesession.Size = new System.Drawing.Size(138, 17);
			this.lbl_dureesession.TabIndex = 4;
			this.lbl_dureesession.Text = "Session duration :";
			// 
			// lbl_fin
			// 
			this.lbl_fin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_fin.AutoSize = true;
			this.lbl_fin.Font = new System.Drawing.Font("Verdana", 8F);
			this.lbl_fin.Location = new System.Drawing.Point(6, 43);
			this.lbl_fin.Name = "lbl_fin";
			this.lbl_fin.Size = new System.Drawing.Size(33, 13);
			this.lbl_fin.TabIndex = 3;
			this.lbl_fin.Text = "End:";
			// 
			// lbl_debut
			// 
			this.lbl_debut.AutoSize = true;
			this.lbl_debut.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.lbl_debut.Location = new System.Drawing.Point(6, 20);
			this.lbl_debut.Name = "lbl_debut";
			this.lbl_debut.Size = new System.Drawing.Size(40, 13);
			this.lbl_debut.TabIndex = 2;
			this.lbl_debut.Text = "Start:";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.button1.Location = new System.Drawing.Point(6, 83);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(277, 39);
			this.button1.TabIndex = 1;
			this.button1.Text = "START";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.trayContextMenu;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "Work Counter - Session Inactive";
			this.notifyIcon.Visible = true;
			// 
			// trayContextMenu
			// 
			this.trayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sTARTToolStripMenuItem,
			this.quitterToolStripMenuItem});
			this.trayContextMenu.Name = "trayContextMenu";
			this.trayContextMenu.ShowImageMargin = false;
			this.trayContextMenu.ShowItemToolTips = false;
			this.trayContextMenu.Size = new System.Drawing.Size(95, 48);
			// 
			// sTARTToolStripMenuItem
			// 
			this.sTARTToolStripMenuItem.Name = "sTARTToolStripMenuItem";
			this.sTARTToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.sTARTToolStripMenuItem.Text = "START";
			this.sTARTToolStripMenuItem.Click += new System.EventHandler(this.sTARTToolStripMenuItem_Click);
			// 
			// quitterToolStripMenuItem
			// 
			this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
			this.quitterToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.quitterToolStripMenuItem.Text = "Quitter";
			this.quitterToolStripMenuItem.Click += new System.EventHandler(this.quitterToolStripMenuItem_Click);
			// 
			// WorkCounter_MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 172);
			this.Controls.Add(this.groupBox_currentSession);
			this.Controls.Add(this.lbl_version);
			this.Controls.Add(this.lbl_title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "WorkCounter_MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Work Counter";
			this.groupBox_currentSession.ResumeLayout(false);
			this.groupBox_currentSession.PerformLayout();
			this.trayContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
