using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ZXing;
using ZXing.OneD;

namespace Aspose.BarCode.Windows.OneD
{
	/// <summary>
	/// Start and stop symbols of Codabar
	/// </summary>
	public enum CodabarSymbol
	{
		A,
		B,
		C,
		D
	}

	/// <summary>
	/// Code set of Code128: Auto picks the shortest, the others force one
	/// </summary>
	public enum Code128CodeSet
	{
		Auto,
		CodeA,
		CodeB,
		CodeC
	}

	/// <summary>
	/// Encodes the 1D symbologies into bar and space widths in modules, bar first: through ZXing's
	/// writers where it has one, else here.
	/// </summary>
	internal static class OneDEncoder
	{
		private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
		// Bars and spaces of Code11's characters 0 to 9, '-' and the start/stop, 1 for a wide one.
		private static readonly string[] Code11Patterns = { "00001", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "10000", "00100", "00110" };
		// Bars of the 2 of 5 digits, 1 for a wide one.
		private static readonly string[] TwoOfFivePatterns = { "00110", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "01010" };
		// Odd parity (L) modules of the EAN digits, and which digits of a supplement take L or G.
		private static readonly string[] LPatterns = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
		private static readonly string[] TwoDigitParities = { "LL", "LG", "GL", "GG" };
		private static readonly string[] FiveDigitParities = { "GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG" };

		public static float[] Encode(BarCodeGenerator bc, string text)
		{
			bool check = bc.EnableChecksum;
			switch (bc.SymbologyType)
			{
				case Symbology.Code11:
					return Code11(text, check);
				case Symbology.Code39Standard:
				case Symbology.Code39Extended:
					string code39 = bc.SymbologyType == Symbology.Code39Extended ? ToFullAscii(text) : Standard(text);
					if (check)
						code39 += Code39Chars[code39.Sum(c => Code39Chars.IndexOf(c)) % 43];
					return Ratio(Runs(new Code39Writer().encode(code39)), bc.WideNarrowRatio);
				case Symbology.Code93Standard:
					return Runs(new Code93Writer().encode(Standard(text)));
				case Symbology.Code93Extended:
					return Runs(new Code93Writer().encode(text));
				case Symbology.Codabar:
					return Runs(new CodaBarWriter().encode(bc.CodabarStartSymbol + text + bc.CodabarStopSymbol));
				case Symbology.Code128:
					var hints = new Dictionary<EncodeHintType, object>();
					if (bc.CodeType != Code128CodeSet.Auto)
						hints[EncodeHintType.FORCE_CODE_SET] = bc.CodeType.ToString().Substring(4);
					return Runs(new Code128Writer().encode(text, hints));
				case Symbology.Interleaved2of5:
					return Ratio(Runs(new ITFWriter().encode(check ? OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(text) : text)), bc.WideNarrowRatio);
				case Symbology.Standard2of5:
					return Ratio(Standard2of5(check ? OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(text) : text), bc.WideNarrowRatio);
				case Symbology.EAN8:
					return Runs(new EAN8Writer().encode(text));
				case Symbology.EAN13:
					return Runs(new EAN13Writer().encode(text));
				case Symbology.UPCA:
					// UPC-A is an EAN13 whose first digit is 0.
					return Runs(new EAN13Writer().encode("0" + text));
				case Symbology.UPCE:
					return Runs(new UPCEWriter().encode(text));
				case Symbology.BooklandEAN:
					return Runs(new EAN13Writer().encode(Isbn(text)));
			}
			throw new ArgumentException("not a 1D symbology");
		}

		/// <summary>
		/// The 2- or 5-digit EAN supplement
		/// </summary>
		public static float[] EncodeSupplement(string digits)
		{
			if (!digits.All(char.IsDigit) || digits.Length != 2 && digits.Length != 5)
				throw new ArgumentException("the supplement must be 2 or 5 digits");
			int[] d = digits.Select(c => c - '0').ToArray();
			string parities = d.Length == 2 ? TwoDigitParities[(d[0] * 10 + d[1]) % 4]
				: FiveDigitParities[(3 * (d[0] + d[2] + d[4]) + 9 * (d[1] + d[3])) % 10];
			StringBuilder modules = new StringBuilder("1011");
			for (int i = 0; i < d.Length; i++)
			{
				if (i > 0)
					modules.Append("01");
				// G is L with its modules inverted and reversed.
				string l = LPatterns[d[i]];
				modules.Append(parities[i] == 'L' ? l : new string(l.Reverse().Select(c => c == '0' ? '1' : '0').ToArray()));
			}
			return Runs(modules.ToString().Select(c => c == '1').ToArray());
		}

