/*
 * Runs global setup, then shows the snippet window in a message loop.
 */
using System;
using System.Windows.Forms;

namespace QuickStart
{
	/// <summary>
	/// Starts the application.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// Must precede MainForm, whose constructor reads Global.Title.
			Global.Init();
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
