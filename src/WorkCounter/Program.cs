using System;
using System.Windows.Forms;

namespace WorkCounter
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// Runs the message loop until the main form closes.
			Application.Run(new WorkCounter_MainForm());
		}
	}
}
