using System.Collections.Generic;
using System.Windows;

namespace UtilityClassLibrary
{
	/// <summary>
	/// A list of points that sorts in place, ascending, by X or by Y.
	/// </summary>
	public class SortablePointArray : List<Point>
	{
		public void SortByX()
		{
			Sort((a, b) => a.X.CompareTo(b.X));
		}

		public void SortByY()
		{
			Sort((a, b) => a.Y.CompareTo(b.Y));
		}
	}
}
