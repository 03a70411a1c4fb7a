/*
 * Writes typed values and an integer list under a test key in the local-machine hive and reads
 * them back; xUnit builds a fresh instance for each test and calls Dispose after it, removing the
 * whole test key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using UtilityClassLibrary;
using Xunit;

namespace UtilityClassLibrary.Tests
{
	public class RegistryMgrTests : IDisposable
	{
		const string Home = @"Software\UtilityClassLibraryTests\";

		RegistryMgr registry = new RegistryMgr(Home);

		public void Dispose()
		{
			// The trailing backslash is dropped for the subkey name, and false lets deletion pass
			// silently when the key is already gone.
			Registry.LocalMachine.DeleteSubKeyTree(Home.TrimEnd('\\'), false);
		}

		[Fact]
		public void WritesAndReadsTypedValuesAndLists()
		{
			using (RegistryKey key = registry.GetRegKey("Win"))
			{
				registry.SetValue(key, "s", "abc");
				registry.SetValue(key, "i", 42);
				registry.SetValue(key, "f", 1.5F);
				registry.SetValue(key, "b", true);
				registry.SetList(key, "l", new List<int> { 1, 2, 3 });
				Assert.Equal("abc", registry.GetString(key, "s", ""));
				Assert.Equal(42, registry.GetInt(key, "i", 0));
				Assert.Equal(1.5F, registry.GetFloat(key, "f", 0));
				Assert.True(registry.GetBool(key, "b", false));
				// A missing value returns the supplied default.
				Assert.Equal(7, registry.GetInt(key, "missing", 7));
				Assert.Equal(new List<int> { 1, 2, 3 }, registry.GetList<int>(key, "l"));
			}
			Assert.True(registry.RegKeyExists("Win"));
			Assert.False(registry.RegKeyExists("Missing"));
		}

		[Fact]
		public void EmptyListIsLoggedAndSkipped()
		{
			TextWriter error = Console.Error;
			StringWriter logged = new StringWriter();
			Console.SetError(logged);
			try
			{
				using (RegistryKey key = registry.GetRegKey("Win"))
				{
					// A missing list comes back empty, and the parse failure is written to
					// standard error, which is checked below.
					Assert.Empty(registry.GetList<int>(key, "none"));
				}
			}
			finally
			{
				Console.SetError(error);
			}
			Assert.Contains("FormatException", logged.ToString());
		}
	}
}
