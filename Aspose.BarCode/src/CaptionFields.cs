using System.Drawing;
namespace Aspose.BarCode
{
	public partial class Caption
	{
		// Read by the drawing engine when it lays out a barcode that holds this caption.
		internal bool visible = true;
		internal Color color = Color.Black;
		internal Font font = new Font(FontFamily.GenericSansSerif, 9f);
		internal int space = 2;
		internal StringAlignment drawFormat = StringAlignment.Center;
		internal string captionText = "";
	}
}
