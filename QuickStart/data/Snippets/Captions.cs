/*
 * Builds a Code128 image of COLOURS in navy on light yellow, with a dark red caption above, a
 * caption below aligned to the far side and a dashed border, and saves it as captions.png in the
 * working directory.
 */
using System;
using System.Drawing;
using Aspose.BarCode;
using Aspose.BarCode.Drawing;

namespace QuickStart.SnippetSandBox
{
	public class Snippet : SnippetBase
	{
		public void Run()
		{
			BarCodeBuilder builder = new BarCodeBuilder();
			builder.SymbologyType = Symbology.Code128;
			builder.CodeText = "COLOURS";
			builder.ForeColor = Color.Navy;
			builder.BackColor = Color.LightYellow;
			builder.CaptionAbove = new Caption { Text = "Caption above", ForeColor = Color.DarkRed };
			builder.CaptionBelow = new Caption { Text = "Caption below", TextAlign = StringAlignment.Far };
			builder.BorderVisible = true;
			builder.BorderDashStyle = BorderDashStyle.Dash;
			builder.Save("captions.png");
			Console.WriteLine("Saved captions.png: Code128 with captions and a dashed border");
		}
	}
}
