using System;
using System.Drawing.Text;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QuickStart
{
	#region Application information class

	/// <summary>
	/// Application information class.
	/// </summary>
	internal abstract class Global
	{
		#region Construction

		/// <summary>
		/// Prevent instance creation.
		/// </summary>
		protected Global()
		{
		}

		#endregion

		#region Public static methods

		/// <summary>
		/// Initialize global information. Call this method when the application starts.
		/// </summary>
		public static void Init()
		{
		}

		#endregion

		#region Public static properties

		/// <summary>
		/// Returns the default C# code.
		/// </summary>
		public static string DefaultCSharpCode
		{
			// New nodes take this as their initial C# code, so they start with no C# code.
			get { return String.Empty; }
		}

		/// <summary>
		/// Returns the default Visual Basic code.
		/// </summary>
		public static string DefaultVBCode
		{
			// New nodes take this as their initial Visual Basic code, so they start with no Visual
			// Basic code.
			get { return String.Empty; }
		}

		/// <summary>
		/// Returns the namespace used for code snippets in C#.
		/// </summary>
		public static string SnippetNamespace
		{
			get { return "QuickStart.SnippetSandBox"; }
		}

		/// <summary>
		/// Title of the application.
		/// </summary>
		public static string Title
		{
			get
			{
				return "Quick Start";
			}
		}

		#endregion
	}
	#endregion
}
