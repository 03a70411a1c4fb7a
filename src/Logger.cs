using System;

namespace Logger
{
	/// <summary>
	/// The library's own logger: a handled exception is written to standard error.
	/// </summary>
	public static class LOGGER
	{
		public static void HandleException(Exception exc)
		{
			Console.Error.WriteLine(exc.ToString());
		}
	}
}
