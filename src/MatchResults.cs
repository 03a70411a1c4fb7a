/*
 * Carries the outcome of a match: whether all columns matched, whether the selected columns
 * matched, and a matching ID. Both constructors leave MatchingID at -1, and the parameterless one
 * leaves both flags true.
 */
namespace UtilityClassLibrary
{
	public class MatchResults
	{
		#region Member Variables

		private bool bAllColumnsMatch = true;
		public bool AllColumnsMatch
		{
			get { return this.bAllColumnsMatch; }
			set	{ this.bAllColumnsMatch = value; }
		}

		private bool bSelectedColumnsMatch = true;
		public bool SelectedColumnsMatch
		{
			get { return this.bSelectedColumnsMatch; }
			set { this.bSelectedColumnsMatch = value; }
		}

		private int matchingID = -1;
		public int MatchingID
		{
			get { return this.matchingID; }
			set { this.matchingID = value; }
		}
		#endregion

		public MatchResults()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MatchResults(bool bAllColumnsMatch, bool bSelectedColumnsMatch)
		{
			this.bAllColumnsMatch = bAllColumnsMatch;
			this.bSelectedColumnsMatch = bSelectedColumnsMatch;
		}
	}
}
