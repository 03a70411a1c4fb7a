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
			// With 250 records over 0..100 the bar moves 1 unit every 2 records. With 50 records
			// it moves 2 units on every record.
			this.stepMarker = (numRecords >= range) ? (int)(numRecords / range) :
																	  1;
			this.stepIncrement = (numRecords >= range) ? 1 :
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
