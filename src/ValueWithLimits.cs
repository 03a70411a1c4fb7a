/*
 * Adds a value to Limits<T> that is stored only when IsWithinRange reports 0. Otherwise SetValue
 * returns false and keeps the previous value, and the constructor ignores that result.
 */
using System;

namespace UtilityClassLibrary
{
	public class ValueWithLimits<T> : Limits<T> where T : IComparable
	{
		private T limitValue;

		public ValueWithLimits()
			: base()
		{
		}

		public ValueWithLimits(T actualVal, T minVal, T maxVal)
			: base(minVal, maxVal)
		{
			SetValue(actualVal);
		}

		public bool Set(T actualVal, T minVal, T maxVal)
		{
			Set(minVal, maxVal);
			return SetValue(actualVal);
		}
		public bool SetValue(T actualVal)
		{
			if (IsWithinRange(actualVal) == 0)
			{
				limitValue = actualVal;
				return true;
			}
			return false;
		}
	}
}
