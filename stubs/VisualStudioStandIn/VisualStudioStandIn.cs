// A stand-in for Visual Studio's automation object (EnvDTE), which is not rebuilt here: it
// implements the interfaces that the toolbox installer calls, keeps the toolbox's tabs and items
// in Toolbox.txt beside this assembly so that a later run sees what an earlier one did, and
// throws NotImplementedException from every member that no call reaches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using EnvDTE80;

namespace VisualStudioStandIn
{
	public class StandInDte : DTE
	{
		private readonly StandInSolution solution = new StandInSolution();

		public Windows Windows { get { return new StandInWindows(); } }
		public Solution Solution { get { return solution; } }

		public string Name { get => throw new NotImplementedException(); }
		public object ActiveSolutionProjects { get => throw new NotImplementedException(); }
		public string FileName { get => throw new NotImplementedException(); }
		public string Version { get => throw new NotImplementedException(); }
		public object CommandBars { get => throw new NotImplementedException(); }
		public Events Events { get => throw new NotImplementedException(); }
		public AddIns AddIns { get => throw new NotImplementedException(); }
		public Window MainWindow { get => throw new NotImplementedException(); }
		public Window ActiveWindow { get => throw new NotImplementedException(); }
		public vsDisplay DisplayMode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public Commands Commands { get => throw new NotImplementedException(); }
		public Properties get_Properties(string Category, string Page) => throw new NotImplementedException();
		public SelectedItems SelectedItems { get => throw new NotImplementedException(); }
		public string CommandLineArguments { get => throw new NotImplementedException(); }
		public bool get_IsOpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
		public DTE DTE { get => throw new NotImplementedException(); }
		public int LocaleID { get => throw new NotImplementedException(); }
		public WindowConfigurations WindowConfigurations { get => throw new NotImplementedException(); }
		public Documents Documents { get => throw new NotImplementedException(); }
		public Document ActiveDocument { get => throw new NotImplementedException(); }
		public Globals Globals { get => throw new NotImplementedException(); }
		public StatusBar StatusBar { get => throw new NotImplementedException(); }
		public string FullName { get => throw new NotImplementedException(); }
		public bool UserControl { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public ObjectExtenders ObjectExtenders { get => throw new NotImplementedException(); }
		public Find Find { get => throw new NotImplementedException(); }
		public vsIDEMode Mode { get => throw new NotImplementedException(); }
		public ItemOperations ItemOperations { get => throw new NotImplementedException(); }
		public UndoContext UndoContext { get => throw new NotImplementedException(); }
		public Macros Macros { get => throw new NotImplementedException(); }
		public DTE MacrosIDE { get => throw new NotImplementedException(); }
		public string RegistryRoot { get => throw new NotImplementedException(); }
		public DTE Application { get => throw new NotImplementedException(); }
		public ContextAttributes ContextAttributes { get => throw new NotImplementedException(); }
		public SourceControl SourceControl { get => throw new NotImplementedException(); }
		public bool SuppressUI { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public Debugger Debugger { get => throw new NotImplementedException(); }
		public string Edition { get => throw new NotImplementedException(); }
		public void Quit() => throw new NotImplementedException();
		public object GetObject(string Name) => throw new NotImplementedException();
		public Window OpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
		public void ExecuteCommand(string CommandName, string CommandArgs) => throw new NotImplementedException();
		public wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) => throw new NotImplementedException();
		public string SatelliteDllPath(string Path, string Name) => throw new NotImplementedException();
	}

	public class StandInWindows : Windows
	{
		/// <summary>
		/// Only the toolbox window is there.
		/// </summary>
		public Window Item(object index)
		{
			// Any window kind but the toolbox throws here, whereas Visual Studio's Windows
			// collection returns the window for each valid kind.
			if ((string)index != Constants.vsWindowKindToolbox)
				throw new NotImplementedException();
			return new StandInToolBoxWindow();
		}

		public int Count { get => throw new NotImplementedException(); }
		public DTE DTE { get => throw new NotImplementedException(); }
		public DTE Parent { get => throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() => throw new NotImplementedException();
		public Window CreateToolWindow(AddIn AddInInst, string ProgID, string Caption, string GuidPosition, ref object DocObj) => throw new NotImplementedException();
		public Window CreateLinkedWindowFrame(Window Window1, Window Window2, vsLinkedWindowType Link) => throw new NotImplementedException();
	}

