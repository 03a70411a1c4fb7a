using System;
using UtilityClassLibrary;

namespace Example
{
	/// <summary>
	/// Checks a CAS number, then turns a mass,intensity list into the DB hex format and back.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			try
			{
				CAS cas = new CAS(args[0]);
				Console.WriteLine("{0} check digit right: {1}", cas, cas.CheckValid());
			}
			catch (InvalidCASException exc)
			{
				Console.WriteLine("{0}: {1}", args[0], exc.Message);
			}

			string hex = MZArray.GetDBFormatSpectrumString(args[1]);
			Console.WriteLine(hex);
			MZArray mz = new MZArray(hex);
			mz.SortByMass();
			for (int i = 0; i < mz.Length; i++)
			{
				Console.WriteLine("{0} {1}", mz.Mass(i), mz.Intensity(i));
			}
		}
	}
}
