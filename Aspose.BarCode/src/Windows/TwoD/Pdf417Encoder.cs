using System.Collections.Generic;

using ZXing;
using ZXing.Common;
using ZXing.PDF417;
using ZXing.PDF417.Internal;

namespace Aspose.BarCode.Windows.TwoD
{
	/// <summary>
	/// How Pdf417 compacts the code text into codewords
	/// </summary>
	public enum Pdf417CompactionMode
	{
		Auto,
		Text,
		Numeric,
		Binary
	}

	/// <summary>
	/// Pdf417's error correction levels: level n adds 2^(n+1) error correction codewords
	/// </summary>
	public enum Pdf417ErrorLevel
	{
		Level0,
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8
	}

	/// <summary>
	/// Encodes Pdf417 through ZXing's writer.
	/// </summary>
	internal static class Pdf417Encoder
	{
		private static readonly Compaction[] Compactions = { Compaction.AUTO, Compaction.TEXT, Compaction.NUMERIC, Compaction.BYTE };

		/// <summary>
		/// The symbol's modules, [row, column]; columns and rows out of Pdf417's range (1 to 30
		/// data columns, 3 to 90 rows) are left for the writer to work out.
		/// </summary>
		public static bool[,] Encode(BarCodeGenerator bc, string text)
		{
			var hints = new Dictionary<EncodeHintType, object>
			{
				{ EncodeHintType.MARGIN, 0 },
				{ EncodeHintType.PDF417_ASPECT_RATIO, PDF417AspectRatio.A1 },
				{ EncodeHintType.ERROR_CORRECTION, (PDF417ErrorCorrectionLevel)bc.Pdf417ErrorLevel },
				{ EncodeHintType.PDF417_COMPACTION, Compactions[(int)bc.Pdf417CompactionMode] },
				{ EncodeHintType.PDF417_COMPACT, bc.Pdf417Truncate }
			};
			bool columns = bc.Columns >= 1 && bc.Columns <= 30, rows = bc.Rows >= 3 && bc.Rows <= 90;
			if (columns || rows)
				hints[EncodeHintType.PDF417_DIMENSIONS] = new Dimensions(columns ? bc.Columns : 1, columns ? bc.Columns : 30, rows ? bc.Rows : 3, rows ? bc.Rows : 90);
			PDF417Writer writer = new PDF417Writer();
			BitMatrix matrix = writer.encode(text, BarcodeFormat.PDF_417, 0, 0, hints);
			// The writer turns a symbol taller than wide on its side unless asked for a taller
			// image; every row starts with eight dark modules and a light one.
			if (matrix[8, 0])
				matrix = writer.encode(text, BarcodeFormat.PDF_417, 0, 1, hints);
			bool[,] modules = new bool[matrix.Height, matrix.Width];
			for (int row = 0; row < matrix.Height; row++)
				for (int column = 0; column < matrix.Width; column++)
					modules[row, column] = matrix[column, row];
			return modules;
		}
	}
}
