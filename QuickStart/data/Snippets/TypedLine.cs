/*
 * Encodes one line typed at the console as Code39Extended, saves it as typed.png and echoes the
 * text.
 */
using System;
using Aspose.BarCode;

namespace QuickStart.SnippetSandBox
{
	public class Snippet : SnippetBase
	{
		public void Run()
		{
			Console.WriteLine("Type the text to encode and press Enter:");
			string text = Console.ReadLine();
			BarCodeBuilder builder = new BarCodeBuilder();
			builder.SymbologyType = Symbology.Code39Extended;
			builder.CodeText = text;
			builder.Save("typed.png");
			Console.WriteLine("Saved typed.png: Code39Extended, " + text);
		}
	}
}
