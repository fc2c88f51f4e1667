using System;
using EnvDTE;
using EnvDTE80;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;

namespace InstallToolboxControls
{
	/// <summary>
	/// Task represents all necessary information for an install/uninstall operation
	/// </summary>
	public sealed class Task
	{

		/// <summary>
		/// Holds the assembly name that contains the control to be added to the toolbox
		/// </summary>
		public string AssemblyPath;
		/// <summary>
		/// Holds a flag indicating whether this task is an uninstall operation
		/// </summary>
		public bool IsUninstallation;
		/// <summary>
		/// Holds the name of the project template that contains the control
		/// </summary>
		public string ProjectTemplate;
		/// <summary>
		/// Holds the target toolbox tab name where the control will be placed
		/// </summary>
		public string ToolboxTab;
	}

	/// <summary>
	/// Interface for the COM IMessageFilter interface which is a documented but not cataloged interface.
	/// We must define our own declaration for our environment to enable it.
	/// </summary>
	/// 
	[
	ComImport(),
	Guid("00000016-0000-0000-C000-000000000046"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	interface IOleMessageFilter
	{
		/// <summary>
		/// PreserveSig keeps the int return as the raw COM result, so these values reach COM
		/// unchanged instead of becoming exceptions.
		/// </summary>
		[PreserveSig]
		int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);

		[PreserveSig]
		int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);

		[PreserveSig]
		int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
	}

	/// <summary>
	/// Base program class
	/// </summary>
	public class Program : IOleMessageFilter
	{
		/// <summary>
		/// The message filter is registered for the calling thread, which must be single-threaded
		/// apartment; Main is marked STAThread for this.
		/// </summary>
		[DllImport("ole32.dll")]
		private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

		/// <summary>
		/// Holds the DTE automation object
		/// </summary>
		private static DTE DesignTimeEnvironment;
		/// <summary>
		/// Holds a reference to the progress indicator form that uses Visual Studio 2005 user interface
		/// </summary>
		private static Form1 InstallProgressForm;
		/// <summary>
		/// Holds a list of the different tasks necessary to install or uninstall controls to the toolbox
		/// </summary>
		private static ArrayList InstallTaskList;
		/// <summary>
		/// Holds whether the progress indicator form must be displayed
		/// </summary>
		private static bool IsProgressVisible;
		/// <summary>
		/// Helds a list of the projects associated with the currently open solution
		/// </summary>
		private static ArrayList SolutionProjects;

		static Program()
		{
			InstallTaskList = new ArrayList();
			SolutionProjects = new ArrayList();
			IsProgressVisible = true;
		}

		/// <summary>
		/// Program class constructor
		/// </summary>
		public Program()
		{
			//create an instance of Visual Studio
			Type DevVisualStudioType;

			// Creates a new Visual Studio 2005 automation instance rather than attaching to a
			// running one. If the ProgID is not registered the type is null and CreateInstance
			// throws. The setting DteType, where the config has it, names the type to use instead.
			string standInType = System.Configuration.ConfigurationManager.AppSettings["DteType"];
			DevVisualStudioType = standInType != null ? Type.GetType(standInType, true) : Type.GetTypeFromProgID("VisualStudio.DTE.8.0");
			DesignTimeEnvironment = (DTE)Activator.CreateInstance(DevVisualStudioType, true);
		}

