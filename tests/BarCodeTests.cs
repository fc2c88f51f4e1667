/*
 * Checks BarCodeBuilder and BarCodeControl from the outside. Build makes an image from a
 * symbology, a code text and optional settings, Read decodes it with ZXing, and Runs measures the
 * dark and light runs across one pixel row so that bar widths can be compared exactly. Most tests
 * compare decoded text, image sizes or pixel colours between a default build and one with a
 * setting changed; the last shows the control in a form and paints it into a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.BarCode;
using Aspose.BarCode.Drawing;
using Aspose.BarCode.Windows.Forms;
using Aspose.BarCode.Windows.OneD;
using Aspose.BarCode.Windows.TwoD;
using Xunit;
using ZXing;

public class BarCodeTests
{
	static Result Read(Bitmap image, bool startEnd = false)
	{
		// Extended mode makes ZXing decode full ASCII Code39 pairs, Codabar's start and stop
		// letters come back only when asked for, and TryHarder scans more thoroughly.
		var reader = new BarcodeReader();
		reader.Options.UseCode39ExtendedMode = true;
		reader.Options.ReturnCodabarStartEnd = startEnd;
		reader.Options.TryHarder = true;
		return reader.Decode(image);
	}

	/// <summary>Widths of the dark and light runs across row y, from the first dark pixel.</summary>
	static List<int> Runs(Bitmap image, int y)
	{
		// A pixel below half brightness counts as dark. last stays null through leading light
		// pixels, each change opens a new run and a trailing light run is dropped, so the list
		// starts and ends with a bar: light, dark, dark, light, dark, light gives 2, 1, 1. A row
		// with no dark pixel gives an empty list.
		var runs = new List<int>();
		bool? last = null;
		for (int x = 0; x < image.Width; x++)
		{
			bool dark = image.GetPixel(x, y).GetBrightness() < 0.5;
			if (last == null && !dark) continue;
			if (dark != last) runs.Add(0);
			runs[runs.Count - 1]++;
			last = dark;
		}
		if (last == false) runs.RemoveAt(runs.Count - 1);
		return runs;
	}

	static Bitmap Build(Symbology symbology, string text, Action<BarCodeBuilder> set = null)
	{
		var builder = new BarCodeBuilder { SymbologyType = symbology, CodeText = text };
		set?.Invoke(builder);
		return builder.BarCodeImage;
	}

	/// <summary>
	/// Expected texts include the check digits that EAN, UPC and Bookland add; BooklandEAN turns
	/// the hyphenated ISBN into 978, its first nine digits and a new check digit.
	/// </summary>
	[Theory]
	[InlineData(Symbology.Code39Standard, "CODE-39 $/+%", "CODE-39 $/+%")]
	[InlineData(Symbology.Code39Extended, "Code39 ext!", "Code39 ext!")]
	[InlineData(Symbology.Code93Standard, "CODE93", "CODE93")]
	[InlineData(Symbology.Code93Extended, "Code93 ext", "Code93 ext")]
	[InlineData(Symbology.Codabar, "1234-5678", "1234-5678")]
	[InlineData(Symbology.Code128, "Hello 128", "Hello 128")]
	[InlineData(Symbology.Interleaved2of5, "123456", "123456")]
	[InlineData(Symbology.EAN8, "1234567", "12345670")]
	[InlineData(Symbology.EAN13, "590123412345", "5901234123457")]
	[InlineData(Symbology.UPCA, "01234567890", "012345678905")]
	[InlineData(Symbology.UPCE, "0123456", "01234565")]
	[InlineData(Symbology.BooklandEAN, "0-306-40615-2", "9780306406157")]
	[InlineData(Symbology.Pdf417, "Pdf417 text", "Pdf417 text")]
	public void BuilderImageDecodesToCodeText(Symbology symbology, string text, string decoded)
	{
		Assert.Equal(decoded, Read(Build(symbology, text))?.Text);
	}

	[Fact]
	public void Code11AndStandard2of5DrawTheirBarsWithCheckCharacters()
	{
		// Code11 "1" and its C check character 1 between the start and stop characters.
		var code11 = Runs(Build(Symbology.Code11, "1", b => b.EnableChecksum = true), 20);
		// Row 20 lies within the bars, which span rows 10 to 49 with the default 10-pixel top
		// margin and 40-pixel bar height.
		Assert.Equal(new[] { 1, 1, 2, 2, 1, 1, 2, 1, 1, 1, 2, 1, 2, 1, 1, 1, 2, 1, 1, 1, 2, 2, 1 }, code11);
		// Standard 2 of 5 "1" and its check digit 7: bars only carry data, wide three times narrow.
		var twoOfFive = Runs(Build(Symbology.Standard2of5, "1", b => { b.EnableChecksum = true; b.xDimension = 2; }), 20);
		// At xDimension 2 a wide bar is 6 pixels, a narrow one 2 and every space 2; each pattern
		// digit becomes a bar and a space, and Take drops the last space, which Runs removes as
		// trailing light: "110" gives 6, 2, 6, 2, 2.
		var bars = "110" + "10001" + "00011" + "101";
		Assert.Equal(bars.SelectMany(c => new[] { c == '1' ? 6 : 2, 2 }).Take(bars.Length * 2 - 1), twoOfFive);
	}

	[Fact]
	public void ChecksumIsAddedOnlyWhenEnabled()
	{
		// The decoded text carries the check character, so W shows up only with EnableChecksum.
		Assert.Equal("CODE39", Read(Build(Symbology.Code39Standard, "CODE39"))?.Text);
		Assert.Equal("CODE39W", Read(Build(Symbology.Code39Standard, "CODE39", b => b.EnableChecksum = true))?.Text);
		// Five digits plus the check digit 7 make the even count that Interleaved 2 of 5 pairs up.
		Assert.Equal("123457", Read(Build(Symbology.Interleaved2of5, "12345", b => b.EnableChecksum = true))?.Text);
		// Full ASCII Code39 takes its check character over the pair "+A" that it writes for 'a'.
		Assert.Equal("a8", Read(Build(Symbology.Code39Extended, "a", b => b.EnableChecksum = true))?.Text);
	}

	[Fact]
	public void Code128CodeSetAndCodabarSymbolsAreUsed()
	{
		var setC = Build(Symbology.Code128, "123456", b => b.Code128CodeSet = Code128CodeSet.CodeC);
		var setB = Build(Symbology.Code128, "123456", b => b.Code128CodeSet = Code128CodeSet.CodeB);
		// Code set C packs two digits into each symbol character, so the same digits give a
		// narrower image than set B.
		Assert.True(setC.Width < setB.Width);
		Assert.Equal("123456", Read(setC)?.Text);
		Assert.Equal("123456", Read(setB)?.Text);
		var codabar = Build(Symbology.Codabar, "1234", b => { b.CodabarStartSymbol = CodabarSymbol.B; b.CodabarStopSymbol = CodabarSymbol.D; });
		// Read with start and end kept, so the chosen B and D letters show around the digits.
		Assert.Equal("B1234D", Read(codabar, true)?.Text);
	}

	[Theory]
	[InlineData("12")]
	[InlineData("51234")]
	public void SupplementFollowsTheSymbol(string supplement)
	{
		var image = Build(Symbology.EAN13, "590123412345", b => b.SupplementData = supplement);
		var result = Read(image);
		Assert.Equal("5901234123457", result.Text);
		// ZXing reports the 2- or 5-digit add-on in its metadata, apart from the main text.
		Assert.Equal(supplement, result.ResultMetadata[ResultMetadataType.UPC_EAN_EXTENSION]);
		Assert.True(image.Width > Build(Symbology.EAN13, "590123412345").Width + 20);
	}

	[Fact]
	public void EscapesAreReadOnlyWhenEnabled()
	{
		// With EnableEscape the backslash and t become a tab; without it they are encoded as
		// typed.
		Assert.Equal("A\tB", Read(Build(Symbology.Code128, "A\\tB", b => b.EnableEscape = true))?.Text);
		Assert.Equal("A\\tB", Read(Build(Symbology.Code128, "A\\tB"))?.Text);
	}

	[Fact]
	public void RequestedSizeGrowsToFit()
	{
		// 100 mm at 96 dpi is 378 pixels; 5 mm is too small for the symbol and grows.
		var large = Build(Symbology.Code128, "SIZE", b => { b.ImageWidth = 100; b.ImageHeight = 30; });
		// 30 mm is 113 pixels, more than the symbol needs, so both requests are kept as given.
		Assert.Equal(new Size(378, 113), large.Size);
		Assert.Equal("SIZE", Read(large)?.Text);
		// 5 mm is 19 pixels, less than the symbol needs, so the width falls back to the default
		// build's.
		var small = Build(Symbology.Code128, "SIZE", b => b.ImageWidth = 5);
		Assert.Equal(Build(Symbology.Code128, "SIZE").Width, small.Width);
	}

	[Theory]
	[InlineData(Symbology.EAN13, "abc")]
	[InlineData(Symbology.Code39Standard, "lower")]
	[InlineData(Symbology.Code128, "")]
	[InlineData(Symbology.Code11, "12A")]
	public void RefusedCodeTextThrowsSayingWhy(Symbology symbology, string text)
	{
		var builder = new BarCodeBuilder { SymbologyType = symbology, CodeText = text };
		// Both the image property and Save refuse the text, and the message begins with the
		// symbology's name.
		var error = Assert.Throws<ArgumentException>(() => builder.BarCodeImage);
		Assert.Contains(symbology + " can't encode", error.Message);
		Assert.Throws<ArgumentException>(() => builder.Save(new MemoryStream(), ImageFormat.Png));
	}

	[Fact]
	public void SavesToFileByNameOrFormatAndToStream()
	{
		var builder = new BarCodeBuilder { SymbologyType = Symbology.Code128, CodeText = "SAVED" };
		// A fresh directory under the temp path keeps these files apart from other runs.
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(dir);
		builder.Save(Path.Combine(dir, "a.bmp"));
		// The explicit format wins over the .img extension, while a.bmp chose the BMP encoder by
		// its name.
		builder.Save(Path.Combine(dir, "b.img"), ImageFormat.Jpeg);
		var stream = new MemoryStream();
		builder.Save(stream, ImageFormat.Png);
		// Rewound so that Bitmap reads the PNG from its start.
		stream.Position = 0;
		using (var bmp = new Bitmap(Path.Combine(dir, "a.bmp")))
		using (var jpeg = new Bitmap(Path.Combine(dir, "b.img")))
		using (var png = new Bitmap(stream))
		{
			Assert.Equal(ImageFormat.Bmp, bmp.RawFormat);
			Assert.Equal(ImageFormat.Jpeg, jpeg.RawFormat);
			Assert.Equal(ImageFormat.Png, png.RawFormat);
			foreach (var image in new[] { bmp, jpeg, png })
				Assert.Equal("SAVED", Read(image)?.Text);
		}
		Directory.Delete(dir, true);
	}

	[Fact]
	public void SettingsShowInTheImage()
	{
		var plain = Build(Symbology.Code128, "SET", b => b.CodeLocation = CodeLocation.None);
		var set = Build(Symbology.Code128, "SET", b =>
		{
			b.CodeLocation = CodeLocation.None;
			b.ForeColor = Color.Red;
			b.BackColor = Color.Yellow;
			b.xDimension = 2;
			b.BarHeight = 60;
			b.Margins = new Margins { Left = 30, Top = 5, Right = 30, Bottom = 5 };
			b.BorderVisible = true;
			b.BorderWidth = 3;
			b.BorderColor = Color.Blue;
		});
		// With CodeLocation.None the default image is the symbol plus 10-pixel margins each side,
		// so plain.Width minus 20 is the symbol at xDimension 1; doubled and with 30-pixel margins
		// it gives the new width, and 5 + 60 + 5 the height.
		Assert.Equal((plain.Width - 20) * 2 + 60, set.Width);
		Assert.Equal(70, set.Height);
		// (1, 1) lies inside the 3-pixel border, (20, 30) in the left margin, and (30, 30) on the
		// first bar, right after the 30-pixel margin.
		Assert.Equal(Color.Blue.ToArgb(), set.GetPixel(1, 1).ToArgb());
		Assert.Equal(Color.Yellow.ToArgb(), set.GetPixel(20, 30).ToArgb());
		Assert.Equal(Color.Red.ToArgb(), set.GetPixel(30, 30).ToArgb());

		// The code text above, below or not at all, in its colour.
		var above = Build(Symbology.Code128, "SET", b => { b.CodeLocation = CodeLocation.Above; b.CodeTextColor = Color.Green; });
		Assert.True(above.Height > plain.Height + 10);
		Assert.Equal("SET", Read(above)?.Text);
		// The coloured code text must put a pixel that is neither white nor black into the top 20
		// rows.
		Assert.Contains(Enumerable.Range(0, above.Width).SelectMany(x => Enumerable.Range(0, 20).Select(y => above.GetPixel(x, y).ToArgb())), c => c != Color.White.ToArgb() && c != Color.Black.ToArgb());

		// A code text space of 12 instead of the default 2 adds 10 pixel rows.
		Assert.Equal(10, Build(Symbology.Code128, "SET", b => b.CodeTextSpace = 12).Height - Build(Symbology.Code128, "SET").Height);
		// 12 mm between the symbol and its supplement is 45 pixels at 96 dpi, the default 2 mm 8.
		Assert.Equal(37, Build(Symbology.EAN8, "1234567", b => { b.SupplementData = "12"; b.SupplementSpace = 12; }).Width - Build(Symbology.EAN8, "1234567", b => b.SupplementData = "12").Width);

		// Wide elements follow the ratio; Pdf417's settings change the symbol, which still reads.
		Assert.True(Build(Symbology.Code39Standard, "R", b => b.WideNarrowRatio = 2).Width < Build(Symbology.Code39Standard, "R").Width);
		var pdf = Build(Symbology.Pdf417, "Pdf417 settings", b => b.CodeLocation = CodeLocation.None);
		var pdfSet = Build(Symbology.Pdf417, "Pdf417 settings", b => { b.CodeLocation = CodeLocation.None; b.Columns = 2; b.yDimension = 4; b.Pdf417ErrorLevel = Pdf417ErrorLevel.Level4; });
		var truncated = Build(Symbology.Pdf417, "Pdf417 settings", b => { b.CodeLocation = CodeLocation.None; b.Pdf417Truncate = true; });
		var tall = Build(Symbology.Pdf417, "Pdf417 settings", b => { b.CodeLocation = CodeLocation.None; b.AspectRatio = 6; });
		// AspectRatio 6 at xDimension 1 makes rows 6 pixels tall instead of yDimension's 3,
		// doubling the symbol height once the 20 pixels of margin are taken off.
		Assert.Equal((pdf.Height - 20) * 2, tall.Height - 20);
		// Two columns take more rows but less width, and truncation makes the symbol narrower.
		Assert.True(pdfSet.Height > pdf.Height && pdfSet.Width < pdf.Width && truncated.Width < pdf.Width);
		Assert.Equal("Pdf417 settings", Read(pdfSet)?.Text);
		Assert.Equal("Pdf417 settings", Read(truncated)?.Text);
	}

	[Fact]
	public void CaptionsAreDrawnAboveAndBelow()
	{
		var plain = Build(Symbology.Code128, "CAPTION");
		var image = Build(Symbology.Code128, "CAPTION", b =>
		{
			b.CaptionAbove = new Caption { Text = "Above", ForeColor = Color.Red, Space = 4 };
			b.CaptionBelow = new Caption { Text = "Below", ForeColor = Color.Blue, TextAlign = StringAlignment.Near };
		});
		// The two captions and their spaces make the image at least 20 pixels taller, and the
		// symbol still reads.
		Assert.True(image.Height > plain.Height + 20);
		Assert.Equal("CAPTION", Read(image)?.Text);
		var hidden = Build(Symbology.Code128, "CAPTION", b => b.CaptionAbove = new Caption { Text = "Above", Visible = false });
		// An invisible caption is dropped before layout, so the size doesn't change.
		Assert.Equal(plain.Size, hidden.Size);
	}

	[Fact]
	public void ControlPaintsRepaintsAndStaysBlankOnRefusedText()
	{
		var control = new BarCodeControl { Size = new Size(300, 120), CodeText = "FORM", ForeColor = Color.Navy, BackColor = Color.Ivory };
		Assert.Equal(Color.Navy, control.ForeColor);
		Assert.Equal(Color.Ivory, control.BackColor);
		var form = new Form();
		form.Controls.Add(control);
		form.Show();
		int invalidated = 0;
		// Counts repaint requests from here on; one setting change should cause exactly one.
		control.Invalidated += (s, e) => invalidated++;
		control.SymbologyType = Symbology.Code39Standard;
		Assert.Equal(1, invalidated);
		var painted = new Bitmap(300, 120);
		control.DrawToBitmap(painted, new Rectangle(0, 0, 300, 120));
		Assert.Equal("FORM", Read(painted)?.Text);
		// The control around the image is painted in the barcode's background color.
		Assert.Equal(Color.Ivory.ToArgb(), painted.GetPixel(299, 119).ToArgb());
		var stream = new MemoryStream();
		control.Save(stream, ImageFormat.Png);
		Assert.Equal("FORM", Read(new Bitmap(stream))?.Text);

		// EAN13 refuses the text FORM, so the control paints no bars and row 30 holds no dark run.
		control.SymbologyType = Symbology.EAN13;
		var blank = new Bitmap(300, 120);
		control.DrawToBitmap(blank, new Rectangle(0, 0, 300, 120));
		Assert.Empty(Runs(blank, 30));
		form.Close();
	}
}