	public class StandInToolBoxWindow : Window
	{
		public object Object { get { return new StandInToolBox(); } }

		public Windows Collection { get => throw new NotImplementedException(); }
		public bool Visible { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public int Left { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public int Top { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public int Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public int Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public vsWindowState WindowState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public vsWindowType Type { get => throw new NotImplementedException(); }
		public LinkedWindows LinkedWindows { get => throw new NotImplementedException(); }
		public Window LinkedWindowFrame { get => throw new NotImplementedException(); }
		public IntPtr HWnd { get => throw new NotImplementedException(); }
		public string Kind { get => throw new NotImplementedException(); }
		public string ObjectKind { get => throw new NotImplementedException(); }
		public object get_DocumentData(string bstrWhichData) => throw new NotImplementedException();
		public ProjectItem ProjectItem { get => throw new NotImplementedException(); }
		public Project Project { get => throw new NotImplementedException(); }
		public DTE DTE { get => throw new NotImplementedException(); }
		public Document Document { get => throw new NotImplementedException(); }
		public object Selection { get => throw new NotImplementedException(); }
		public bool Linkable { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public string Caption { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public bool IsFloating { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public bool AutoHides { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public ContextAttributes ContextAttributes { get => throw new NotImplementedException(); }
		public void SetFocus() => throw new NotImplementedException();
		public void SetKind(vsWindowType eKind) => throw new NotImplementedException();
		public void Detach() => throw new NotImplementedException();
		public void Attach(IntPtr lWindowHandle) => throw new NotImplementedException();
		public void Activate() => throw new NotImplementedException();
		public void Close(vsSaveChanges SaveChanges) => throw new NotImplementedException();
		public void SetSelectionContainer(ref object[] Objects) => throw new NotImplementedException();
		public void SetTabPicture(object Picture) => throw new NotImplementedException();
	}

	public class StandInToolBox : ToolBox
	{
		private readonly StandInToolBoxTabs tabs = new StandInToolBoxTabs();

		public ToolBoxTabs ToolBoxTabs { get { return tabs; } }

		public DTE DTE { get => throw new NotImplementedException(); }
		public Window Parent { get => throw new NotImplementedException(); }
		public ToolBoxTab ActiveTab { get => throw new NotImplementedException(); }
	}

	public class StandInToolBoxTabs : ToolBoxTabs
	{
		/// <summary>
		/// The file that keeps the toolbox between runs, beside this assembly: a line "[tab]" for
		/// each tab, followed by a line "name=data" for each of its items.
		/// </summary>
		public static readonly string FileName = Path.Combine(Path.GetDirectoryName(typeof(StandInToolBoxTabs).Assembly.Location), "Toolbox.txt");

		internal readonly List<StandInToolBoxTab> Tabs = new List<StandInToolBoxTab>();

		public StandInToolBoxTabs()
		{
			if (!File.Exists(FileName))
				return;
			foreach (string line in File.ReadAllLines(FileName))
			{
				if (line.StartsWith("["))
					Tabs.Add(new StandInToolBoxTab(this, line.Substring(1, line.Length - 2)));
				else if (line.Contains("="))
					Tabs[Tabs.Count - 1].Items.Add(line);
			}
		}

		internal void Save()
		{
			File.WriteAllLines(FileName, Tabs.SelectMany(tab => new[] { "[" + tab.Name + "]" }.Concat(tab.Items)));
		}

		public IEnumerator GetEnumerator() { return Tabs.ToList().GetEnumerator(); }

		public ToolBoxTab Add(string Name)
		{
			StandInToolBoxTab tab = new StandInToolBoxTab(this, Name);
			Tabs.Add(tab);
			Save();
			return tab;
		}

		public DTE DTE { get => throw new NotImplementedException(); }
		public ToolBox Parent { get => throw new NotImplementedException(); }
		public int Count { get => throw new NotImplementedException(); }
		public ToolBoxTab Item(object index) => throw new NotImplementedException();
	}

	/// <summary>
	/// A toolbox tab, which also serves as the collection of its own items.
	/// </summary>
	public class StandInToolBoxTab : ToolBoxTab, ToolBoxItems
	{
		private readonly StandInToolBoxTabs tabs;

		/// <summary>
		/// The tab's items, as "name=data"
		/// </summary>
		internal readonly List<string> Items = new List<string>();

		public StandInToolBoxTab(StandInToolBoxTabs tabs, string name)
		{
			this.tabs = tabs;
			Name = name;
		}

		public string Name { get; set; }
		public ToolBoxItems ToolBoxItems { get { return this; } }
		/// <summary>
		/// Does nothing, while Visual Studio's ToolBoxTab.Activate makes the tab the active one in
		/// the toolbox.
		/// </summary>
		public void Activate() { }

		public void Delete()
		{
			tabs.Tabs.Remove(this);
			tabs.Save();
		}

		/// <summary>
		/// Format is ignored and Data is kept only as text after an equals sign; null comes back,
		/// where Visual Studio returns the ToolBoxItem it added.
		/// </summary>
		public ToolBoxItem Add(string Name, object Data, vsToolBoxItemFormat Format)
		{
			Items.Add(Name + "=" + Data);
			tabs.Save();
			return null;
		}

		public ToolBoxTabs Collection { get => throw new NotImplementedException(); }
		public DTE DTE { get => throw new NotImplementedException(); }
		public bool ListView { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public ToolBoxTab Parent { get => throw new NotImplementedException(); }
		public int Count { get => throw new NotImplementedException(); }
		public ToolBoxItem SelectedItem { get => throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() => throw new NotImplementedException();
		public ToolBoxItem Item(object index) => throw new NotImplementedException();
	}

	public class StandInSolution : Solution, Solution2
	{
		/// <summary>
		/// Templates are not unpacked; the path only names the template.
		/// </summary>
		public string GetProjectTemplate(string TemplateName, string Language) { return Path.Combine(Language, TemplateName); }

		/// <summary>
		/// No project is made; the program does not use it.
		/// </summary>
		public Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { return null; }

		/// <summary>
		/// Does nothing; Visual Studio's Solution.Close closes the open solution, saving it first
		/// when SaveFirst is true.
		/// </summary>
		public void Close(bool SaveFirst) { }

		public DTE DTE { get => throw new NotImplementedException(); }
		public DTE Parent { get => throw new NotImplementedException(); }
		public int Count { get => throw new NotImplementedException(); }
		public string FileName { get => throw new NotImplementedException(); }
		public Properties Properties { get => throw new NotImplementedException(); }
		public bool IsDirty { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public string FullName { get => throw new NotImplementedException(); }
		public bool Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
		public Globals Globals { get => throw new NotImplementedException(); }
		public AddIns AddIns { get => throw new NotImplementedException(); }
		public object ExtenderNames { get => throw new NotImplementedException(); }
		public string ExtenderCATID { get => throw new NotImplementedException(); }
		public bool IsOpen { get => throw new NotImplementedException(); }
		public SolutionBuild SolutionBuild { get => throw new NotImplementedException(); }
		public Projects Projects { get => throw new NotImplementedException(); }
		public Project Item(object index) => throw new NotImplementedException();
		public IEnumerator GetEnumerator() => throw new NotImplementedException();
		public void SaveAs(string FileName) => throw new NotImplementedException();
		public Project AddFromFile(string FileName, bool Exclusive) => throw new NotImplementedException();
		public void Open(string FileName) => throw new NotImplementedException();
		public void Remove(Project proj) => throw new NotImplementedException();
		public string get_TemplatePath(string projectType) => throw new NotImplementedException();
		public object get_Extender(string extenderName) => throw new NotImplementedException();
		public void Create(string Destination, string Name) => throw new NotImplementedException();
		public ProjectItem FindProjectItem(string FileName) => throw new NotImplementedException();
		public string ProjectItemsTemplatePath(string ProjectKind) => throw new NotImplementedException();
		public Project AddSolutionFolder(string Name) => throw new NotImplementedException();
		public string GetProjectItemTemplate(string TemplateName, string Language) => throw new NotImplementedException();
	}

}
