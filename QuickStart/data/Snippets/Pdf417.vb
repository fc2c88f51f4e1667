' Encodes one sentence as a Pdf417 symbol with four data columns and error-correction level 5,
' sets module size and row shape, and saves pdf417.png.
Imports System
Imports Aspose.BarCode
Imports Aspose.BarCode.Windows.TwoD

Namespace QuickStart.SnippetSandBox
	Public Class Snippet
		Inherits SnippetBase

		Public Sub Run()
			Dim builder As New BarCodeBuilder()
			builder.SymbologyType = Symbology.Pdf417
			builder.CodeText = "Pdf417 holds longer text in rows of codewords."
			builder.Columns = 4
			' Higher levels add more error-correction codewords, which enlarges the symbol.
			builder.Pdf417ErrorLevel = Pdf417ErrorLevel.Level5
			builder.xDimension = 2
			builder.AspectRatio = 3
			builder.Save("pdf417.png")
			Console.WriteLine("Saved pdf417.png: Pdf417, 4 columns, level 5")
		End Sub
	End Class
End Namespace
