/*
 * Writes to the console through the same overloads as Console.WriteLine and Console.Write. When
 * EnableTimeStamp has been set to true, each call first writes the current local time as HH:mm:ss
 * on its own line.
 */
using System;

namespace UtilityClassLibrary
{
	public static class QPDebug
	{
		/// <summary>
		/// This flag is static and shared by every caller. The property has only a setter, so the
		/// current state cannot be read back.
		/// </summary>
		private static bool enableTimeStamp = false;

		public static bool EnableTimeStamp
		{
			set { enableTimeStamp = value; }
		}

		public static void WriteLine()
		{
			PreProcess();
			Console.WriteLine();
		}
		public static void WriteLine(object value)
		{
			PreProcess();
			Console.WriteLine(value);
		}
		public static void WriteLine(string value)
		{
			PreProcess();
			Console.WriteLine(value);
		}
		public static void WriteLine(string format, params object[] arg)
		{
			PreProcess();
			Console.WriteLine(format, arg);
		}
		public static void WriteLine(string format, object arg0)
		{
			PreProcess();
			Console.WriteLine(format, arg0);
		}
		public static void Write(string format, params object[] arg)
		{
			PreProcess();
			Console.Write(format, arg);
		}

		static void PreProcess()
		{
			ShowTimeStamp();
		}

		static void ShowTimeStamp()
		{
			if (!enableTimeStamp) return;
			Console.WriteLine(GetTimeStamp());
		}

		static string GetTimeStamp()
		{
			return System.DateTime.Now.ToString("HH:mm:ss");
		}
	}
}
