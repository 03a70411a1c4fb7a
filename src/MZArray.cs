using System;
using System.Globalization;
using System.Text;
using System.Windows;

namespace UtilityClassLibrary
{
	/// <summary>
	/// Use this class to process mz binary format blobs that are stored
	/// in the MS_CacheData and other tables.
	/// </summary>
	public class MZArray
	{

		/// <summary>
		/// Each row is one point: column 0 is mass, column 1 is intensity. It is null after the
		/// default constructor, and Length then throws.
		/// </summary>
		double[,] values;

		public double Mass(int i) { return values[i, 0]; }
		public double Intensity(int i) { return values[i, 1]; }

		public int Length { get { return values.GetLength(0); } }

		/// <summary>
		/// Keep only the first newLength points of the value array. This is typically done
		/// to reduce the processing time when we search for matches in the libraries
		/// for unknown peaks.
		/// </summary>
		public void TrimSmallest(int newLength)
		{
			if (newLength >= Length) return;	// No need to reduce
			// A zero or negative length leaves the array unchanged rather than emptying it.
			if (newLength <= 0) return;

			double[,] v = values;
			values = new double[newLength, 2];
			for (int i = 0; i < newLength; i++)
			{
				values[i, 0] = v[i, 0];
				values[i, 1] = v[i, 1];
			}
		}

		/// <summary>
		/// Keep only the last newLength points of the value array. This is typically done
		/// to reduce the processing time when we search for matches in the libraries
		/// for unknown peaks.
		/// </summary>
		public void TrimLargest(int newLength)
		{
			if (newLength >= Length) return;	// No need to reduce
			if (newLength <= 0) return;

			double[,] v = values;
			int len = Length;
			values = new double[newLength, 2];
			for (int i = 0; i < newLength; i++)
			{
				// Skips the dropped head: trimming 10 points to 3 copies rows 7, 8 and 9.
				int j = i + (len - newLength);
				values[i, 0] = v[j, 0];
				values[i, 1] = v[j, 1];
			}
		}


		public MZArray()
		{
			values = null;
		}

		public MZArray(string v)
		{
			values = ArrayFromString(v);
		}

		public MZArray(double[,] v)
		{
			values = new double[v.GetLength(0), 2];
			// Array.Copy walks both arrays flat in row order, so v needs exactly two columns for
			// rows to line up.
			Array.Copy(v, values, v.Length);
		}

		public static double[,] ArrayFromString(string s)
		{
			// Results come back as hexadecimal strings of arrays of doubles
			byte[] b = Hexadecimal.StringToBinary(s);
			// Each point takes 16 bytes, the mass double then the intensity double, in
			// BitConverter's byte order. A byte count not divisible by 16 gives null.
			int len = b.Length / sizeofMZItem;
			if ((b.Length % sizeofMZItem) != 0) return null;
			double[,] v = new double[len, 2];
			int j = 0;

			for (int i = 0; i < len; i++)
			{
				v[i, 0] = BitConverter.ToDouble(b, j);
				j += 8;
				v[i, 1] = BitConverter.ToDouble(b, j);
				j += 8;
			}
			return v;
		}


		/// <summary>
		/// To get the SQL Server format for mz array data.
		/// Scanned CIS .SQT spectra have a different text format.
		/// 
		/// Return SQL Server formatted spectrum, if possible, or null if not.
		/// 
		/// Sample SQT entry:
		/// I       1969.85 5       2955    85.08   1       0.97    0.04 3b0647c0
		/// M       G       96.50   0.00    0.00    0.000   0       0       0       0
		/// M       89.57   121.08  845.50  121.09  845.50  216.09  216.09  346.13  346.13  ...
		/// 
		/// Here we process the M line as an example
		/// </summary>
		/// <param name="tokensisedSpecString"></param>
		/// <returns>String</returns>
		public static string GetDBFormatSpectrumString(string tokensisedSpecString)
		{
			// An odd token count returns this empty string, not null.
			string ret = "";

			// split into tokens using , \n and tab
			char[] delims = new char[] { ',', '\n', '\t' };
			// Spaces are not separators, and empty tokens between adjacent delimiters still count
			// toward the pairing.
			string[] tokens = tokensisedSpecString.Split(delims);

			// tokens are paired tokens of mass and abundance
			// if length is 2*n then we are ok
			if (tokens.Length % 2 == 0)
			{
				// generate a double array of mass and intensity points
				double[,] tempspec = new double[tokens.Length / 2, 2];
				int k = 0;
				int m = 0;

				foreach (string s in tokens)
				{
					double d = -1;
					// A token that fails to parse leaves 0 in its slot, since the new array starts
					// zeroed.
					if (Double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					{
						tempspec[m, k % 2] = d;
					}

					// The row advances after each intensity: "100.5,20,101.5,30" gives (100.5, 20)
					// and (101.5, 30).
					if ((k % 2) > 0) m += 1;
					k += 1;
				}

				// we have a double array, so we can convert it to an MZ format data set
				ret = MZArray.StringFromArray(tempspec);
			}

			return ret;
		}


		public static string StringFromArray(double[,] a)
		{
			int n = a.GetLength(0);
			// An empty array gives null.
			if (n <= 0) return null;

			byte[] b = new byte[sizeofMZItem * n];
			int j = 0;
			for (int i = 0; i < n; i++)
			{
				Array.Copy(BitConverter.GetBytes(a[i, 0]), 0, b, j, 8);
				j += 8;
				Array.Copy(BitConverter.GetBytes(a[i, 1]), 0, b, j, 8);
				j += 8;
			}
			return Hexadecimal.BinaryToString(b);
		}

		public void SortByMass()
		{
			// The sort writes back in place, and each mass stays paired with its intensity.
			SortablePointArray sp = new SortablePointArray();
			int m = Length;
			for (int i = 0; i < m; i++)
			{
				sp.Add(new Point(Mass(i), Intensity(i)));
			}
			sp.SortByX();
			int j = 0;
			foreach (Point p in sp)
			{
				values[j, 0] = p.X;
				values[j, 1] = p.Y;
				j++;
			}
		}

		public void SortByIntensity()
		{
			SortablePointArray sp = new SortablePointArray();
			int m = Length;
			for (int i = 0; i < m; i++)
			{
				sp.Add(new Point(Mass(i), Intensity(i)));
			}
			sp.SortByY();
			int j = 0;
			foreach (Point p in sp)
			{
				values[j, 0] = p.X;
				values[j, 1] = p.Y;
				j++;
			}
		}

		private static int sizeofMZItem = 16;
	}
}
