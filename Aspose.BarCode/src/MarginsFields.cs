namespace Aspose.BarCode
{
	public partial class Margins
	{
		// Pixels of blank space around the barcode, read by the drawing engine.
		internal int left;
		internal int top;
		internal int right;
		internal int bottom;
	}
}
