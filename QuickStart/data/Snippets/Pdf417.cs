/*
 * Saves pdf417.png, a Pdf417 symbol in 4 columns at error level 5, with modules 2 pixels wide and
 * 6 tall, since AspectRatio 3 times xDimension 2 replaces yDimension.
 */
using System;
using Aspose.BarCode;
using Aspose.BarCode.Windows.TwoD;

namespace QuickStart.SnippetSandBox
{
	public class Snippet : SnippetBase
	{
		public void Run()
		{
			BarCodeBuilder builder = new BarCodeBuilder();
			builder.SymbologyType = Symbology.Pdf417;
			builder.CodeText = "Pdf417 holds longer text in rows of codewords.";
			builder.Columns = 4;
			builder.Pdf417ErrorLevel = Pdf417ErrorLevel.Level5;
			builder.xDimension = 2;
			builder.AspectRatio = 3;
			builder.Save("pdf417.png");
			Console.WriteLine("Saved pdf417.png: Pdf417, 4 columns, level 5");
		}
	}
}
