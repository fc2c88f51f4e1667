namespace Aspose.BarCode
{
	/// <summary>
	/// The symbologies a barcode can be drawn in
	/// </summary>
	public enum Symbology
	{
		Code11,
		Code39Standard,
		Code39Extended,
		Code93Standard,
		Code93Extended,
		Codabar,
		Code128,
		Interleaved2of5,
		Standard2of5,
		EAN8,
		EAN13,
		UPCA,
		UPCE,
		BooklandEAN,
		Pdf417
	}
}
