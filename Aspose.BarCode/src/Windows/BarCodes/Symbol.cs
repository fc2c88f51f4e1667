using System;

using Aspose.BarCode.Windows.OneD;
using Aspose.BarCode.Windows.TwoD;

namespace Aspose.BarCode.Windows.BarCodes
{
	/// <summary>
	/// A code text encoded in a symbology: a 1D symbol as the widths of its bars and spaces in
	/// modules, bar first, with those of its supplement; a 2D symbol as its matrix of dark modules.
	/// </summary>
	internal sealed class Symbol
	{
		public string Text;
		public float[] Bars;
		public float[] Supplement;
		public bool[,] Modules;

		/// <summary>
		/// Encodes the text under the generator's settings; an ArgumentException says why the
		/// symbology refuses it.
		/// </summary>
		public static Symbol Encode(BarCodeGenerator bc, string text)
		{
			Symbol symbol = new Symbol { Text = text };
			try
			{
				if (text == "")
					throw new ArgumentException("the code text is empty");
				if (bc.SymbologyType == Symbology.Pdf417)
					symbol.Modules = Pdf417Encoder.Encode(bc, text);
				else
					symbol.Bars = OneDEncoder.Encode(bc, text);
				if (!string.IsNullOrEmpty(bc.SupplementData) && bc.SymbologyType >= Symbology.Interleaved2of5 && bc.SymbologyType <= Symbology.BooklandEAN)
					symbol.Supplement = OneDEncoder.EncodeSupplement(bc.SupplementData);
			}
			catch (Exception e)
			{
				throw new ArgumentException(bc.SymbologyType + " can't encode \"" + text + "\": " + e.Message, e);
			}
			return symbol;
		}
	}
}
