using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CodeAnalysis.VisualBasic;

namespace QuickStart
{
	/// <summary>
	/// Main window: the snippet tree, the selected snippet's description and code, and the results
	/// list that a running snippet writes to and reads from.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The snippet file shipped beside the program.
		/// </summary>
		public static readonly string SnippetFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuickStart.xml");

		/// <summary>
		/// Public so a caller can drive the window as a user does.
		/// </summary>
		public System.Windows.Forms.TreeView CodeTree;
		public System.Windows.Forms.RichTextBox DescriptionBox;
		public System.Windows.Forms.RichTextBox CodeBox;
		public System.Windows.Forms.ListBox ResultsList;
		public System.Windows.Forms.ComboBox LanguageBox;
		public System.Windows.Forms.TextBox QueryBox;
		private System.Windows.Forms.FlowLayoutPanel toolPanel;

		/// <summary>
		/// The node whose code is in CodeBox, activated for editing.
		/// </summary>
		private CodeTreeNode m_activeNode;
		private string m_lastQuery;

		public MainForm()
		{
			InitializeComponent();
			Text = Global.Title;
			LoadTree(SnippetFile);
		}

		private void InitializeComponent()
		{
			this.CodeTree = new System.Windows.Forms.TreeView();
			this.DescriptionBox = new System.Windows.Forms.RichTextBox();
			this.CodeBox = new System.Windows.Forms.RichTextBox();
			this.ResultsList = new System.Windows.Forms.ListBox();
			this.LanguageBox = new System.Windows.Forms.ComboBox();
			this.QueryBox = new System.Windows.Forms.TextBox();
			this.toolPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// CodeTree
			// 
			this.CodeTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.CodeTree.HideSelection = false;
			this.CodeTree.Width = 260;
			this.CodeTree.AfterSelect += delegate { ShowNode(); };
			// 
			// DescriptionBox
			// 
			this.DescriptionBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.DescriptionBox.Height = 90;
			this.DescriptionBox.HideSelection = false;
			this.DescriptionBox.ReadOnly = true;
			// 
			// CodeBox
			// 
			this.CodeBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CodeBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
			this.CodeBox.HideSelection = false;
			this.CodeBox.WordWrap = false;
			// 
			// ResultsList
			// 
			this.ResultsList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ResultsList.Height = 140;
			// 
			// toolPanel: language, query and the commands
			// 
			this.LanguageBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LanguageBox.Items.AddRange(new object[] { "C#", "Visual Basic" });
			this.LanguageBox.SelectedIndex = 0;
			this.LanguageBox.SelectedIndexChanged += delegate { ShowNode(); };
			this.QueryBox.Width = 160;
			this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolPanel.Height = 30;
			this.toolPanel.Controls.Add(this.LanguageBox);
			this.toolPanel.Controls.Add(this.QueryBox);
			this.toolPanel.Controls.Add(NewButton("Find", delegate { Find(QueryBox.Text); }));
			this.toolPanel.Controls.Add(NewButton("Restore", delegate { RestoreCode(); }));
			this.toolPanel.Controls.Add(NewButton("Run", delegate { RunSnippet(); }));
			this.toolPanel.Controls.Add(NewButton("Save", delegate { SaveTree(SnippetFile); }));
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Controls.Add(this.CodeBox);
			this.Controls.Add(this.DescriptionBox);
			this.Controls.Add(this.CodeTree);
			this.Controls.Add(this.ResultsList);
			this.Controls.Add(this.toolPanel);
			this.Name = "MainForm";
			this.ResumeLayout(false);
		}

