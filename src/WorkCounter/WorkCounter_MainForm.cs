/*
 * Times work sessions with a one-second UI timer and writes each finished session into a monthly
 * text log. The START/STOP button and the first tray menu item both call switchTimerOnOff, which
 * flips sessionEnCours. Starting a session records startTime and enables the timer. Stopping
 * records endTime, optionally shows the task dialog and then calls logTime. timerTick recomputes
 * sessionDuration from startTime, and logTime writes the value from the last tick, not endTime
 * minus startTime. Minimizing hides the window, and a left click on the tray icon brings it back.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;

namespace WorkCounter
{
	public partial class WorkCounter_MainForm : Form
	{
		/// <summary>
		/// Ticks on the UI thread once per second while a session runs. Only switchTimerOnOff
		/// enables or disables it.
		/// </summary>
		Timer timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// True while a session is being timed. Only switchTimerOnOff changes it.
		/// </summary>
		bool sessionEnCours;
		DateTime startTime;
		DateTime endTime;
		TimeSpan sessionDuration;
		/// <summary>
		/// Raw text from the task dialog, or empty when the dialog is turned off.
		/// createSessionString splits it into lines.
		/// </summary>
		string taskList;
		
		/// <summary>
		/// logTime searches the log text for these exact strings, so changing them breaks parsing
		/// of files that are already written. The day marker does not occur inside the month
		/// marker, so the summing loop never counts the month header.
		/// </summary>
		string str_dureeTotale = " - Total Duration: ";
		string str_dureeTotaleMonth = " - Month Total Duration: ";
		
		public WorkCounter_MainForm()
		{
			InitializeComponent();
			sessionDuration = new TimeSpan(0,0,0);
			FormClosing += onCloseApplication;
			this.Resize += new EventHandler(resizeWindow);
			notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_Click);
			timer.Interval = 1000;
			timer.Tick += timerTick;
		}
		
		#region external methods
		private void resizeWindow (object sender, EventArgs a)
		{
			if (FormWindowState.Minimized == WindowState)
			{
				Hide();
			}
		}
		
		/// <summary>
		/// The duration is the whole seconds since startTime, so ticks that come late or not at all
		/// lose no time.
		/// </summary>
		private void timerTick(object sender, EventArgs a)
		{
			// The cast truncates, so 65.9 seconds becomes 00:01:05.
			sessionDuration = new TimeSpan(0, 0, (int)(DateTime.Now - startTime).TotalSeconds);
			lbl_duration.Text = sessionDuration.ToString();
			notifyIcon.Text = "Work Counter - Session In Progress\n" + sessionDuration.ToString();
		}

		private void notifyIcon_Click(object sender, System.Windows.Forms.MouseEventArgs a)
		{
			if (a.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// Show is needed because resizeWindow hid the form on minimize.
				Show();
				WindowState = System.Windows.Forms.FormWindowState.Normal;
			}
		}
		
		private void button1_Click(object sender, EventArgs e)
		{
			switchTimerOnOff();
		}
		
		private void sTARTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			switchTimerOnOff();
		}

		private void quitterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Runs on FormClosing, which Application.Exit from the tray menu also raises. A running
		/// session is therefore stopped and logged before the program ends.
		/// </summary>
		void onCloseApplication(object sender, EventArgs a)
		{
			if (sessionEnCours)
			{
				switchTimerOnOff();
			}
		}
		
		/// <summary>
		/// Rebuilds the whole file logs/&lt;month name&gt; &lt;year&gt;.txt, relative to the
		/// working directory. It adds today's heading or adds to today's total, appends the session
		/// block, and then recomputes the month total from every day total in the text.
		/// </summary>
		void logTime()
		{
			string l_logFileName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month) + " " + DateTime.Now.Year;
			string l_filePath = "logs/" + l_logFileName + ".txt";
			if(!Directory.Exists("logs"))
			{
				Directory.CreateDirectory("logs");
			}

			TextWriter l_textWriter;
			string txt;
			StreamReader l_sReader;
			int l_indexDuration;

			if (File.Exists(l_filePath))
			{
				l_sReader = new StreamReader(l_filePath);
				txt = l_sReader.ReadToEnd();
				l_sReader.Close();

				// The first occurrence of today's long date string marks today's heading, and the
				// day total follows it right after str_dureeTotale.
				l_indexDuration = txt.IndexOf(DateTime.Now.ToLongDateString());

				if (l_indexDuration == -1) // no log for today : add a day in the file
				{
					txt += Environment.NewLine + " "
						+ Environment.NewLine + "-------------------------------------------------------------------------" 
						+ Environment.NewLine + " "
						+ Environment.NewLine + "\t" + DateTime.Now.ToLongDateString() + str_dureeTotale + sessionDuration.ToString() 
						+ Environment.NewLine + "=========================================================================";
				}
				else // log already exists for today : add the seesion duration to the current one
				{
					// Reads exactly 8 characters, the hh:mm:ss form. For example, a total of
					// 01:30:00 plus a 00:45:10 session gives 02:15:10. This fixed width holds only
					// while a day total stays under 24 hours, since TimeSpan.ToString then adds a
					// day part.
					string l_shorterTxt = txt.Substring( l_indexDuration + DateTime.Now.ToLongDateString().Length + str_dureeTotale.Length, 8);
					TimeSpan l_newDur = TimeSpan.Parse( l_shorterTxt );
					l_newDur = l_newDur.Add( sessionDuration );
					
					txt = txt.Remove( l_indexDuration + DateTime.Now.ToLongDateString().Length + str_dureeTotale.Length, 8);
					txt = txt.Insert( l_indexDuration + DateTime.Now.ToLongDateString().Length + str_dureeTotale.Length, l_newDur.ToString() );
				}
			}
			else // no log of this month : create a new one
			{
				// The month total starts as the placeholder 00:00:00, and the recomputation below
				// replaces it.
				txt = "Work Counter - Sessions Logs - " + l_logFileName + str_dureeTotaleMonth + "00:00:00" 
					+ Environment.NewLine + "***********************************************************************************" + Environment.NewLine;  
				
				txt += Environment.NewLine + "\t" + DateTime.Now.ToLongDateString() + str_dureeTotale + sessionDuration.ToString() + Environment.NewLine
					+ "=========================================================================";
			}
			 
			// The session lines contain "Duration: " but not str_dureeTotale, so the sum below
			// does not count them.
			txt += Environment.NewLine + createSessionString();
			
			bool l_stopLookingForDuration = false;
			string l_txtToAnalyze = txt;
			TimeSpan l_totalDuration = new TimeSpan();
			// Each pass finds the next day marker, parses the 8 characters after it, and then cuts
			// the text just past the marker so the next search moves forward. For example, day
			// totals 02:15:10 and 03:00:00 give 05:15:10.
			while (l_stopLookingForDuration == false)
			{
				l_indexDuration = l_txtToAnalyze.IndexOf(str_dureeTotale);
				if (l_indexDuration == -1)
				{
					l_stopLookingForDuration = true;
				}
				else
				{
					string l_durationString = l_txtToAnalyze.Substring( l_indexDuration + str_dureeTotale.Length, 8);
					l_totalDuration = l_totalDuration.Add( TimeSpan.Parse(l_durationString) );
					l_txtToAnalyze = l_txtToAnalyze.Substring( l_indexDuration + str_dureeTotale.Length);
				}
			}
			
			l_indexDuration = txt.IndexOf(str_dureeTotaleMonth);
			int l_monthTotalStart = l_indexDuration + str_dureeTotaleMonth.Length;
			// The old month total ends at the next newline, so it is replaced whatever its length.
			// This matters because a month total over 24 hours is longer than 8 characters.
			int l_monthTotalEnd = txt.IndexOf(Environment.NewLine, l_monthTotalStart);
			int l_monthTotalLength = l_monthTotalEnd == -1 ? 8 : l_monthTotalEnd - l_monthTotalStart;
			txt = txt.Remove( l_monthTotalStart, l_monthTotalLength);
			txt = txt.Insert( l_monthTotalStart, l_totalDuration.ToString() );
			
			l_textWriter = new StreamWriter(l_filePath);
			l_textWriter.Write(txt);
			l_textWriter.Close();
			
		}
		
		string createSessionString()
		{
			string l_sessionStr = "Start: " + startTime.ToLongTimeString() 
				+ "\t\tEnd: " + endTime.ToLongTimeString() 
				+ "\t\tDuration: " + sessionDuration.ToString();
			
			if (taskList != "" && taskList != null)
			{
				// The split drops empty lines. Each remaining line becomes a bulleted task under
				// the session line.
				string[] lines = taskList.Split( new string[]{ "\n","\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in lines)
				{
					l_sessionStr += Environment.NewLine + "\t* " + s;
				}
			}
			l_sessionStr += Environment.NewLine + "-------------------------------------------------------------------------";
			
			return l_sessionStr;
		}
		
		void switchTimerOnOff()
		{
			// The flag is flipped first, so the branch below sets up the new state.
			sessionEnCours = !sessionEnCours;
			if (sessionEnCours)
			{
				button1.Text = "STOP";
				// Items[0] is the START/STOP entry in the tray menu, kept in step with button1.
				trayContextMenu.Items[0].Text = "STOP";
				
				startTime = DateTime.Now;
				lbl_startTime.Text = DateTime.Now.ToShortTimeString();
				lbl_endTime.Text = "00:00";
				sessionDuration = new TimeSpan(0,0,0);
				lbl_duration.Text = sessionDuration.ToString();
				timer.Enabled = true;
				notifyIcon.Icon = Properties.Resources.clock_actif;
			}
			else
			{
				button1.Text = "START";
				trayContextMenu.Items[0].Text = "START";
				
				endTime = DateTime.Now;
				lbl_endTime.Text = DateTime.Now.ToShortTimeString();
				
				timer.Enabled = false;
				notifyIcon.Icon = Properties.Resources.clock_inactif;
				notifyIcon.Text = "Work Counter";
				
				if (checkBox_showTaskInputForm.Checked)
				{
					TaskInputForm form_TasksInputForm = new TaskInputForm();
					// ShowDialog blocks until the dialog closes, so logTime runs only after the
					// task list is entered. The text is read before Dispose.
					form_TasksInputForm.ShowDialog();
					taskList = form_TasksInputForm.textBox_tasks.Text;
					form_TasksInputForm.Dispose();
				}
				else
				{
					taskList = "";
				}
				logTime();
			}
		}
		#endregion
	}
}
