using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

using Aspose.BarCode.Windows;
using Aspose.BarCode.Windows.OneD;
using Aspose.BarCode.Windows.TwoD;
using Aspose.BarCode.Windows.BarCodes;
using Aspose.BarCode.Drawing;

using System.Windows.Forms;
namespace Aspose.BarCode
{
	public sealed partial class BarCodeBuilder : System.ComponentModel.Component
	{
		/// <summary>
		/// Gets or sets BarCode's symbology  type
		/// </summary>
		[DescriptionAttribute("BarCode's symbology, type: Aspose.BarCode.Symbology"),CategoryAttribute("BarCode")]
		public Symbology SymbologyType
		{
			// Same rule as in the control: each setter clears bBuilt so the next Save or
			// BarCodeImage read builds again with the new settings.
			set {bBuilt=false; syms=value; bc.SymbologyType=value;}
		}

		/// <summary>
		/// Gets or sets Data to be encoded
		/// </summary>
		[DescriptionAttribute("Data to be encoded, different types of BarCode may have different CodeText length restrictions"),CategoryAttribute("BarCode")]
		public string CodeText
		{
			// The builder has no surface to repaint, so unlike the control its setters only store
			// the value and clear bBuilt.
			set {bBuilt=false;bc.CodeText=value; }
		}

		/// <summary>
		/// Indicates whether character '\' in CodeText should be interpreted as '\' or escape character
		/// </summary>
		[DescriptionAttribute("Indicates whether character '\\' in CodeText should be interpreted as '\\' or escape character"),CategoryAttribute("BarCode")]
		public bool EnableEscape
		{
			set {bBuilt=false;bc.EnableEscape=value; }
		}

		/// <summary>
		/// Gets or sets BarCode CodeText's font
		/// </summary>
		[DescriptionAttribute("Specify the displaying CodeText's font"),CategoryAttribute("BarCode")]
		public Font CodeTextFont
		{
			set {bBuilt=false; bc.CodeTextFont=value; }
		}

		/// <summary>
		/// Gets or sets BarCode CodeText's Color
		/// </summary>
		[DescriptionAttribute("Specify the displaying CodeText's Color"),CategoryAttribute("BarCode")]
		public Color CodeTextColor
		{
			set {bBuilt=false; bc.CodeTextColor =value; }
		}

		/// <summary>
		/// Gets or sets the displaying CodeText's Location, set to CodeLocation.None to hide CodeText.
		/// CodeLocation will be ignored if SymbologyType is UPCE, UPCA, BooklandEAN, EAN8 or EAN13
		/// </summary>
		[DescriptionAttribute("Specify the displaying CodeText's Location, set to CodeLocation.None to hide CodeText. CodeLocation will be ignored if SymbologyType is UPCE, UPCA, BooklandEAN, EAN8 or EAN13"),CategoryAttribute("BarCode")]
		public CodeLocation CodeLocation
		{
			set {bBuilt=false; bc.CodeLocation=value; }
		}

		/// <summary>
		/// Gets or sets the height of gap between the displaying CodeText and the barcode
		/// </summary>
		[DescriptionAttribute("Space between the CodeText and the BarCode."),CategoryAttribute("BarCode")]
		public int CodeTextSpace
		{
			set {bBuilt=false; bc.CodeTextSpace=value; }
		}
		
		/// <summary>
		/// Gets or sets the alignment of the codetext
		/// </summary>
		[DescriptionAttribute("The alignment of the code text"),CategoryAttribute("BarCode")]
		public StringAlignment CodeTextAlignment
		{
			set{bBuilt = false; bc.CodeTextAlignment  = value; }
		}

		/// <summary>
		/// Gets whether to size the image according tot the size of the Symbology module
		/// </summary>
		[DescriptionAttribute("Margin area around the core BarCode image."),CategoryAttribute("BarCode")]
		public bool AutoSize{ get{ return bc.AutoSize;}}

		/// <summary>
		/// Gets or sets BarCode Image's width 
		/// </summary>
		[DescriptionAttribute("BarCode image's width, if AutoSize is true, ImageWidth will be increased accordingly Default Graphics Unit: Millimeter"),CategoryAttribute("BarCode")]
		public int ImageWidth
		{
			// A requested size; per the description it may be enlarged when AutoSize is true.
			set {bBuilt=false; bc.BarCodeImageWidth=value;  }
		}
		/// <summary>
		/// Gets or sets BarCode Image's height
		/// </summary>
		[DescriptionAttribute("BarCode image's height, if AutoSize is true, ImageHeight will be increased accordingly Default Graphics Unit: Millimeter"),CategoryAttribute("BarCode")]
		public int ImageHeight
		{
			set {bBuilt=false; bc.BarCodeImageHeight=value;  }
		}

		/// <summary>
		/// Gets constructed BarCode image
		/// </summary>
		[CategoryAttribute("BarCode"),DescriptionAttribute("Get the BarCode image under current settings")]        
		public Bitmap BarCodeImage{get{return bc.Save();}}
	
