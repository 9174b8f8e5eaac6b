/*
 * Coordinate is a mutable pair of row and column, and CoordinateComparer lets it key hash
 * collections by comparing both fields.
 */
using System.Collections.Generic;

namespace MyData
{
	public struct Coordinate
	{
		int col_;
		int row_;

		public Coordinate(int _Row, int _Col)
		{
			this.row_ = _Row;
			this.col_ = _Col;
		}

		public int Col { get { return this.col_; } set { this.col_ = value; } }
		public int Row { get { return this.row_; } set { this.row_ = value; } }
		
		public void Set(int _Row, int _Col)
		{
			this.row_ = _Row;
			this.col_ = _Col;
		}
	}
	
	public class CoordinateComparer : IEqualityComparer<Coordinate>
	{
		public bool Equals(Coordinate _c1, Coordinate _c2)
		{
			return (_c1.Col == _c2.Col) && (_c1.Row == _c2.Row);
		}
	
		/// <summary>
		/// The hash is Col + Row, so (Row 1, Col 2) and (Row 2, Col 1) both hash to 3 and are told
		/// apart only by Equals.
		/// </summary>
		public int GetHashCode(Coordinate _c)
		{
			// 각 필드값을 int형으로 코딩해주면 해시코드는 그냥 더해주면 된다.
			return (_c.Col + _c.Row);
		}
	}
}