		private static Button NewButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Click += click;
			return button;
		}

		/// <summary>
		/// The language chosen for showing and running code.
		/// </summary>
		public Language ActiveLanguage
		{
			get { return LanguageBox.SelectedIndex == 1 ? Language.VisualBasic : Language.CSharp; }
		}

		/// <summary>
		/// Adds the root nodes of a snippet file to the tree, numbered from 1.
		/// </summary>
		public void LoadTree(string fileName)
		{
			CodeTreeNodeGroupProxy group;
			using (StreamReader reader = new StreamReader(fileName))
				group = (CodeTreeNodeGroupProxy)new XmlSerializer(typeof(CodeTreeNodeGroupProxy)).Deserialize(reader);
			int index = 1;
			foreach (CodeTreeNodeProxy proxy in group.RootNodes)
				proxy.AddToTreeView(CodeTree.Nodes, "", index++);
		}

		/// <summary>
		/// Writes the tree, with its edited code, to a snippet file.
		/// </summary>
		public void SaveTree(string fileName)
		{
			DeactivateNode();
			CodeTreeNodeGroupProxy group = new CodeTreeNodeGroupProxy();
			foreach (CodeTreeNode root in CodeTree.Nodes)
				group.RootNodes.Add(root.GetProxy());
			using (StreamWriter writer = new StreamWriter(fileName))
				new XmlSerializer(typeof(CodeTreeNodeGroupProxy)).Serialize(writer, group);
			ShowNode();
		}

		/// <summary>
		/// Keeps the edits of the node whose code is in CodeBox.
		/// </summary>
		private void DeactivateNode()
		{
			if (m_activeNode != null)
				m_activeNode.DeactivateCode(CodeBox);
			m_activeNode = null;
		}

		/// <summary>
		/// Shows the selected node's description and its code in the active language, for editing.
		/// </summary>
		private void ShowNode()
		{
			DeactivateNode();
			CodeTreeNode node = CodeTree.SelectedNode as CodeTreeNode;
			if (node == null)
				return;
			if (node.Description.StartsWith("{"))
				DescriptionBox.Rtf = node.Description;
			else
				DescriptionBox.Text = node.Description;
			node.ActivateCode(CodeBox, ActiveLanguage);
			m_activeNode = node;
		}

		/// <summary>
		/// Puts the selected node's original code back.
		/// </summary>
		public void RestoreCode()
		{
			CodeTreeNode node = CodeTree.SelectedNode as CodeTreeNode;
			if (node == null)
				return;
			DeactivateNode();
			node.RestoreCode();
			ShowNode();
		}

		/// <summary>
		/// Finds the next hit of the query, from the selected node on, selects its node, shows the
		/// field and marks the hit. A query other than the last one starts over and resets the
		/// highlighting.
		/// </summary>
		public bool Find(string query)
		{
			query = query.ToLower();
			bool reset = query != m_lastQuery;
			m_lastQuery = query;
			if (reset)
				foreach (CodeTreeNode root in CodeTree.Nodes)
					root.ResetBackColor();
			DeactivateNode();
			List<CodeTreeNode> nodes = new List<CodeTreeNode>();
			AddNodes(CodeTree.Nodes, nodes);
			int start = Math.Max(0, nodes.IndexOf(CodeTree.SelectedNode as CodeTreeNode));
			SearchField field = SearchField.Label;
			int index = 0;
			// The selected node goes on from its last hit and the others start over; the selected
			// node comes round again last, from its start.
			for (int i = 0; i <= nodes.Count && nodes.Count > 0; i++)
			{
				CodeTreeNode node = nodes[(start + i) % nodes.Count];
				if (node.Search(query, reset || i > 0, ref field, ref index))
				{
					node.BackColor = Color.Yellow;
					if (field == SearchField.CSharpCode || field == SearchField.VisualBasicCode)
						LanguageBox.SelectedIndex = field == SearchField.CSharpCode ? 0 : 1;
					CodeTree.SelectedNode = node;
					ShowNode();
					if (field != SearchField.Label)
						(field == SearchField.Description ? DescriptionBox : CodeBox).Select(index, query.Length);
					return true;
				}
			}
			ShowNode();
			return false;
		}

		private static void AddNodes(TreeNodeCollection collection, List<CodeTreeNode> nodes)
		{
			foreach (CodeTreeNode node in collection)
			{
				nodes.Add(node);
				AddNodes(node.Nodes, nodes);
			}
		}

		/// <summary>
		/// Compiles the code shown, in the active language, and runs its snippet: the public class
		/// in Global.SnippetNamespace that derives from SnippetBase. Console output and input go
		/// through the results list; compile errors are listed there instead.
		/// </summary>
		public void RunSnippet()
		{
			ResultsList.Items.Clear();
			Type[] referenced = { typeof(object), typeof(Uri), typeof(Enumerable), typeof(Bitmap), typeof(Form), typeof(Microsoft.VisualBasic.Strings), typeof(MainForm), typeof(Aspose.BarCode.BarCodeBuilder) };
			MetadataReference[] references = referenced.Select(t => (MetadataReference)MetadataReference.CreateFromFile(t.Assembly.Location)).ToArray();
			Compilation compilation = ActiveLanguage == Language.CSharp
				? (Compilation)CSharpCompilation.Create("Snippet", new[] { CSharpSyntaxTree.ParseText(CodeBox.Text) }, references, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary))
				: VisualBasicCompilation.Create("Snippet", new[] { VisualBasicSyntaxTree.ParseText(CodeBox.Text) }, references, new VisualBasicCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
			Type type = null;
			using (MemoryStream image = new MemoryStream())
			{
				EmitResult result = compilation.Emit(image);
				foreach (Diagnostic error in result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error))
					ResultsList.Items.Add(error.ToString());
				if (!result.Success)
					return;
				type = Assembly.Load(image.ToArray()).GetTypes().FirstOrDefault(t => t.IsPublic && t.Namespace == Global.SnippetNamespace && t.IsSubclassOf(typeof(SnippetBase)));
			}
			if (type == null)
			{
				ResultsList.Items.Add("No public class in " + Global.SnippetNamespace + " derives from SnippetBase.");
				return;
			}
			SnippetBase snippet = (SnippetBase)Activator.CreateInstance(type);
			snippet.SetResultsForm(this);
			TextWriter consoleOut = Console.Out;
			TextReader consoleIn = Console.In;
			using (ListTextWriter writer = new ListTextWriter(ResultsList))
			using (ListTextReader reader = new ListTextReader(ResultsList))
			{
				Console.SetOut(writer);
				Console.SetIn(reader);
				try
				{
					type.GetMethod("Run").Invoke(snippet, null);
				}
				catch (TargetInvocationException e)
				{
					Console.WriteLine(e.InnerException.Message);
				}
				finally
				{
					writer.Flush();
					Console.SetOut(consoleOut);
					Console.SetIn(consoleIn);
				}
			}
		}
	}
}
