namespace Aspose.BarCode.Drawing
{
	/// <summary>
	/// Where the CodeText is displayed, relative to the barcode
	/// </summary>
	public enum CodeLocation
	{
		Above,
		Below,
		None
	}

	/// <summary>
	/// Dash style of the image's border, in the order of System.Drawing.Drawing2D.DashStyle
	/// </summary>
	public enum BorderDashStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}
}
