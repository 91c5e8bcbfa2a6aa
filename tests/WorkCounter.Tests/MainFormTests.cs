using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorkCounter.Tests
{
	/// <summary>
	/// Each test drives a shown main form through its own controls, in an empty working folder.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		const string Dashes = "-------------------------------------------------------------------------";
		readonly string m_oldDir = Directory.GetCurrentDirectory();
		readonly string m_dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly string m_logPath;
		readonly string m_today = DateTime.Now.ToLongDateString();
		readonly WorkCounter_MainForm m_form;
		/// <summary>
		/// PerformClick blocks while the modal task dialog is open, so a timer must answer it from
		/// inside that dialog's loop.
		/// </summary>
		readonly System.Windows.Forms.Timer m_dialogTimer = new System.Windows.Forms.Timer { Interval = 100 };
		bool m_dialogSeen;

		public MainFormTests()
		{
			Directory.CreateDirectory(m_dir);
			Directory.SetCurrentDirectory(m_dir);
			// The form writes to logs/<month name> <year>.txt under the current directory.
			m_logPath = Path.Combine(m_dir, "logs", CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month) + " " + DateTime.Now.Year + ".txt");
			m_form = new WorkCounter_MainForm();
			m_form.Show();
		}

		public void Dispose()
		{
			m_dialogTimer.Dispose();
			m_form.Dispose();
			Directory.SetCurrentDirectory(m_oldDir);
			Directory.Delete(m_dir, true);
		}

		T Field<T>(string name)
		{
			return (T)typeof(WorkCounter_MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
		}

		Control Find(string name)
		{
			return m_form.Controls.Find(name, true).Single();
		}

		ToolStripItem TrayItem(int index)
		{
			return Field<ContextMenuStrip>("trayContextMenu").Items[index];
		}

		static void Pump(Func<bool> done)
		{
			// The ten-second cap keeps a condition that never holds from hanging the run.
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Starts a session and lets it run until its label shows one second.</summary>
		void RunOneSecond(Action start)
		{
			start();
			// Waiting for exactly one second on the label keeps the logged durations equal to
			// 00:00:01.
			Pump(() => Find("lbl_duration").Text == "00:00:01");
		}

		/// <summary>Answers the task dialog, if it opens, with the text and then the key.</summary>
		void AnswerTaskDialog(string text, bool escape)
		{
			// This must be set before the click that opens the dialog, because that click does not
			// return until the dialog closes.
			m_dialogTimer.Tick += (s, e) =>
			{
				TaskInputForm dialog = Application.OpenForms.OfType<TaskInputForm>().FirstOrDefault();
				if (dialog == null)
					return;
				m_dialogTimer.Stop();
				m_dialogSeen = true;
				dialog.textBox_tasks.Text = text;
				if (escape)
					typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog.textBox_tasks, new object[] { new KeyEventArgs(Keys.Escape) });
				else
					((Button)dialog.Controls.Find("btn_OK", false).Single()).PerformClick();
			};
			m_dialogTimer.Start();
		}

		string[] LogLines()
		{
			return File.ReadAllLines(m_logPath);
		}

		/// <summary>Writes a month log holding a day block, other than today, of two hours.</summary>
		static string OtherDayBlock()
		{
			// On the 1st, tomorrow is used instead of yesterday, so that the block stays in this
			// month's file.
			DateTime otherDay = DateTime.Today.Day > 1 ? DateTime.Today.AddDays(-1) : DateTime.Today.AddDays(1);
			return "\t" + otherDay.ToLongDateString() + " - Total Duration: 02:00:00";
		}

		void WriteLog(params string[] lines)
		{
			Directory.CreateDirectory("logs");
			// The month total is recomputed from the day blocks, not from this header's 00:00:00.
			File.WriteAllText(m_logPath, "Work Counter - Sessions Logs - month - Month Total Duration: 00:00:00" + Environment.NewLine + string.Join(Environment.NewLine, lines));
		}

		[Fact]
		public void StartButtonStartsACountingSession()
		{
			NotifyIcon icon = Field<NotifyIcon>("notifyIcon");
			System.Drawing.Icon idleIcon = icon.Icon;
			string startTime = DateTime.Now.ToShortTimeString();

			RunOneSecond(() => ((Button)Find("button1")).PerformClick());

			Assert.Equal("STOP", Find("button1").Text);
			Assert.Equal("STOP", TrayItem(0).Text);
			Assert.Equal(startTime, Find("lbl_startTime").Text);
			Assert.Equal("00:00:01", Find("lbl_duration").Text);
			Assert.Equal("Work Counter - Session In Progress\n00:00:01", icon.Text);
			Assert.NotSame(idleIcon, icon.Icon);
		}

		[Fact]
		public void TrayItemStopsTheSessionAndLogsItsTasks()
		{
			RunOneSecond(() => TrayItem(0).PerformClick());
			AnswerTaskDialog("first task\r\n\r\nsecond task\n", false);
			TrayItem(0).PerformClick();

			Assert.True(m_dialogSeen);
			Assert.Equal("START", Find("button1").Text);
			Assert.Equal("START", TrayItem(0).Text);
			Assert.Equal("Work Counter", Field<NotifyIcon>("notifyIcon").Text);
			string[] lines = LogLines();
			Assert.EndsWith(" - Month Total Duration: 00:00:01", lines[0]);
			Assert.Equal("\t" + m_today + " - Total Duration: 00:00:01", lines[3]);
			Assert.StartsWith("Start: ", lines[5]);
			Assert.EndsWith("\t\tDuration: 00:00:01", lines[5]);
			// Blank lines in the answer are dropped, and each task becomes a "\t* " line.
			Assert.Equal(new[] { "\t* first task", "\t* second task", Dashes }, lines.Skip(6));
		}

		[Fact]
		public void UncheckedBoxLogsTheSessionWithoutDialogOrTasks()
		{
			((CheckBox)Find("checkBox_showTaskInputForm")).Checked = false;
			RunOneSecond(() => ((Button)Find("button1")).PerformClick());
			AnswerTaskDialog("never asked", false);
			((Button)Find("button1")).PerformClick();

			Assert.False(m_dialogSeen);
			string[] lines = LogLines();
			Assert.EndsWith("\t\tDuration: 00:00:01", lines[5]);
			Assert.Equal(Dashes, lines[6]);
		}

		[Fact]
		public void SecondSessionOfTheDayAddsToItsTotalAndTheMonthSumsTheDays()
		{
			WriteLog(OtherDayBlock(), "\t" + m_today + " - Total Duration: 01:00:00", "Start: x");
			RunOneSecond(() => ((Button)Find("button1")).PerformClick());
			AnswerTaskDialog("", true);
			((Button)Find("button1")).PerformClick();

			string[] lines = LogLines();
			Assert.True(m_dialogSeen);
			// 02:00:00 + 01:00:00 + 00:00:01 = 03:00:01, summing the other day and today's total.
			Assert.EndsWith(" - Month Total Duration: 03:00:01", lines[0]);
			Assert.Equal(OtherDayBlock(), lines[1]);
			Assert.Equal("\t" + m_today + " - Total Duration: 01:00:01", lines[2]);
			Assert.Equal(Dashes, lines.Last());
		}

		[Fact]
		public void FirstSessionOfADayAddsItsBlock()
		{
			WriteLog(OtherDayBlock(), "Start: x");
			((CheckBox)Find("checkBox_showTaskInputForm")).Checked = false;
			RunOneSecond(() => ((Button)Find("button1")).PerformClick());
			((Button)Find("button1")).PerformClick();

			string[] lines = LogLines();
			Assert.EndsWith(" - Month Total Duration: 02:00:01", lines[0]);
			// A new day block goes after the existing content, separated by " ", dashes and " ".
			Assert.Equal(new[] { "Start: x", " ", Dashes, " ", "\t" + m_today + " - Total Duration: 00:00:01" }, lines.Skip(2).Take(5));
			Assert.EndsWith("Duration: 00:00:01", lines[8]);
		}

		[Fact]
		public void MinimizingHidesAndALeftTrayClickShowsTheWindow()
		{
			MethodInfo click = typeof(NotifyIcon).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
			m_form.WindowState = FormWindowState.Minimized;
			Pump(() => !m_form.Visible);
			Assert.False(m_form.Visible);

			// Under Mono the window is mapped again while Visible still reads false, so the restored
			// state is what tells a left click from a right one.
			click.Invoke(Field<NotifyIcon>("notifyIcon"), new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
			Assert.Equal(FormWindowState.Minimized, m_form.WindowState);
			click.Invoke(Field<NotifyIcon>("notifyIcon"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			Pump(() => m_form.WindowState == FormWindowState.Normal);
			Assert.Equal(FormWindowState.Normal, m_form.WindowState);
		}

		[Fact]
		public void QuitterEndsTheProgramAfterLoggingTheRunningSession()
		{
			((CheckBox)Find("checkBox_showTaskInputForm")).Checked = false;
			RunOneSecond(() => ((Button)Find("button1")).PerformClick());
			// The second tray item quits, and it logs the running session before the form is
			// disposed.
			TrayItem(1).PerformClick();

			Assert.True(m_form.IsDisposed);
			Assert.EndsWith("Duration: 00:00:01", LogLines()[5]);
		}

		[Fact]
		public void ClosingTheWindowLogsTheRunningSession()
		{
			((CheckBox)Find("checkBox_showTaskInputForm")).Checked = false;
			RunOneSecond(() => ((Button)Find("button1")).PerformClick());
			m_form.Close();

			Assert.EndsWith("Duration: 00:00:01", LogLines()[5]);
		}
	}
}
