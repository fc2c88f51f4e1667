using System.Drawing;
namespace Aspose.BarCode
{
	public partial class Caption
	{
		/// <summary>
		/// Gets or sets whether the Caption is visible
		/// </summary>
		public bool Visible
		{
			// Caption setters only store the value; nothing here marks an owning barcode as
			// needing a rebuild.
			set{visible = value;}
		}
		/// <summary>
		/// Gets or sets the ForeColor of the Caption (color of the text)
		/// </summary>
		public Color ForeColor
		{
			set{ color = value;}
		}
		/// <summary>
		/// Gets or sets font of the Caption
		/// </summary>
		public Font Font
		{
			set{ font = value;}
		}
		/// <summary>
		/// Gets or sets the height of gap between the Caption and the barcode
		/// </summary>
		public int Space
		{
			set{ space = value;}
		}
		/// <summary>
		/// Gets or sets the alignment of the Caption
		/// </summary>
		public StringAlignment TextAlign
		{
			// The alignment is stored in drawFormat, the field used when the caption is drawn.
			set{drawFormat = value;}
		}
		/// <summary>
		/// Gets or sets displaying Caption
		/// </summary>
		public string Text
		{
			set{captionText = value;}

		}

		/// <summary>
		/// Empty, so the caption's Font is not disposed; whoever created the Font keeps ownership
		/// of it.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
