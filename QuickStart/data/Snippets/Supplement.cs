/*
 * Saves an EAN13 from 12 digits, the check digit left to the encoder, with the supplement 51234
 * placed 3 mm, 11 pixels, to its right.
 */
using System;
using Aspose.BarCode;

namespace QuickStart.SnippetSandBox
{
	public class Snippet : SnippetBase
	{
		public void Run()
		{
			BarCodeBuilder builder = new BarCodeBuilder();
			builder.SymbologyType = Symbology.EAN13;
			builder.CodeText = "978030640615";
			builder.SupplementData = "51234";
			builder.SupplementSpace = 3;
			builder.Save("ean13.png");
			Console.WriteLine("Saved ean13.png: EAN13 978030640615 with supplement 51234");
		}
	}
}
