using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Aspose.BarCode.Windows;
using Aspose.BarCode.Windows.OneD;
using Aspose.BarCode.Windows.TwoD;
using Aspose.BarCode.Windows.BarCodes;
using Aspose.BarCode.Drawing;


namespace Aspose.BarCode.Windows.Forms
{
	public sealed partial class BarCodeControl : System.Windows.Forms.Control
	{
		/// <summary>
		/// Gets or sets BarCode's symbology  type
		/// </summary>
		[DescriptionAttribute("BarCode's symbology, type: Aspose.BarCode.Symbology"),CategoryAttribute("BarCode")]
		public Symbology SymbologyType
		{
			set {bBuilt=false; syms=value; bc.SymbologyType=value; Invalidate();}
		}

		/// <summary>
		/// Gets or sets Data to be encoded
		/// </summary>
		[DescriptionAttribute("Data to be encoded, different types of BarCode may have different CodeText length restrictions"),CategoryAttribute("BarCode")]
		public string CodeText
		{
			// Every setter clears bBuilt before storing the value, so the next build does not
			// reuse output made under the old settings; Invalidate then queues a repaint that
			// draws the new image.
			set {bBuilt=false;bc.CodeText=value;  Invalidate();}
		}

		/// <summary>
		/// Indicates whether character '\' in CodeText should be interpreted as '\' or escape character
		/// </summary>
		[DescriptionAttribute("Indicates whether character '\\' in CodeText should be interpreted as '\\' or escape character"),CategoryAttribute("BarCode")]
		public bool EnableEscape
		{
			// Changing how '\' is read changes the encoded data itself, so the cached build is
			// dropped just as for CodeText.
			set {bBuilt=false;bc.EnableEscape=value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode CodeText's font
		/// </summary>
		[DescriptionAttribute("Specify the displaying CodeText's font"),CategoryAttribute("BarCode")]
		public Font CodeTextFont
		{
			// Font and caption settings change the rendered image size, so these also clear bBuilt
			// rather than only repainting.
			set {bBuilt=false; bc.CodeTextFont=value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode CodeText's Color
		/// </summary>
		[DescriptionAttribute("Specify the displaying CodeText's Color"),CategoryAttribute("BarCode")]
		public Color CodeTextColor
		{
			set {bBuilt=false; bc.CodeTextColor =value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets the displaying CodeText's Location, set to CodeLocation.None to hide CodeText.
		/// CodeLocation will be ignored if SymbologyType is UPCE, UPCA, BooklandEAN, EAN8 or EAN13
		/// </summary>
		[DescriptionAttribute("Specify the displaying CodeText's Location, set to CodeLocation.None to hide CodeText. CodeLocation will be ignored if SymbologyType is UPCE, UPCA, BooklandEAN, EAN8 or EAN13"),CategoryAttribute("BarCode")]
		public CodeLocation CodeLocation
		{
			// The stored value is kept even for symbologies whose descriptions say it is ignored;
			// only the build decides whether it applies.
			set {bBuilt=false; bc.CodeLocation=value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets the height of gap between the displaying CodeText and the barcode
		/// </summary>
		[DescriptionAttribute("Space between the CodeText and the BarCode."),CategoryAttribute("BarCode")]
		public int CodeTextSpace
		{
			set {bBuilt=false; bc.CodeTextSpace=value;  Invalidate();}
		}

		
		/// <summary>
		/// Gets or sets the alignment of the codetext
		/// </summary>
		[DescriptionAttribute("The alignment of the code text"), CategoryAttribute("BarCode")]
		public StringAlignment CodeTextAlignment
		{
			set{bBuilt = false; bc.CodeTextAlignment  = value; Invalidate();}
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
			// The width is forwarded as BarCodeImageWidth; per the description it may grow when
			// AutoSize is true, so the stored value is a request rather than the final size.
			set {bBuilt=false; bc.BarCodeImageWidth=value;  Invalidate();}
		}
		/// <summary>
		/// Gets or sets BarCode Image's height
		/// </summary>
		[DescriptionAttribute("BarCode image's height, if AutoSize is true, ImageHeight will be increased accordingly Default Graphics Unit: Millimeter"),CategoryAttribute("BarCode")]
		public int ImageHeight
		{
			set {bBuilt=false; bc.BarCodeImageHeight=value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode Image's border width
		/// </summary>
		[DescriptionAttribute("BarCode Image's border's width"),CategoryAttribute("BarCode")]
		public int BorderWidth
		{
			set {bBuilt=false; bc.BorderWidth=value;  Invalidate();}
		}
		/// <summary>
		/// Indicates whether show border of BarCode image
		/// </summary>
		[DescriptionAttribute("whether BarCode Image's border is visible"),CategoryAttribute("BarCode")]
		public bool BorderVisible
		{
			set {bBuilt=false; bc.BorderVisible=value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode Image's border color
		/// </summary>
		[DescriptionAttribute("BarCode Image's border's color"),CategoryAttribute("BarCode")]
		public Color BorderColor
		{
			set {bBuilt=false; bc.BorderColor=value;  Invalidate();}
		}
		/// <summary>
		/// Gets or sets BarCode Image's border's Style
		/// </summary>
		[DescriptionAttribute("BarCode Image's border's style"),CategoryAttribute("BarCode")]
		public BorderDashStyle BorderDashStyle
		{
			set {bBuilt=false; bc.BorderDashStyle=value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets codabar symbology type of BarCode's start symbol
		/// </summary>
		[DescriptionAttribute("Start symbol (character) of codabar symbology"),CategoryAttribute("BarCode1D")]
		public CodabarSymbol CodabarStartSymbol
		{
			set {bBuilt=false; bc.CodabarStartSymbol =value;  Invalidate();}
		}
		/// <summary>
		/// Gets or sets codabar symbology type of BarCode's stop symbol
		/// </summary>
		[DescriptionAttribute("Stop symbol (character) of codabar symbology"),CategoryAttribute("BarCode1D")]
		public CodabarSymbol CodabarStopSymbol
		{
			set {bBuilt=false; bc.CodabarStopSymbol =value;  Invalidate();}
		}


		/// <summary>
		/// Gets or sets Code128 symbology type of BarCode's type in code set
		/// </summary>
		[DescriptionAttribute("Code128 symbology type of barcode's code set, default to Code128CodeSet.Auto"),CategoryAttribute("BarCode1D")]
		public Code128CodeSet Code128CodeSet
		{
			// The control's Code128CodeSet property is stored as bc.CodeType; the names differ but
			// this is the same setting.
			set {bBuilt=false; bc.CodeType =value;  Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode's x-dimension
		/// </summary>
		[DescriptionAttribute("x-dimension, smallest width unit of BarCode's bars or spaces."),CategoryAttribute("BarCode")]
		public int xDimension
		{
			// OnPaint draws nothing while bc.BarWidth * xDimension is zero, so setting this to 0
			// blanks the control instead of throwing.
			set {bBuilt=false; bc.xDimension=value;  Invalidate();}
		}
		
		/// <summary>
		/// Gets or sets BarCode's y-dimension
		/// </summary>
		[DescriptionAttribute("y-dimension, smallest height unit of 2D BarCode's modules. "),CategoryAttribute("BarCode")]
		public int yDimension
		{
			set {bBuilt=false; bc.yDimension=value; Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode image's bar's height
		/// </summary>
		[DescriptionAttribute("height of 1D barcodes' bars. In 2D barcode, y-dimension * rows determines BarCode's height. In 1D barcode, BarHeight determines BarCode's height"),CategoryAttribute("BarCode")]
		public int BarHeight
		{
			set {bBuilt=false; bc.BarHeight=value;  Invalidate();}
		}
		/// <summary>
		/// Gets or sets BarCode foreground Color (color of the bars)
		/// </summary>
        [DescriptionAttribute("Foreground color of the barcode image"),CategoryAttribute("BarCode")]
		public override Color ForeColor
		{
			// Overrides Control.ForeColor but passes the value only to bc and never calls base, so
			// the color is read back from bc as well.
			get {return bc.ForeColor;}
			set {bBuilt=false; bc.ForeColor =value;  Invalidate();}
		}
        /// <summary>
        /// Gets or sets BarCode background Color
        /// </summary>
        [DescriptionAttribute("Background color of the barcode image"), CategoryAttribute("BarCode")]
        public override Color BackColor
        {
            // Like ForeColor, the value goes only to bc and is read back from it, so the control
            // paints its background in the barcode's background color.
            get { return bc.BackColor; }
            set { bBuilt = false; bc.BackColor = value; Invalidate(); }
        }	

		/// <summary>
		/// Gets or sets Symbology that whether has check sum
		/// </summary>
		[DescriptionAttribute("Enable check sum. Appliable symbology: Code11, Code39Extended, Code93Extended, Code93Standard, Interleaved2of5, Standard2of5"),CategoryAttribute("BarCode")]
		public bool EnableChecksum
		{
			set {bBuilt=false; bc.EnableChecksum=value; Invalidate();}
		}

		/// <summary>
		/// Gets or sets BarCode's module's aspect ratio
		/// </summary>
		[DescriptionAttribute("2D barcode's module's height/width ratio (yDimension/xDimension). set to 0 means not using this feature."),CategoryAttribute("BarCode2D")]
		public float AspectRatio
		{
			// Per the description, 0 turns the ratio off and yDimension is then used as set.
			set {bBuilt=false; bc.AspectRatio=value; Invalidate();}
		}

		/// <summary>
		/// Gets or sets 2D BarCode's columns
		/// </summary>
		[DescriptionAttribute("2D BarCode's columns, if setting is illegal then columns will be calculated automatically. appliable Symbology: Pdf417"),CategoryAttribute("BarCode2D")]
		public int Columns
		{
			// Out-of-range values are accepted here; per the description, Columns and Rows are
			// then worked out again during the build.
			set {bBuilt=false; bc.Columns=value; Invalidate();}
		}
		/// <summary>
		/// Gets or sets 2D BarCode's rows
		/// </summary>
        [DescriptionAttribute("2D BarCode's rows, if setting is illegal then rows will be calculated automatically. appliable Symbology: Pdf417"), CategoryAttribute("BarCode2D")]
		public int Rows
		{
			set {bBuilt=false; bc.Rows=value; Invalidate();}
		}

		/// <summary>
		/// Gets or sets Pdf417 symbology type of BarCode's compaction mode
		/// </summary>
		[DescriptionAttribute("Pdf417 symbology type of BarCode's compaction mode, default compaction mode is Auto"),CategoryAttribute("BarCode2D")]
		public Pdf417CompactionMode Pdf417CompactionMode
		{
			set {bBuilt=false; bc.Pdf417CompactionMode=value; Invalidate();}
		}
		/// <summary>
		/// Gets or sets pdf417 symbology type of BarCode's truncated mode
		/// </summary>
		[DescriptionAttribute("whether pdf417 symbology type of BarCode is truncated (to reduce space)"),CategoryAttribute("BarCode2D")]
		public bool Pdf417Truncate
		{
			set {bBuilt=false; bc.Pdf417Truncate=value; Invalidate();}
		}
		/// <summary>
		/// Gets or sets Pdf417 symbology type of BarCode's error coccrection level
		/// </summary>
		[DescriptionAttribute("Gets or sets Pdf417 symbology type of BarCode's error coccrection level ranging from level0 to level9, level0 means no error correction info, level9 means best error correction which means a larger picture"),CategoryAttribute("BarCode2D")]
		public Pdf417ErrorLevel Pdf417ErrorLevel
		{
			set {bBuilt=false;  bc.Pdf417ErrorLevel=value; Invalidate();} 
		}
		
		/// <summary>
		/// Gets or sets  2of5 and Code39 symbology type of BarCode's widebar width : narrowbar width ratio
		/// </summary>
		[DescriptionAttribute("Wide bars to Narrow bars ratio for some 1D BarCode. Appliable symbology: Code39Extended, Code39Standard,  Standard2of5, Interleaved2of5"),CategoryAttribute("BarCode")]
		public float WideNarrowRatio
		{
			set {bBuilt=false; bc.WideNarrowRatio=value; Invalidate();}
		}
		/// <summary>
		/// Gets or sets the four margins of the BarCodeImage
		/// </summary>
		[DescriptionAttribute("Margin area around the core BarCode image."),CategoryAttribute("BarCode")]
		public Margins Margins
		{
			// The Margins instance is stored as given, so later changes to its Left, Top, Right or
			// Bottom do not clear bBuilt or repaint the control.
			set {bBuilt=false; bc.Margins=value; Invalidate();}
		}
		/// <summary>
		/// Gets or sets BarCode's supplement data
		/// </summary>
		[DescriptionAttribute("Supplement data following BarCodes of symbology UPCA, UPCE, EAN13, EAN8, BooklandEAN, Interleaved2of5 or Standard2of5"),CategoryAttribute("BarCode1D")]
		public string SupplementData
		{
			set {bBuilt=false; bc.SupplementData=value; Invalidate();}
		}
		
		/// <summary>
		/// Gets or sets BarCode's supplement barcode space
		/// </summary>
		[DescriptionAttribute("Space between main the BarCode and supplement BarCode, default Graphics Unit: millimeter"),CategoryAttribute("BarCode1D")]
		public int SupplementSpace
		{
			set {bBuilt=false; bc.SupplementSpace=value; Invalidate();}
		}

		/// <summary>
		/// Gets constructed BarCode image
		/// </summary>
		[CategoryAttribute("BarCode"),DescriptionAttribute("Get the BarCode image under current settings")]        
		public Bitmap BarCodeImage{get{return bc.Save();}}
		
			/// <summary>
			/// Only defers to the base; bc is not disposed here.
			/// </summary>
			protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Saves with whatever format bc.Save picks for the file name given.
		/// </summary>
		public void Save(string FileName)
		{
			bc.Save(FileName);
		}

		/// <summary>
	    /// Saves barcode image to stream.
	    /// </summary>
	    /// <param name="stream">Output stream.</param>
	    /// <param name="imageFormat">Image file format.</param>
		public void Save(Stream stream, ImageFormat imageFormat)
		{
			bc.Save(stream, imageFormat);	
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

		/// <summary>
		/// Paints the full image at the control origin without scaling, so anything larger than the
		/// control is clipped.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{			
			// Skips painting when CodeText is empty or the bar width or xDimension is zero,
			// because no image can be built then.
			if (bc.CodeText!="" && bc.BarWidth * bc.xDimension!=0)
			{
				// Any build or draw error is swallowed, so invalid CodeText for the symbology
				// leaves the control blank instead of ending the paint cycle with an exception.
				try
				{
					// Each repaint builds a fresh image from bc.Save(), drawn and then disposed.
					using (Image image = bc.Save())
						pe.Graphics.DrawImage(image,0,0);
				}
				catch
				{
				}
		}
			base.OnPaint(pe);
		
	}
	}
}
