/*
 * Four write-only properties each store an int margin in a matching lowercase member.
 */
namespace Aspose.BarCode
{
	public partial class Margins
	{
		public int Bottom
		{
			set{bottom = value;}
		}
		public int Left
		{
			set{ left = value;}
		}
		public int Right
		{
			set{ right = value;}
		}
		public int Top
		{
			set{ top = value;}
		}

	}

}
