/*
 * Each test builds and shows a fresh main form over the linked snippet files, then drives it
 * through its tree, code box, language box, search, run and save/load members and checks what the
 * window shows. All tests share the working directory and files such as code128.png that the
 * snippets write, so the assembly attribute turns off parallel runs. Node and Results are the
 * shared helpers: one walks and selects tree nodes by their numbered captions, the other reads
 * back the results list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuickStart;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for every test, so each test gets its own shown form, and Dispose
/// closes that form afterwards.
/// </summary>
public class QuickStartTests : IDisposable
{
	readonly MainForm form;

	/// <summary>
	/// The directory must be set before MainForm is built, because the tree loads its linked files
	/// when the form is constructed.
	/// </summary>
	public QuickStartTests()
	{
		// Links are read relative to the working directory, as when the program is started there.
		Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
		form = new MainForm();
		form.Show();
	}

	public void Dispose()
	{
		form.Close();
	}

	/// <summary>
	/// Positions are 1-based to match the captions, so Node(2, 2) reaches Nodes[1].Nodes[1], "2.2.
	/// Pdf417". Setting SelectedNode is what makes the form fill its description and code boxes.
	/// </summary>
	CodeTreeNode Node(params int[] path)
	{
		TreeNode node = form.CodeTree.Nodes[path[0] - 1];
		foreach (int i in path.Skip(1))
			node = node.Nodes[i - 1];
		form.CodeTree.SelectedNode = node;
		return (CodeTreeNode)node;
	}

	string[] Results()
	{
		// Items are compared with trailing whitespace removed.
		return form.ResultsList.Items.Cast<object>().Select(i => i.ToString().TrimEnd()).ToArray();
	}

	[Fact]
	public void StartsWithNumberedTreeAndLinkedFiles()
	{
		Assert.Equal(new[] { "1. Getting started", "2. Symbologies", "3. Appearance" }, form.CodeTree.Nodes.Cast<TreeNode>().Select(n => n.Text));
		Assert.Equal("2.2. Pdf417", form.CodeTree.Nodes[1].Nodes[1].Text);
		var linked = (CodeTreeNode)form.CodeTree.Nodes[1].Nodes[1];
		Assert.Equal(File.ReadAllText("Snippets/Pdf417.txt"), linked.Description);
		Assert.Equal(File.ReadAllText("Snippets/Pdf417.vb"), linked.CodeVB);
		Assert.Equal("Quick Start", form.Text);
	}

	[Fact]
	public void SelectingShowsDescriptionAndCodeInTheChosenLanguage()
	{
		Node(2, 1);
		Assert.Equal(File.ReadAllText("Snippets/Supplement.txt"), form.DescriptionBox.Text);
		Assert.Contains("public class Snippet : SnippetBase", form.CodeBox.Text);
		// Index 0 is C# and index 1 is Visual Basic.
		form.LanguageBox.SelectedIndex = 1;
		Assert.Contains("Inherits SnippetBase", form.CodeBox.Text);
	}

	[Fact]
	public void EditedCodeStaysUntilRestored()
	{
		var node = Node(1, 1);
		string original = form.CodeBox.Text;
		form.CodeBox.Text = "edited";
		// Moving away and back checks that the edit is kept per node rather than reloaded from its
		// file.
		Node(1, 2);
		Node(1, 1);
		Assert.Equal("edited", form.CodeBox.Text.TrimEnd());
		// The shown node is activated, and a node refuses to restore while it is.
		Assert.Throws<ApplicationException>(() => node.RestoreCode());
		// The form-level restore succeeds where the node's own call throws.
		form.RestoreCode();
		Assert.Equal(original, form.CodeBox.Text);
	}

	[Fact]
	public void SearchGoesFromHitToHitAcrossFieldsAndNodes()
	{
		// The search ignores case, so "Captions" first hits the description of "3. Appearance",
		// which is selected and marked yellow.
		Assert.True(form.Find("Captions"));
		var appearance = (CodeTreeNode)form.CodeTree.SelectedNode;
		Assert.Equal("3. Appearance", appearance.Text);
		Assert.Equal(Color.Yellow, appearance.BackColor);
		Assert.Equal("captions", form.DescriptionBox.SelectedText);

		// Each further call moves to the next hit: the child node, then its C# code, then its
		// Visual Basic code.
		Assert.True(form.Find("captions"));
		Assert.Equal("3.1. Captions and colours", form.CodeTree.SelectedNode.Text);
		Assert.True(form.Find("captions"));
		Assert.Equal("captions", form.CodeBox.SelectedText);
		int first = form.CodeBox.SelectionStart;
		// Two more hits in the C# code, then the Visual Basic code.
		Assert.True(form.Find("captions"));
		Assert.True(form.CodeBox.SelectionStart > first);
		Assert.True(form.Find("captions"));
		Assert.Equal(0, form.LanguageBox.SelectedIndex);
		Assert.True(form.Find("captions"));
		Assert.Equal(1, form.LanguageBox.SelectedIndex);
		Assert.Equal("captions", form.CodeBox.SelectedText);

		// A new search starts over and resets the highlighting.
		Assert.True(form.Find("getting"));
		Assert.Equal("1. Getting started", form.CodeTree.SelectedNode.Text);
		Assert.NotEqual(Color.Yellow, appearance.BackColor);
		Assert.False(form.Find("no such text"));
	}

	[Fact]
	public void RunsSnippetsInBothLanguagesAndListsCompileErrors()
	{
		Node(1, 1);
		// The old image is deleted first, so the Exists check proves that this run wrote it.
		File.Delete("code128.png");
		form.RunSnippet();
		Assert.Equal(new[] { "Saved code128.png: Code128, Quick Start" }, Results());
		Assert.True(File.Exists("code128.png"));
		form.LanguageBox.SelectedIndex = 1;
		form.RunSnippet();
		// Only one line is expected, so the list must be cleared before each run.
		Assert.Equal(new[] { "Saved code128.png: Code128, Quick Start" }, Results());

		// The language box is still set to Visual Basic, so the broken text fails with compiler
		// errors whose codes start with BC.
		form.CodeBox.Text = "Class Broken";
		form.RunSnippet();
		Assert.Contains(Results(), line => line.Contains("error BC"));
	}

	[Fact]
	public void SnippetReadsALineTypedIntoTheResultsList()
	{
		Node(1, 2);
		// OnKeyPress is protected, so it is reached through reflection to fake typed keys.
		MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
		// Keys reach the list while the snippet waits in Console.ReadLine.
		new System.Threading.Thread(() =>
		{
			// The pause lets RunSnippet start and block on input. The posted keys can only arrive
			// if the form keeps handling messages while the snippet waits.
			System.Threading.Thread.Sleep(300);
			form.ResultsList.BeginInvoke((Action)delegate
			{
				foreach (char c in "HI\r")
					keyPress.Invoke(form.ResultsList, new object[] { new KeyPressEventArgs(c) });
			});
		}).Start();
		form.RunSnippet();
		Assert.Equal(new[] { "Type the text to encode and press Enter:", "Input: HI", "Saved typed.png: Code39Extended, HI" }, Results());
	}

	[Fact]
	public void ReadingOnAWorkerThreadEchoesOnTheListsOwnThread()
	{
		MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
		// With this on, touching a control from the worker thread throws, so the echo must be sent
		// to the list's own thread. The keys are queued before any read, so the reader has to
		// buffer them.
		Control.CheckForIllegalCrossThreadCalls = true;
		using (var reader = new ListTextReader(form.ResultsList))
		{
			foreach (char c in "AB\r")
				keyPress.Invoke(form.ResultsList, new object[] { new KeyPressEventArgs(c) });
			int read = -1;
			string line = null;
			Exception error = null;
			var worker = new System.Threading.Thread(() => { try { read = reader.Read(); line = reader.ReadLine(); } catch (Exception e) { error = e; } });
			worker.Start();
			// Messages are handled until the worker ends, then once more, so that echoes posted to
			// the list get shown.
			while (worker.IsAlive)
				Application.DoEvents();
			Application.DoEvents();
			// This is turned off before the asserts, so a failure does not leave it on for later
			// tests.
			Control.CheckForIllegalCrossThreadCalls = false;
			Assert.Null(error);
			Assert.Equal('A', read);
			Assert.Equal("B", line);
			Assert.Equal(new[] { "Key pressed: A", "Input: B" }, Results());
		}
	}

	[Fact]
	public void SavedTreeLoadsAgainWithEditedCode()
	{
		Node(2, 2);
		form.CodeBox.Text = "// edited before saving";
		string file = Path.GetTempFileName();
		form.SaveTree(file);
		var reopened = new MainForm();
		reopened.Show();
		// Clearing first leaves only the saved nodes, so the Pdf417 node sits at the same position
		// as before.
		reopened.CodeTree.Nodes.Clear();
		reopened.LoadTree(file);
		reopened.CodeTree.SelectedNode = reopened.CodeTree.Nodes[1].Nodes[1];
		Assert.Equal("2.2. Pdf417", reopened.CodeTree.SelectedNode.Text);
		Assert.Equal("// edited before saving", reopened.CodeBox.Text.TrimEnd());
		reopened.Close();
		File.Delete(file);
	}
}
