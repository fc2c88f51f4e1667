' Reads one console line, encodes it as a Code39Extended barcode, saves typed.png and echoes the
' text.
Imports System
Imports Aspose.BarCode

Namespace QuickStart.SnippetSandBox
	Public Class Snippet
		Inherits SnippetBase

		Public Sub Run()
			Console.WriteLine("Type the text to encode and press Enter:")
			' ReadLine returns Nothing at end of input and an empty string for a blank line.
			Dim text As String = Console.ReadLine()
			Dim builder As New BarCodeBuilder()
			builder.SymbologyType = Symbology.Code39Extended
			builder.CodeText = text
			builder.Save("typed.png")
			Console.WriteLine("Saved typed.png: Code39Extended, " & text)
		End Sub
	End Class
End Namespace