		/// <summary>
		/// Gets or sets BarCode Image's border width
		/// </summary>
		[DescriptionAttribute("BarCode Image's border's width"),CategoryAttribute("BarCode")]
		public int BorderWidth
		{
			set {bBuilt=false; bc.BorderWidth=value; }
		}
		/// <summary>
		/// Indicates whether show border of BarCode image
		/// </summary>
		[DescriptionAttribute("whether BarCode Image's border is visible"),CategoryAttribute("BarCode")]
		public bool BorderVisible
		{
			set {bBuilt=false; bc.BorderVisible=value; }
		}

		/// <summary>
		/// Gets or sets BarCode Image's border color
		/// </summary>
		[DescriptionAttribute("BarCode Image's border's color"),CategoryAttribute("BarCode")]
		public Color BorderColor
		{
			set {bBuilt=false; bc.BorderColor=value; }
		}
		/// <summary>
		/// Gets or sets BarCode Image's border's Style
		/// </summary>
		[DescriptionAttribute("BarCode Image's border's style"),CategoryAttribute("BarCode")]
		public BorderDashStyle BorderDashStyle
		{
			set {bBuilt=false; bc.BorderDashStyle=value; }
		}

		/// <summary>
		/// Gets or sets codabar symbology type of BarCode's start symbol
		/// </summary>
		[DescriptionAttribute("Start symbol (character) of codabar symbology"),CategoryAttribute("BarCode1D")]
		public CodabarSymbol CodabarStartSymbol
		{
			set {bBuilt=false; bc.CodabarStartSymbol =value; }
		}
		/// <summary>
		/// Gets or sets codabar symbology type of BarCode's stop symbol
		/// </summary>
		[DescriptionAttribute("Stop symbol (character) of codabar symbology"),CategoryAttribute("BarCode1D")]
		public CodabarSymbol CodabarStopSymbol
		{
			set {bBuilt=false; bc.CodabarStopSymbol =value; }
		}


		/// <summary>
		/// Gets or sets Code128 symbology type of BarCode's type in code set
		/// </summary>
		[DescriptionAttribute("Code128 symbology type of barcode's code set, default to Code128CodeSet.Auto"),CategoryAttribute("BarCode1D")]
		public Code128CodeSet Code128CodeSet
		{
			// Stored as bc.CodeType, the same mapping the control uses.
			set {bBuilt=false; bc.CodeType =value; }
		}

		/// <summary>
		/// Gets or sets BarCode's minimum bar width (x-dimension)
		/// </summary>
		[DescriptionAttribute("x-dimension, smallest width unit of BarCode's bars or spaces."),CategoryAttribute("BarCode")]
		public int xDimension
		{
			// Zero is accepted here; only the control checks it before drawing, so saving from the
			// builder passes it straight through to bc.
			set {bBuilt=false; bc.xDimension=value; }
		}
		/// <summary>
		/// Gets or sets BarCode's minimum bar height (y-dimension)
		/// </summary>
		[DescriptionAttribute("y-dimension, smallest height unit of 2D BarCode's modules. "),CategoryAttribute("BarCode")]
		public int yDimension
		{
			set {bBuilt=false; bc.yDimension=value;  }
		}

		/// <summary>
		/// Gets or sets BarCode image's bar's height
		/// </summary>
		[DescriptionAttribute("height of 1D barcodes' bars. In 2D barcode, y-dimension * rows determines BarCode's height. In 1D barcode, BarHeight determines BarCode's height"),CategoryAttribute("BarCode")]
		public int BarHeight
		{
			set {bBuilt=false; bc.BarHeight=value; }
		}
		/// <summary>
		/// Gets or sets BarCode foreground Color (color of the bars)
		/// </summary>
		[DescriptionAttribute("Foreground color of the barcode image"),CategoryAttribute("BarCode")]
		public Color ForeColor
		{
			// A plain property here, since Component has no ForeColor to override.
			set {bBuilt=false; bc.ForeColor =value; }
		}

		/// <summary>
		/// Gets or sets BarCode background Color
		/// </summary>
		[DescriptionAttribute("Background color of the barcode image"), CategoryAttribute("BarCode")]
		public Color BackColor
		{
            set { bBuilt = false; bc.BackColor = value; }
		}	

		/// <summary>
		/// Gets or sets Symbology that whether has check sum
		/// </summary>
		[DescriptionAttribute("Enable check sum. Appliable symbology: Code11, Code39Extended, Code93Extended, Code93Standard, Interleaved2of5, Standard2of5"),CategoryAttribute("BarCode")]
		public bool EnableChecksum
		{
			set {bBuilt=false; bc.EnableChecksum=value; }
		}

