using System.Drawing;

namespace Toolbox
{
	/// <summary>
	/// The images of Form1, embedded in the program.
	/// </summary>
	internal static class InstallToolboxControls_Form1
	{
		/// <summary>
		/// The picture beside the progress text: a blank 53x33 placeholder.
		/// </summary>
		internal static Bitmap VS2005
		{
			get { return new Bitmap(typeof(InstallToolboxControls_Form1).Assembly.GetManifestResourceStream("Toolbox.VS2005.png")); }
		}
	}
}
