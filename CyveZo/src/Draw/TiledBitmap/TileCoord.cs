/*
 * Non-negative row and column address of a tile, with value equality so it can serve as a hash
 * key.
 */
using System;

namespace CyveZo.Draw.TiledBitmap
{
	public struct TileCoord : IEquatable<TileCoord>
	{
		public readonly int row;
		public readonly int col;

		public TileCoord(
			int row,
			int col)
		{
			if (row < 0)
			{
				throw new ArgumentException(string.Format("Argument {0} is invalid ({1})", "row", row));
			}
			if (col < 0)
			{
				throw new ArgumentException(string.Format("Argument {0} is invalid ({1})", "col", col));
			}

			this.row = row;
			this.col = col;
		}

		public bool Equals(TileCoord other)
		{
			return row == other.row && col == other.col;
		}

		public override bool Equals(object obj)
		{
			if (obj is TileCoord)
			{
				var other = (TileCoord)obj;
				return Equals(other);
			}
			return false;
		}

		public static bool operator ==(TileCoord left, TileCoord right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(TileCoord left, TileCoord right)
		{
			return !(left == right);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Row is scaled before the XOR with col, so row 1, col 2 gives 397 ^ 2 = 399;
				// unchecked lets large rows wrap instead of throwing.
				return (row * 397) ^ col;
			}
		}
	}
}
