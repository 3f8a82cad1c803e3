/*
 * Immutable tile width and height; the constructor rejects any zero or negative dimension.
 */
using System;

namespace CyveZo.Draw.TiledBitmap
{
	public struct TileSize
	{
		public readonly int x;
		public readonly int y;

		public TileSize(
			int x,
			int y)
		{
			if (x <= 0)
			{
				throw new ArgumentException(string.Format("Argument {0} is invalid ({1})", "x", x));
			}
			if (y <= 0)
			{
				throw new ArgumentException(string.Format("Argument {0} is invalid ({1})", "y", y));
			}

			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Pixel count is x times y, so 8 by 8 gives 64.
		/// </summary>
		public int NumPixels => x * y;
	}
}
