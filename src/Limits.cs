/*
 * Stores an inclusive minimum and maximum of a generic type and reports where a value falls
 * relative to them. Ordering and comparison work only for int, float and double, chosen by the
 * runtime type of the argument.
 */
using System;

namespace UtilityClassLibrary
{
	public class Limits<T>
	{
		private T maxVal;
		public T Max
		{
			get { return maxVal; }
			set { maxVal = value; }
		}

		private T minVal;
		public T Min
		{
			get { return minVal; }
			set { minVal = value; }
		}

		public Limits()
		{
		}

		public Limits(T minVal, T maxVal)
		{
			Set(minVal, maxVal);
		}

		/// <summary>
		/// For int, float and double a reversed pair is swapped, so Set(5, 2) gives Min 2 and Max
		/// 5. Other types are stored as passed. The type comes from minVal, so a null minVal
		/// throws.
		/// </summary>
		public void Set(T minVal, T maxVal)
		{
			Type dataType = minVal.GetType();

			T min = minVal;
			T max = maxVal;

			if (dataType == typeof(int))
			{
				int i_min = Convert.ToInt32(minVal);
				int i_max = Convert.ToInt32(maxVal);

				// Check validity of limits
				if (i_min > i_max)
				{
					min = maxVal;
					max = minVal;
				}
			}
			else if (dataType == typeof(float))
			{
				float f_min = Convert.ToSingle(minVal);
				float f_max = Convert.ToSingle(maxVal);

				// Check validity of limits
				if (f_min > f_max)
				{
					min = maxVal;
					max = minVal;
				}
			}
			else if (dataType == typeof(double))
			{
				Double d_min = Convert.ToDouble(minVal);
				Double d_max = Convert.ToDouble(maxVal);

				// Check validity of limits
				if (d_min > d_max)
				{
					min = maxVal;
					max = minVal;
				}
			}

			Min = min;
			Max = max;
		}

		/// <summary>
		/// Returns -1 below Min, +1 above Max and 0 inside, bounds included: with limits 2..5, 5
		/// gives 0 and 6 gives +1. Any other type throws.
		/// </summary>
		public int IsWithinRange(T obj)
		{
			Type dataType = obj.GetType();

			if (dataType == typeof(int))
			{
				int intObj = Convert.ToInt32(obj);
				if (intObj < Convert.ToInt32(minVal))
					return -1;
				else if (intObj > Convert.ToInt32(maxVal))
					return +1;
				else
					return 0;
			}
			else if (dataType == typeof(float))
			{
				float floatObj = Convert.ToSingle(obj);
				if (floatObj < Convert.ToSingle(minVal))
					return -1;
				else if (floatObj > Convert.ToSingle(maxVal))
					return +1;
				else
					return 0;
			}
			else if (dataType == typeof(double))
			{
				Double doubleObj = Convert.ToDouble(obj);
				if (doubleObj < Convert.ToDouble(minVal))
					return -1;
				else if (doubleObj > Convert.ToDouble(maxVal))
					return +1;
				else
					return 0;
			}
			throw new Exception("Error Limit type unsupported");
		}
	}
}