		/// <summary>
		/// Front-end method that spawns the tasks
		/// </summary>
		/// <param name="args"></param>
		[STAThread]
		static void Main(string[] args)
		{
			string strCurrentDirectory;		//stores path of the current exe
			Task t;

			//fill the list of installation tasks
				t = new Task();
				// The uninstall tasks are queued first, and tasks run in list order, so each tab
				// is removed before its controls are added again.
				t.IsUninstallation = true;
				t.ToolboxTab = "Aspose.BarCode";
				InstallTaskList.Add(t);
			
				t = new Task();
				t.IsUninstallation = true;
				t.ToolboxTab = "Aspose.BarCode.Compact";
				InstallTaskList.Add(t);

			// Assemblies are resolved against the executable's folder, whatever the working directory.
			strCurrentDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

			t = new Task();
			t.AssemblyPath = strCurrentDirectory + "\\Aspose.BarCode.dll";
			t.ToolboxTab = "Aspose.BarCode";
			t.ProjectTemplate = "WindowsApplication.zip";
			InstallTaskList.Add(t);

			
			t = new Task();
			t.AssemblyPath = strCurrentDirectory + "\\Aspose.BarCode.Compact.dll";
			t.ToolboxTab = "Aspose.BarCode.Compact";
			t.ProjectTemplate = "PocketPC2003-WindowsApplication.zip";
			InstallTaskList.Add(t);


			//display visual heads up on status
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			InstallProgressForm = new Form1();
			// Five steps are reserved per task, so four tasks give a Maximum of 20. Install
			// advances five and Uninstall two, so the bar reaches 14 and the end of Main fills the
			// rest.
			InstallProgressForm.ToolboxProgressBar.Maximum = InstallTaskList.Count * 5;
			InstallProgressForm.Show();
			// Lets the form paint before the long blocking automation calls begin.
			System.Windows.Forms.Application.DoEvents();

			//begin installation
			Program prog = new Program();
			// From here on, calls rejected while Visual Studio is busy are retried instead of
			// failing.
			prog.Initialize();
			try
			{
				//cycle through the list of tasks
				foreach (Task task in InstallTaskList)
				{
					if (task.IsUninstallation)
						prog.Uninstall(task.ToolboxTab);
					else
						prog.Install(task.ProjectTemplate, task.AssemblyPath, task.ToolboxTab);
				}
				//end installation
				if ( IsProgressVisible )
				{
					InstallProgressForm.ToolboxProgressBar.Value = InstallProgressForm.ToolboxProgressBar.Maximum;
					System.Windows.Forms.Application.DoEvents();
				}
			}
			finally
			{
				// Also when a task throws, Visual Studio is released and the filter removed.
				prog.Dispose();
			}
			// Collects and finalizes leftover COM wrappers, such as toolbox windows and tabs,
			// before the process exits.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			if ( IsProgressVisible )
			{
				InstallProgressForm.Hide();
				System.Windows.Forms.Application.DoEvents();
				InstallProgressForm.Dispose();
			}
			
		}

		/// <summary>
		/// Handle any incoming call from Visual Studio
		/// </summary>
		/// <param name="dwCallType"></param>
		/// <param name="hTaskCaller"></param>
		/// <param name="dwTickCount"></param>
		/// <param name="lpInterfaceInfo"></param>
		/// <returns></returns>
		public int HandleInComingCall(int dwCallType, System.IntPtr hTaskCaller, int dwTickCount, System.IntPtr lpInterfaceInfo)
		{
			// Zero accepts every incoming call.
			return 0;
		}