		/// <summary>
		/// Gets or sets BarCode's module's aspect ratio
		/// </summary>
		[DescriptionAttribute("2D barcode's module's height/width ratio (yDimension/xDimension). set to 0 means not using this feature."),CategoryAttribute("BarCode2D")]
		public float AspectRatio
		{
			set {bBuilt=false; bc.AspectRatio=value; }
		}

		/// <summary>
		/// Gets or sets 2D BarCode's columns
		/// </summary>
		[DescriptionAttribute("2D BarCode's columns, if setting is illegal then columns will be calculated automatically. appliable Symbology: Pdf417"),CategoryAttribute("BarCode2D")]
		public int Columns
		{
			set {bBuilt=false; bc.Columns=value; }
		}
		/// <summary>
		/// Gets or sets 2D BarCode's rows
		/// </summary>
        [DescriptionAttribute("2D BarCode's rows, if setting is illegal then rows will be calculated automatically. appliable Symbology: Pdf417"), CategoryAttribute("BarCode2D")]
		public int Rows
		{
			set {bBuilt=false; bc.Rows=value; }
		}

		/// <summary>
		/// Gets or sets Pdf417 symbology type of BarCode's compaction mode
		/// </summary>
		[DescriptionAttribute("Pdf417 symbology type of BarCode's compaction mode, default compaction mode is Auto"),CategoryAttribute("BarCode2D")]
		public Pdf417CompactionMode Pdf417CompactionMode
		{
			set {bBuilt=false; bc.Pdf417CompactionMode=value; }
		}
		/// <summary>
		/// Gets or sets pdf417 symbology type of BarCode's truncated mode
		/// </summary>
		[DescriptionAttribute("whether pdf417 symbology type of BarCode is truncated (to reduce space)"),CategoryAttribute("BarCode2D")]
		public bool Pdf417Truncate
		{
			set {bBuilt=false; bc.Pdf417Truncate=value; }
		}
		/// <summary>
		/// Gets or sets Pdf417 symbology type of BarCode's error coccrection level
		/// </summary>
		[DescriptionAttribute("Gets or sets Pdf417 symbology type of BarCode's error coccrection level ranging from level0 to level9, level0 means no error correction info, level9 means best error correction which means a larger picture"),CategoryAttribute("BarCode2D")]
		public Pdf417ErrorLevel Pdf417ErrorLevel
		{
			set {bBuilt=false;  bc.Pdf417ErrorLevel=value; } 
		}
		
		
		/// <summary>
		/// Gets or sets  2of5 and Code39 symbology type of BarCode's widebar width : narrowbar width ratio
		/// </summary>
		[DescriptionAttribute("Wide bars to Narrow bars ratio for some 1D BarCode. Appliable symbology: Code39Extended, Code39Standard,  Standard2of5, Interleaved2of5"),CategoryAttribute("BarCode")]
		public float WideNarrowRatio
		{
			set {bBuilt=false; bc.WideNarrowRatio=value; }
		}
		/// <summary>
		/// Gets or sets the four margins of the BarCodeImage
		/// </summary>
		[DescriptionAttribute("Margin area around the core BarCode image."),CategoryAttribute("BarCode")]
		public Margins Margins
		{
			// The instance is stored as given; later changes to its fields do not clear bBuilt.
			set {bBuilt=false; bc.Margins=value; }
		}
		/// <summary>
		/// Gets or sets BarCode's supplement data
		/// </summary>
		[DescriptionAttribute("Supplement data following BarCodes of symbology UPCA, UPCE, EAN13, EAN8, BooklandEAN, Interleaved2of5 or Standard2of5"),CategoryAttribute("BarCode1D")]
		public string SupplementData
		{
			set {bBuilt=false; bc.SupplementData=value; }
		}
		/// <summary>
		/// Gets or sets BarCode's supplement barcode space
		/// </summary>
		[DescriptionAttribute("Space between main the BarCode and supplement BarCode, default Graphics Unit: millimeter"),CategoryAttribute("BarCode1D")]
		public int SupplementSpace
		{
			set {bBuilt=false; bc.SupplementSpace=value; }
		}
		/// <summary>
		/// Only defers to the base Component; bc is not disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
	    /// Saves barcode image to stream.
	    /// </summary>
	    /// <param name="stream">Output stream.</param>
	    /// <param name="imageFormat">Image file format.</param>
		public void Save(Stream stream, ImageFormat imageFormat)
		{
			// The stream is written to but never closed; the caller keeps ownership of it.
			bc.Save(stream, imageFormat);	
		}

		/// <summary>
		/// Saves with whatever format bc.Save picks for the file name given.
		/// </summary>
		public void Save(string FileName)
		{
			bc.Save(FileName);
		}
		/// <summary>
	    /// Saves barcode image to file.
	    /// </summary>
	    /// <param name="FileName">Output file path.</param>
	    /// <param name="imageFormat">Image file format.</param>
		public void Save(string FileName, ImageFormat imageFormat)
		{
			bc.Save(FileName, imageFormat);
		}
	}
}
