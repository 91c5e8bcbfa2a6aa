/*
 * Dialog that collects a task list; Escape or the OK button closes it, after which the caller
 * reads the text box.
 */
using System;
using System.Windows.Forms;

namespace WorkCounter
{
	public partial class TaskInputForm : Form
	{
		public TaskInputForm()
		{
			InitializeComponent();
			KeyUp += keyPressed;
			textBox_tasks.KeyUp += keyPressed;
		}
		
		private void keyPressed(object sender, KeyEventArgs a)
		{
			if (a.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void btn_OK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
