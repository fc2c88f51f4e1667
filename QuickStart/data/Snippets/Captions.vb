' Builds a styled Code128 barcode for COLOURS with navy bars on light yellow, captions above and
' below and a dashed border, then saves it as captions.png and reports this on the console.
Imports System
Imports System.Drawing
Imports Aspose.BarCode
Imports Aspose.BarCode.Drawing

Namespace QuickStart.SnippetSandBox
	Public Class Snippet
		Inherits SnippetBase

		Public Sub Run()
			Dim builder As New BarCodeBuilder()
			builder.SymbologyType = Symbology.Code128
			builder.CodeText = "COLOURS"
			builder.ForeColor = Color.Navy
			builder.BackColor = Color.LightYellow
			builder.CaptionAbove = New Caption With {.Text = "Caption above", .ForeColor = Color.DarkRed}
			' Far aligns the lower caption to the right edge for left-to-right text, while the
			' upper caption keeps its default alignment.
			builder.CaptionBelow = New Caption With {.Text = "Caption below", .TextAlign = StringAlignment.Far}
			builder.BorderVisible = True
			builder.BorderDashStyle = BorderDashStyle.Dash
			builder.Save("captions.png")
			Console.WriteLine("Saved captions.png: Code128 with captions and a dashed border")
		End Sub
	End Class
End Namespace