		/// <summary>
		/// Provide an control to retry a failed call or suppress it
		/// </summary>
		/// <param name="hTaskCallee"></param>
		/// <param name="dwTickCount"></param>
		/// <param name="dwRejectType"></param>
		/// <returns></returns>
		public int RetryRejectedCall(System.IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
		{
			// Reject type 2 means the server is busy. Any return from 0 to 99 retries the call
			// immediately, while -1 makes the call fail.
			if (dwRejectType == 2)
				//Server call is retried
				return 50;
			//cancel the call
			return -1;
		}

		/// <summary>
		/// Allows a COM component to process Windows messages while the component is waiting for a reply or notifications from an external process
		/// </summary>
		/// <param name="hTaskCallee"></param>
		/// <param name="dwTickCount"></param>
		/// <param name="dwPendingType"></param>
		/// <returns></returns>
		public int MessagePending(System.IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
		{
			//wait with default processing
			return 2;
		}
		
		/// <summary>
		/// Register the interface that will be activated
		/// </summary>
		public void Initialize()
		{
			IOleMessageFilter oldFilter;
			// The previous filter is not kept; Dispose registers null instead of restoring it.
			CoRegisterMessageFilter(this, out oldFilter);
		}

		/// <summary>
		/// Install controls to the toolbox
		/// </summary>
		/// <param name="projectTemplate"></param>
		/// <param name="assemblyPath"></param>
		/// <param name="toolboxTabName"></param>
		public void Install(string projectTemplate, string assemblyPath, string toolboxTabName)
		{
			string projectName;	//a random name, of the project and of its folder
			string destination;	//complete path name where project will be placed
			string tempPath;	//the path where the temporary project will be placed
			EnvDTE80.Solution2 mySolution2;	//represents the current solution			
			string projectTemplatePath;		//the path of the project template			
			
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			System.Windows.Forms.Application.DoEvents();
			// The unique temporary file name becomes both the project name and its folder, so
			// repeated runs do not collide.
			projectName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
			tempPath = Path.GetTempPath();
			// GetTempPath ends with a backslash, so plain concatenation gives a valid path.
			destination = tempPath + projectName;

			//set the solution
			mySolution2 = DesignTimeEnvironment.Solution as Solution2;
			// Each task pairs its assembly with a template of the matching platform; the project
			// built from it is open while the items are added.
			projectTemplatePath = mySolution2.GetProjectTemplate(projectTemplate, "CSharp");
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			System.Windows.Forms.Application.DoEvents();
			//add determined template to a temporary folder
			mySolution2.AddFromTemplate(projectTemplatePath, destination, projectName, false);
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			System.Windows.Forms.Application.DoEvents();
			//use the Visual Studio .Net 2002 documented method of placing the assembly into the toolbox
			Window win = DesignTimeEnvironment.Windows.Item( Constants.vsWindowKindToolbox );
			ToolBox tbx = (ToolBox) win.Object;
			ToolBoxTab tab = null;
			
			//search for the proper control in the provided toolbox tab name
			foreach (ToolBoxTab t in tbx.ToolBoxTabs)
			{
				// Names are compared exactly and case-sensitively, and the first matching tab
				// wins.
				if (t.Name == toolboxTabName)
				{
					tab = t;
					break;
				}
			}
			//if a maching tabname is not found then create one
			if (tab == null)
			{
				tab = tbx.ToolBoxTabs.Add(toolboxTabName);
			}
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			System.Windows.Forms.Application.DoEvents();
			//add each toolbox contorl with the appropriate signature
			tab.Activate();

			
			// With the .NET component format, the data argument is the assembly path.
			tab.ToolBoxItems.Add( "MyUserControl", assemblyPath, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent );
			
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Remove controls from the toolbox
		/// </summary>
		/// <param name="toolboxTabName"></param>
		public void Uninstall(string toolboxTabName)
		{
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			// The bar advances two steps whether or not the tab exists.
			System.Windows.Forms.Application.DoEvents();
			//assume the tab does not exist and remove it if it is found
			//use the Visual Studio .Net 2002 documented method of placing the removing the assembly from the toolbox		
			Window win = DesignTimeEnvironment.Windows.Item( Constants.vsWindowKindToolbox );		
			ToolBox tbx = (ToolBox) win.Object;
			ToolBoxTab tab = null;

			//search for the proper control in the provided toolbox tab name
			foreach (ToolBoxTab t in tbx.ToolBoxTabs)
			{
				if (t.Name == toolboxTabName)
				{
					tab = t;
					break;
				}
			}
			
			//if the tab exists then remove it
			if (tab != null)
			{
				tab.Activate();
				tab.Delete();
			}
			//increase progress indicator
			InstallProgressForm.ToolboxProgressBar.Value += 1;
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Class cleanup
		/// </summary>
		public void Dispose()
		{
			try{
			// Suppressed first so the finalizer does not run this cleanup a second time.
			GC.SuppressFinalize(this);
			DesignTimeEnvironment.Solution.Close(false);
			Marshal.ReleaseComObject(DesignTimeEnvironment);
			IOleMessageFilter oldFilter;
			// Passing null removes the filter from this thread.
			CoRegisterMessageFilter(null, out oldFilter);
			}catch{}
		}

		/// <summary>
		/// Class destructor
		/// </summary>
		~Program()
		{
			// Runs only if Dispose was never called.
			Dispose();
		}
	}
}