		private static float[] Code11(string text, bool check)
		{
			const string chars = "0123456789-";
			List<int> values = text.Select(c => chars.IndexOf(c)).ToList();
			if (values.Contains(-1))
				throw new ArgumentException("Code11 encodes only 0-9 and '-'");
			// The C check character (weights 1 to 10 from the right), and K (weights 1 to 9) as
			// well for ten characters or more.
			foreach (int cycle in new[] { 10, 9 }.Take(check ? (values.Count >= 10 ? 2 : 1) : 0))
				values.Add(values.AsEnumerable().Reverse().Select((v, i) => v * (i % cycle + 1)).Sum() % 11);
			List<float> widths = new List<float>();
			foreach (int value in new[] { 11 }.Concat(values).Concat(new[] { 11 }))
			{
				if (widths.Count > 0)
					widths.Add(1);
				widths.AddRange(Code11Patterns[value].Select(c => c == '1' ? 2f : 1f));
			}
			return widths.ToArray();
		}

		private static float[] Standard2of5(string digits)
		{
			if (digits.Length == 0 || !digits.All(char.IsDigit))
				throw new ArgumentException("Standard2of5 encodes only digits");
			// Bars only carry the data: start, digits and stop, each bar followed by a narrow space.
			string bars = "110" + string.Concat(digits.Select(c => TwoOfFivePatterns[c - '0'])) + "101";
			return bars.SelectMany(c => new[] { c == '1' ? 2f : 1f, 1f }).Take(bars.Length * 2 - 1).ToArray();
		}

		/// <summary>
		/// Widths of the runs of dark and light modules
		/// </summary>
		private static float[] Runs(bool[] modules)
		{
			List<float> runs = new List<float>();
			for (int i = 0; i < modules.Length; i++)
			{
				if (i == 0 || modules[i] != modules[i - 1])
					runs.Add(0);
				runs[runs.Count - 1]++;
			}
			return runs.ToArray();
		}

		/// <summary>
		/// Makes the wide bars and spaces of a two-width symbology ratio times the narrow ones.
		/// </summary>
		private static float[] Ratio(float[] widths, float ratio)
		{
			return widths.Select(w => w > 1 ? ratio : w).ToArray();
		}

		private static string Standard(string text)
		{
			if (text.Any(c => Code39Chars.IndexOf(c) < 0))
				throw new ArgumentException("only 0-9, A-Z, space and -.$/+% are allowed");
			return text;
		}

		/// <summary>
		/// Full ASCII Code39: every other character is written as a pair of the standard ones.
		/// </summary>
		private static string ToFullAscii(string text)
		{
			StringBuilder code = new StringBuilder();
			foreach (char c in text)
			{
				if (c > 127)
					throw new ArgumentException("'" + c + "' is not ASCII");
				if (c >= '0' && c <= '9' || c >= 'A' && c <= 'Z' || c == ' ' || c == '-' || c == '.')
					code.Append(c);
				else if (c == 0)
					code.Append("%U");
				else if (c < 27)
					code.Append('$').Append((char)('A' + c - 1));
				else if (c < ' ')
					code.Append('%').Append((char)('A' + c - 27));
				else if (c <= ',' || c == '/')
					code.Append('/').Append((char)('A' + c - '!'));
				else if (c == ':')
					code.Append("/Z");
				else if (c <= '?')
					code.Append('%').Append((char)('F' + c - ';'));
				else if (c == '@')
					code.Append("%V");
				else if (c <= '_')
					code.Append('%').Append((char)('K' + c - '['));
				else if (c == '`')
					code.Append("%W");
				else if (c <= 'z')
					code.Append('+').Append((char)(c - 32));
				else
					code.Append('%').Append((char)('P' + c - '{'));
			}
			return code.ToString();
		}

		/// <summary>
		/// An ISBN (9 or 10 digits, hyphens allowed) as its EAN13 number, 978 and the first nine
		/// digits; other text unchanged.
		/// </summary>
		private static string Isbn(string text)
		{
			string digits = text.Replace("-", "");
			return digits.Length == 9 || digits.Length == 10 ? "978" + digits.Substring(0, 9) : text;
		}
	}
}
