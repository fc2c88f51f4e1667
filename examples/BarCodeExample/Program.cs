using System;
using System.Windows.Forms;
using Aspose.BarCode;
using Aspose.BarCode.Windows.Forms;

namespace BarCodeExample
{
	/// <summary>
	/// Usage: BarCodeExample.exe SYMBOLOGY CODETEXT FILE
	/// Saves the barcode to FILE, then shows it in a BarCodeControl.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Symbology symbology = (Symbology)Enum.Parse(typeof(Symbology), args[0]);
			BarCodeBuilder builder = new BarCodeBuilder();
			builder.SymbologyType = symbology;
			builder.CodeText = args[1];
			builder.Save(args[2]);
			Console.WriteLine("Saved " + args[2]);

			BarCodeControl control = new BarCodeControl { Dock = DockStyle.Fill };
			control.SymbologyType = symbology;
			control.CodeText = args[1];
			Form form = new Form { Text = args[0] + ": " + args[1], Width = 400, Height = 250 };
			form.Controls.Add(control);
			Application.Run(form);
		}
	}
}
