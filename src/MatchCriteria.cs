/*
 * Holds a flag for matching all columns and a list of column indices to match. AddColumnsToMatch
 * skips indices already present, but ColumnsToMatch returns the live list, which callers can
 * change directly.
 */
using System.Collections.Generic;

namespace UtilityClassLibrary
{
	public class MatchCriteria
	{
		private List<int> iColumnsToMatch = new List<int>(1);
		public List<int> ColumnsToMatch { get { return this.iColumnsToMatch; } }

		private bool bPerformAllColumnsMatch = false;
		public bool PerformAllColumnsMatch
		{
			get { return this.bPerformAllColumnsMatch; }
			set { this.bPerformAllColumnsMatch = value; }
		}

		public MatchCriteria(bool bPerformAllColumnsMatch)
		{
			this.bPerformAllColumnsMatch = bPerformAllColumnsMatch;
		}

		public void AddColumnsToMatch(int iColumnIndex)
		{
			if (!this.iColumnsToMatch.Contains(iColumnIndex))
			{
				this.iColumnsToMatch.Add(iColumnIndex);
			}
		}
	}
}
