/*
 * Runs the toolbox installer twice as a separate process and once in-process, and checks the
 * toolbox file it writes and its progress bar. Every tab gets a MyUserControl entry pointing at
 * its assembly in the program's folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ToolboxTests
{
	/// <summary>
	/// The trailing separator is removed so that joined paths get a single separator and the folder
	/// swap below finds its match.
	/// </summary>
	static readonly string AssemblyFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

	[Fact]
	public void InstallerRunTwiceLeavesBothTabsWithTheirAssemblies()
	{
		// The program as built, with its own config, beside the barcode assembly, run from another folder.
		string programFolder = AssemblyFolder.Replace(Path.Combine("tests", "bin"), Path.Combine("InstallToolboxControls", "bin"));
		string program = Path.Combine(programFolder, "InstallToolboxControls.exe");
		string toolbox = Path.Combine(programFolder, "Toolbox.txt");
		// The file is deleted so that the first run starts from an empty toolbox.
		File.Delete(toolbox);
		// The final empty string makes the expected text end with a newline.
		string expected = string.Join(Environment.NewLine,
			"[Aspose.BarCode]", "MyUserControl=" + programFolder + "\\Aspose.BarCode.dll",
			"[Aspose.BarCode.Compact]", "MyUserControl=" + programFolder + "\\Aspose.BarCode.Compact.dll", "");
		// The second run must leave the same file, so earlier entries must not pile up.
		for (int run = 0; run < 2; run++)
		{
			var process = Process.Start(new ProcessStartInfo("mono", "\"" + program + "\"") { WorkingDirectory = AssemblyFolder, UseShellExecute = false });
			Assert.True(process.WaitForExit(60000));
			Assert.Equal(0, process.ExitCode);
			Assert.Equal(expected, File.ReadAllText(toolbox));
		}
	}

	[Fact]
	public void PresentTabIsRemovedBeforeItIsAddedAgainAndTheBarEndsFull()
	{
		string toolbox = Path.Combine(AssemblyFolder, "Toolbox.txt");
		// The file starts with a stale tab and an unrelated tab. The expected result keeps the
		// unrelated tab first, drops the stale entry and appends both tabs.
		File.WriteAllLines(toolbox, new[] { "[Aspose.BarCode]", "Old=old.dll", "[Other]", "Kept=kept.dll" });
		Type program = typeof(InstallToolboxControls.Program);
		// Main is private and static, so it is found through reflection and called with no
		// arguments.
		program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
		Assert.Equal(new[] { "[Other]", "Kept=kept.dll",
			"[Aspose.BarCode]", "MyUserControl=" + AssemblyFolder + "\\Aspose.BarCode.dll",
			"[Aspose.BarCode.Compact]", "MyUserControl=" + AssemblyFolder + "\\Aspose.BarCode.Compact.dll" }, File.ReadAllLines(toolbox));
		// The progress bar is checked after the run: it must end at its maximum of 20.
		var form = (InstallToolboxControls.Form1)program.GetField("InstallProgressForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(20, form.ToolboxProgressBar.Maximum);
		Assert.Equal(20, form.ToolboxProgressBar.Value);
	}
}
