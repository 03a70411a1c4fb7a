namespace UtilityClassLibrary
{
	public class BusyControlStepper
	{
		private float updaterValue;
		private readonly float stepIncrement;
		private readonly float stepMarker;
		public float StepIncrement { get { return stepIncrement; } }
		public float StepMarker { get { return stepMarker; } }
		public float UpdaterValue { get { return updaterValue; } set { updaterValue = value; } }


		public BusyControlStepper(float progressStart, float progressEnd, float numRecords)
		{
			float range = progressEnd - progressStart;
			// With 250 records over 0..100 the bar moves 0.8 units every 2 records, so that its 125
			// steps end at 100. With 50 records it moves 2 units on every record.
			this.stepMarker = (numRecords >= range) ? (int)(numRecords / range) :
																	  1;
			this.stepIncrement = (numRecords >= range) ? range / (float)System.Math.Ceiling(numRecords / stepMarker) :
																   range / numRecords;
			updaterValue = progressStart;
		}

		public bool ShouldMoveToNextStep(int indexRec)
		{
			return (indexRec % StepMarker == 0);
		}

		public float MoveToNextStep()
		{
			updaterValue += stepIncrement;
			return updaterValue;
		}
	}
}
