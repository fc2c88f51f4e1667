' Renders an EAN13 barcode with a five-digit supplement drawn beside it and saves it as ean13.png.
Imports System
Imports Aspose.BarCode

Namespace QuickStart.SnippetSandBox
	Public Class Snippet
		Inherits SnippetBase

		Public Sub Run()
			Dim builder As New BarCodeBuilder()
			builder.SymbologyType = Symbology.EAN13
			' Twelve digits are given, and an EAN-13 symbol's thirteenth digit is a check digit
			' derived from them.
			builder.CodeText = "978030640615"
			builder.SupplementData = "51234"
			builder.SupplementSpace = 3
			builder.Save("ean13.png")
			Console.WriteLine("Saved ean13.png: EAN13 978030640615 with supplement 51234")
		End Sub
	End Class
End Namespace
