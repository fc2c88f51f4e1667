/*
 * Turns the settings in its public fields into a barcode bitmap. Encode passes the code text,
 * unescaped when EnableEscape is set, to Symbol.Encode, which yields either a grid of modules for
 * a 2D symbol or alternating bar and space widths, plus an optional supplement, for a 1D one.
 * Save() then measures the visible captions and code text on a scratch graphics, sizes the image
 * from the symbol, texts and margins, centres the content, and paints background, texts, symbol
 * and border in that order. BarWidth and every Save call encode afresh, so a changed field shows
 * on the next call; the other Save overloads only write out a bitmap from Save().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Aspose.BarCode.Drawing;
using Aspose.BarCode.Windows.BarCodes;
using Aspose.BarCode.Windows.OneD;
using Aspose.BarCode.Windows.TwoD;

namespace Aspose.BarCode.Windows
{
	/// <summary>
	/// The drawing engine behind BarCodeBuilder and BarCodeControl: holds their settings, has the
	/// symbology's encoder turn the code text into bars or modules, and draws those with the code
	/// text, the captions, the margins and the border.
	/// </summary>
	internal sealed class BarCodeGenerator
	{
		/// <summary>
		/// Dots per inch of the images made; millimetre settings are converted at it.
		/// </summary>
		private const float Resolution = 96f;

		public Symbology SymbologyType = Symbology.Code128;
		public string CodeText = "";
		public bool EnableEscape;
		public Font CodeTextFont = new Font(FontFamily.GenericSansSerif, 9f);
		public Color CodeTextColor = Color.Black;
		public CodeLocation CodeLocation = CodeLocation.Below;
		public int CodeTextSpace = 2;
		public StringAlignment CodeTextAlignment = StringAlignment.Center;
		/// <summary>
		/// Requested image size in millimetres, converted to pixels at Resolution in Save; 0
		/// requests nothing and leaves the needed size.
		/// </summary>
		public int BarCodeImageWidth;
		public int BarCodeImageHeight;
		public int BorderWidth = 1;
		public bool BorderVisible;
		public Color BorderColor = Color.Black;
		public BorderDashStyle BorderDashStyle = BorderDashStyle.Solid;
		public CodabarSymbol CodabarStartSymbol = CodabarSymbol.A;
		public CodabarSymbol CodabarStopSymbol = CodabarSymbol.A;
		public Code128CodeSet CodeType = Code128CodeSet.Auto;
		/// <summary>
		/// Pixel width of one module in both 1D and 2D symbols; Save multiplies every column count
		/// or bar width by it.
		/// </summary>
		public int xDimension = 1;
		/// <summary>
		/// Pixel height of a 2D module row, used only while AspectRatio is 0 or less.
		/// </summary>
		public int yDimension = 3;
		/// <summary>
		/// Pixel height of 1D bars; a 2D symbol's height comes from its rows instead.
		/// </summary>
		public int BarHeight = 40;
		public Color ForeColor = Color.Black;
		public Color BackColor = Color.White;
		public bool EnableChecksum;
		/// <summary>
		/// When above 0, sets the 2D row height to xDimension times this, rounded: xDimension 2 and
		/// ratio 3 give 6-pixel rows.
		/// </summary>
		public float AspectRatio;
		public int Columns;
		public int Rows;
		public Pdf417CompactionMode Pdf417CompactionMode = Pdf417CompactionMode.Auto;
		public bool Pdf417Truncate;
		public Pdf417ErrorLevel Pdf417ErrorLevel = Pdf417ErrorLevel.Level2;
		public float WideNarrowRatio = 3f;
		/// <summary>
		/// In pixels, the least space kept around the content on each side.
		/// </summary>
		public Margins Margins = new Margins { Left = 10, Top = 10, Right = 10, Bottom = 10 };
		public string SupplementData = "";
		/// <summary>
		/// Gap in millimetres between a 1D symbol and its supplement.
		/// </summary>
		public int SupplementSpace = 2;
		public Caption CaptionAbove;
		public Caption CaptionBelow;

		/// <summary>
		/// Whether the image is sized from the symbol; a requested ImageWidth or ImageHeight then
		/// grows to fit it.
		/// </summary>
		public bool AutoSize { get; } = true;

		/// <summary>
		/// Width of the symbol in modules, 0 while the code text can't be encoded
		/// </summary>
		public int BarWidth
		{
			get
			{
				try
				{
					// Encodes anew on each read: a 2D symbol gives its column count, a 1D one its
					// bar and space widths summed and rounded up, without the supplement.
					Symbol symbol = Encode();
					return symbol.Modules != null ? symbol.Modules.GetLength(1) : (int)Math.Ceiling(symbol.Bars.Sum());
				}
				catch (ArgumentException)
				{
					// A refused text, or a malformed escape that Regex.Unescape rejects with an
					// ArgumentException, gives 0 here instead of throwing.
					return 0;
				}
			}
		}

		private Symbol Encode()
		{
			return Symbol.Encode(this, EnableEscape ? Regex.Unescape(CodeText) : CodeText);
		}

		/// <summary>
		/// Builds the barcode image under the current settings; throws ArgumentException when the
		/// symbology can't encode the code text.
		/// </summary>
		public Bitmap Save()
		{
			Symbol symbol = Encode();
			// About 3.78 pixels per millimetre, so 100 mm becomes 378 pixels.
			float pixelsPerMillimetre = Resolution / 25.4f;
			int moduleHeight = AspectRatio > 0 ? (int)Math.Round(xDimension * AspectRatio) : yDimension;
			// symbolHeight stays BarHeight for 1D symbols; supplementX is the supplement's offset
			// from the symbol's left edge.
			int symbolWidth, symbolHeight = BarHeight, supplementX = 0;
			if (symbol.Modules != null)
			{
				symbolWidth = symbol.Modules.GetLength(1) * xDimension;
				// For example, 12 rows of 25 columns at xDimension 2 with 6-pixel rows give 50 by
				// 72 pixels.
				symbolHeight = symbol.Modules.GetLength(0) * moduleHeight;
			}
			else
			{
				// Bar widths may be fractional, so the total is rounded up: 67.5 modules at
				// xDimension 2 give 135 pixels.
				symbolWidth = (int)Math.Ceiling(symbol.Bars.Sum() * xDimension);
				if (symbol.Supplement != null)
				{
					// SupplementSpace 2 mm rounds to 8 pixels and 12 mm to 45; the supplement's
					// own widths are added after that gap.
					supplementX = symbolWidth + (int)Math.Round(SupplementSpace * pixelsPerMillimetre);
					symbolWidth = supplementX + (int)Math.Ceiling(symbol.Supplement.Sum() * xDimension);
				}
			}

			// The texts above the symbol, outermost first, and those below it, innermost first.
			CodeLocation location = SymbologyType >= Symbology.EAN8 && SymbologyType <= Symbology.BooklandEAN ? CodeLocation.Below : CodeLocation;
			// The text shown is symbol.Text from the encoder, not CodeText itself.
			Caption codeText = new Caption { Text = symbol.Text, Font = CodeTextFont, ForeColor = CodeTextColor, Space = CodeTextSpace, TextAlign = CodeTextAlignment };
			// Slots that don't apply hold null and are dropped below; the order, above followed by
			// below, must match sizes and heights, which t walks through in the drawing loops.
			var above = new List<Caption> { CaptionAbove, location == CodeLocation.Above ? codeText : null };
			var below = new List<Caption> { location == CodeLocation.Below ? codeText : null, CaptionBelow };
			// A text is skipped when null, not visible or empty; CodeLocation.None leaves the code
			// text out altogether.
			Predicate<Caption> hidden = c => c == null || !c.visible || c.captionText == "";
			above.RemoveAll(hidden);
			below.RemoveAll(hidden);

			SizeF[] sizes;
			// Measured on a 1 by 1 scratch bitmap because the real image size depends on these
			// sizes.
			using (Bitmap measure = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(measure))
				sizes = above.Concat(below).Select(c => g.MeasureString(c.captionText, c.font)).ToArray();
			int[] heights = sizes.Select(s => (int)Math.Ceiling(s.Height)).ToArray();
			// Content is as wide as the symbol or the widest text, whichever is more; Max would
			// throw on no texts, hence the length check.
			int contentWidth = Math.Max(symbolWidth, sizes.Length == 0 ? 0 : (int)Math.Ceiling(sizes.Max(s => s.Width)));
			// Each text adds its rounded-up height and its space; the code text's space is
			// CodeTextSpace, so raising it from 2 to 12 makes the image 10 pixels taller.
			int contentHeight = symbolHeight + heights.Sum() + above.Concat(below).Sum(c => c.space);
			int neededWidth = Margins.left + contentWidth + Margins.right;
			int neededHeight = Margins.top + contentHeight + Margins.bottom;
			int requestedWidth = (int)Math.Round(BarCodeImageWidth * pixelsPerMillimetre);
			int requestedHeight = (int)Math.Round(BarCodeImageHeight * pixelsPerMillimetre);
			// With AutoSize the image takes the larger of the requested and needed sizes, so a 5
			// mm request (19 pixels) yields the needed width; otherwise a positive request is used
			// as given.
			int width = AutoSize ? Math.Max(requestedWidth, neededWidth) : requestedWidth > 0 ? requestedWidth : neededWidth;
			int height = AutoSize ? Math.Max(requestedHeight, neededHeight) : requestedHeight > 0 ? requestedHeight : neededHeight;

			Bitmap image = new Bitmap(width, height);
			// Records 96 dpi in the bitmap, the rate the millimetre settings were converted at.
			image.SetResolution(Resolution, Resolution);
			using (Graphics g = Graphics.FromImage(image))
			using (Brush bars = new SolidBrush(ForeColor))
			{
				g.Clear(BackColor);
				// Room beyond the needed size is split evenly so the content sits centred; with no
				// request x is just the left margin.
				int x = Margins.left + (width - neededWidth) / 2;
				int y = Margins.top + (height - neededHeight) / 2;
				int t = 0;
				// Above the symbol a text is drawn and its space follows it; below, the space
				// comes first, so a Space always lies on the symbol's side of its text.
				foreach (Caption c in above)
				{
					DrawText(g, c, x, y, contentWidth, heights[t]);
					y += heights[t++] + c.space;
				}
				// Centres the symbol within the content width when a text is wider than it.
				int symbolX = x + (contentWidth - symbolWidth) / 2;
				if (symbol.Modules != null)
				{
					// Each true module becomes an xDimension by moduleHeight rectangle; false
					// modules keep the background.
					for (int row = 0; row < symbol.Modules.GetLength(0); row++)
						for (int column = 0; column < symbol.Modules.GetLength(1); column++)
							if (symbol.Modules[row, column])
								g.FillRectangle(bars, symbolX + column * xDimension, y + row * moduleHeight, xDimension, moduleHeight);
				}
				else
				{
					// The supplement shares the symbol's top and height and starts supplementX
					// pixels to its right.
					DrawBars(g, bars, symbol.Bars, symbolX, y, symbolHeight);
					if (symbol.Supplement != null)
						DrawBars(g, bars, symbol.Supplement, symbolX + supplementX, y, symbolHeight);
				}
				y += symbolHeight;
				foreach (Caption c in below)
				{
					y += c.space;
					DrawText(g, c, x, y, contentWidth, heights[t]);
					y += heights[t++];
				}
				// Drawn last, over margins and content. A pen strokes centred on its path, so
				// insetting by half the width keeps the whole line inside: width 3 gives a
				// rectangle from 1.5 to width minus 1.5. BorderDashStyle is cast straight to
				// DashStyle, so their numeric values must line up.
				if (BorderVisible)
					using (Pen pen = new Pen(BorderColor, BorderWidth) { DashStyle = (DashStyle)BorderDashStyle })
						g.DrawRectangle(pen, BorderWidth / 2f, BorderWidth / 2f, width - BorderWidth, height - BorderWidth);
			}
			return image;
		}

		/// <summary>
		/// Fills the bars of a 1D symbol: widths in modules, alternately bar and space.
		/// </summary>
		private void DrawBars(Graphics g, Brush bars, float[] widths, int x, int y, int height)
		{
			// Positions add up in modules and are rounded only at edges, so fractional widths
			// don't drift; even indices are bars and odd ones spaces, so the array starts with a
			// bar. At xDimension 2, widths 1, 2.5, 1 fill pixels 0 to 2 and 7 to 9.
			float position = 0;
			for (int i = 0; i < widths.Length; i++)
			{
				int left = (int)Math.Round(position * xDimension);
				position += widths[i];
				if (i % 2 == 0)
					g.FillRectangle(bars, x + left, y, (int)Math.Round(position * xDimension) - left, height);
			}
		}

		/// <summary>
		/// Draws one text in a box as wide as the content and as high as its measured height,
		/// aligned horizontally by the caption's drawFormat.
		/// </summary>
		private static void DrawText(Graphics g, Caption caption, int x, int y, int width, float height)
		{
			using (Brush brush = new SolidBrush(caption.color))
			using (StringFormat format = new StringFormat { Alignment = caption.drawFormat })
				g.DrawString(caption.captionText, caption.font, brush, new RectangleF(x, y, width, height), format);
		}

		/// <summary>
		/// Saves in the format whose usual extension the file name has, else as PNG.
		/// </summary>
		public void Save(string fileName)
		{
			// GDI+ lists each encoder's extensions as patterns such as *.BMP;*.DIB, so the
			// extension is turned into that form; no extension or an unknown one such as .img
			// finds no encoder and saves as PNG.
			string extension = "*" + Path.GetExtension(fileName).ToUpperInvariant();
			ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FilenameExtension.Split(';').Contains(extension));
			Save(fileName, codec == null ? ImageFormat.Png : new ImageFormat(codec.FormatID));
		}

		public void Save(string fileName, ImageFormat imageFormat)
		{
			using (Bitmap image = Save())
				image.Save(fileName, imageFormat);
		}

		public void Save(Stream stream, ImageFormat imageFormat)
		{
			// Each call builds a new bitmap and disposes it after writing; the stream is neither
			// rewound nor closed.
			using (Bitmap image = Save())
				image.Save(stream, imageFormat);
		}
	}
}
