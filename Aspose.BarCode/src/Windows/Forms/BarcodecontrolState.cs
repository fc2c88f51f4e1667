using System.ComponentModel;

namespace Aspose.BarCode.Windows.Forms
{
	public sealed partial class BarCodeControl
	{
		private BarCodeGenerator bc = new BarCodeGenerator();
		private bool bBuilt;
		private Symbology syms = Symbology.Code128;

		/// <summary>
		/// Gets or sets the caption drawn above the barcode
		/// </summary>
		[DescriptionAttribute("Caption drawn above the BarCode"),CategoryAttribute("BarCode")]
		public Caption CaptionAbove
		{
			set {bBuilt=false; bc.CaptionAbove=value; Invalidate();}
		}

		/// <summary>
		/// Gets or sets the caption drawn below the barcode
		/// </summary>
		[DescriptionAttribute("Caption drawn below the BarCode"),CategoryAttribute("BarCode")]
		public Caption CaptionBelow
		{
			set {bBuilt=false; bc.CaptionBelow=value; Invalidate();}
		}
	}
}
