/*
 * Starts the Windows Forms app, running MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace Lab05
{
	internal static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
